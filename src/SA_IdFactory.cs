using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Id factory.
/// Unlike Unity API genration, that generate uniqu ID per scene, this factory will generate uniue ID for every mobile scene
/// Use this id factory for any stuf that you want to have uniqu for application run
/// </summary>
public class SA_IdFactory {
	
	private const string PP_ID_KEY = "SA_IdFactory_Key";
	private static System.Random random = new System.Random();

	/// <summary>
	/// Gets the next id.
	/// </summary>
	/// <value>The next id.</value>
	public static int NextId {
		// Each read advances and saves the counter, so the first id is 1 and later reads give 2,
		// 3, and so on, even across app runs.
		get {
			int id = 1;
			if(PlayerPrefs.HasKey(PP_ID_KEY)){
				id = PlayerPrefs.GetInt(PP_ID_KEY);	
				id++;
			}
			
			PlayerPrefs.SetInt(PP_ID_KEY, id);
			return id;
		}
	}


	public static string RandomString {
		get {
			string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
			// Eight characters, each picked from the 36 letters and digits above.
			var result = new string(
			                        Enumerable.Repeat(chars, 8) 
			                        .Select(s => s[random.Next(s.Length)])
			                        .ToArray());
			
			return result;
		}
	}
}
