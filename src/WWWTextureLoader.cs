/*
 * Downloads an image from a URL on a coroutine and passes it to OnLoad subscribers. Create makes
 * the host GameObject, and LoadTexture starts the download.
 */
using UnityEngine;
using System.Collections;
using System;

public class WWWTextureLoader : MonoBehaviour {

	public event Action<Texture2D> OnLoad = delegate {};
	
	private string _url;

	
	public static WWWTextureLoader Create() {
		return new GameObject("WWWTextureLoader").AddComponent<WWWTextureLoader>();
	}
	
	
	
	public void LoadTexture(string url) {
		_url = url;
		StartCoroutine(LoadCoroutin());
	}
	
	
	
	
	private IEnumerator LoadCoroutin() {
		WWW www = new WWW(_url);
		yield return www;
		
		// On a download error, subscribers receive null instead of a texture.
		if(www.error == null) {
			OnLoad(www.texture);
		} else {
			OnLoad(null);
		}
	}
	
}
