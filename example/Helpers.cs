// The example of the library parts that no game code calls, on the stand-in engine and without a
// game scene: the native messages (MNAndroidMessage, MNIOSMessage, MNWP8Message), WWWTextureLoader,
// SA_IdFactory and SA_Singleton. Started by `helpers URL`; the host's `send` answers the messages.
using System;
using UnityEngine;

namespace Example
{
	public class ExampleSingleton : SA_Singleton<ExampleSingleton> { }

	public static class Helpers
	{
		public static void Run(Host host, string url)
		{
			MNAndroidMessage.Create("Android", "A message").OnComplete += r => Console.WriteLine("AndroidPopUp answered: " + r);
			MNIOSMessage.Create("iOS", "A message").OnComplete += r => Console.WriteLine("IOSPopUp answered: " + r);
			MNWP8Message.Create("WP8", "A message").OnComplete += r => Console.WriteLine("WP8Message answered: " + r);
			Console.WriteLine("answer with: send AndroidPopUp onPopUpCallBack 0, send IOSPopUp onPopUpCallBack 0, send WP8Message onPopUpCallBack");
			Console.WriteLine("ids: " + SA_IdFactory.NextId + ", " + SA_IdFactory.NextId + "; random string: " + SA_IdFactory.RandomString);
			ExampleSingleton one = ExampleSingleton.Instance;
			Console.WriteLine("singleton: " + one.name + ", the same on a second read: " + (ExampleSingleton.Instance == one ? "yes" : "no"));
			WWWTextureLoader loader = WWWTextureLoader.Create();
			loader.OnLoad += t => Console.WriteLine(t != null ? "texture: " + t.width + " by " + t.height : "texture: none loaded from " + url);
			loader.LoadTexture(url);
			host.Run("wait 0.05");
		}
	}
}
