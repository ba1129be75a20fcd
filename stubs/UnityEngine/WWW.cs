// Stand-in of the Unity engine, for running the game's scripts without Unity.
// Downloads complete inside the constructor: file:// from disk, http(s):// with HttpClient.
using System;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

		string err;
		byte[] data = new byte[0];
		Texture2D tex;

		public WWW(string url)
		{
			this.url = url;
			try
			{
				Uri uri = new Uri(url);
				if (uri.IsFile)
				{
					data = File.ReadAllBytes(uri.LocalPath);
				}
				else if (uri.Scheme == "http" || uri.Scheme == "https")
				{
					using (HttpResponseMessage r = client.GetAsync(uri).GetAwaiter().GetResult())
					{
						if (r.IsSuccessStatusCode)
							data = r.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
						else
							err = (int)r.StatusCode + " " + r.ReasonPhrase;
					}
				}
				else
				{
					err = "Unsupported URL: " + url;
				}
			}
			catch (Exception e)
			{
				err = e is AggregateException && e.InnerException != null ? e.InnerException.Message : e.Message;
			}
			if (err != null) data = new byte[0];
		}

		public string url { get; private set; }
		public bool isDone { get { return true; } }

		// null on success, else the failure's text.
		public string error { get { return err; } }

		// A texture sized from the PNG's IHDR header; not a PNG: null, and error says so.
		public Texture2D texture
		{
			get
			{
				if (tex != null || err != null) return tex;
				byte[] sig = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
				bool png = data.Length >= 24 && data[12] == 'I' && data[13] == 'H' && data[14] == 'D' && data[15] == 'R';
				for (int i = 0; png && i < sig.Length; i++) png = data[i] == sig[i];
				if (!png)
				{
					err = "The data at " + url + " is not a PNG image";
					return null;
				}
				tex = new Texture2D(BigEndian(data, 16), BigEndian(data, 20));
				return tex;
			}
		}

		static int BigEndian(byte[] b, int at) { return (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3]; }
	}
}
