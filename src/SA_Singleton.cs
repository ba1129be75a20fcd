/*
 * Provides one lazily found or created component of type T per run. Instance searches the scene
 * first and creates a new GameObject named after the type only when none is found.
 */
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	private static T _instance;
	private static bool applicationIsQuitting = false;

	
	
	[System.Obsolete("instance is deprectaed, plase use Instance instaed")]
	public static T instance { get { return Instance;} }

	public static T Instance {
		get {
			if (applicationIsQuitting) {					
				return null;
			}
				

			if (_instance == null) {
				_instance = FindObjectOfType(typeof(T)) as T;
				if (_instance == null) {
					_instance = new GameObject().AddComponent<T>();
					_instance.gameObject.name = _instance.GetType().Name;
				}
			}

			return _instance;
		}
	}

	public static bool HasInstance {
		get {
			return !IsDestroyed;
		}
	}

	public static bool IsDestroyed {
		get {
			if(_instance == null) {
				return true;
			} else {
				return false;
			}
		}
	}

	protected virtual void OnDestroy() {
		_instance = null;
		// The quitting flag is static and is never cleared. After any instance is destroyed,
		// Instance returns null for the rest of the run.
		applicationIsQuitting = true;
	}


	protected virtual void OnApplicationQuit() {
		_instance = null;
		applicationIsQuitting = true;
	}


}
