/*
 * Static wrapper over UnityEngine.PlayerPrefs that the other classes import under the same name
 * through a using alias. Most methods forward directly, while bool and long values are mapped onto
 * the types Unity can store.
 */
using UnityEngine;

namespace UitlPlayerPrefabs {
	public static class PlayerPrefs{
		public static bool HasKey(string key){
			return UnityEngine.PlayerPrefs.HasKey (key);
		}

		public static void SetString(string key,string value){
			UnityEngine.PlayerPrefs.SetString (key, value);
		}

		public static void SetInt (string key, int value)
		{
			UnityEngine.PlayerPrefs.SetInt (key, value);
		}

		/// <summary>
		/// Stores the long as a float under the key, so it must be read back with GetLong.
		/// </summary>
		public static void SetLong (string key, long value)
		{
			UnityEngine.PlayerPrefs.SetFloat (key, value);
		}

		public static void SetFloat (string key, float value)
		{
			UnityEngine.PlayerPrefs.SetFloat (key, value);
		}

		/// <summary>
		/// Bools are saved as the strings true and false and must be read back with GetBool.
		/// </summary>
		public static void SetBool (string key, bool value)
		{
			UnityEngine.PlayerPrefs.SetString (key, value==true?"true":"false");
		}

		public static string GetString (string key)
		{
			return UnityEngine.PlayerPrefs.GetString (key);
		}

		public static string GetString (string key,string defaultValue)
		{
			return UnityEngine.PlayerPrefs.GetString (key, defaultValue);
		}

		public static int GetInt (string key)
		{
			return UnityEngine.PlayerPrefs.GetInt (key);
		}

		public static long GetLong (string key, long defaultValue)
		{
			return (long)UnityEngine.PlayerPrefs.GetFloat (key, defaultValue);
		}

		public static int GetInt (string key, int defaultValue)
		{
			return UnityEngine.PlayerPrefs.GetInt (key, defaultValue);
		}

		public static float GetFloat (string key)
		{
			return UnityEngine.PlayerPrefs.GetFloat (key);
		}

		public static float GetFloat (string key, float defaultValue)
		{
			return UnityEngine.PlayerPrefs.GetFloat (key, defaultValue);
		}

		public static bool GetBool (string key)
		{
			// Any stored string other than exactly true, including a missing key, reads as false.
			return UnityEngine.PlayerPrefs.GetString (key)=="true"? true : false;
		}

		public static bool GetBool (string key, bool defaultValue)
		{
			// The default is turned into its string form so that a missing key returns it, while
			// any stored text other than true still reads as false.
			string value=UnityEngine.PlayerPrefs.GetString (key , defaultValue==true ? "true" : "false");
			return value=="true"? true : false;
		}

		public static void DeleteKey (string key)
		{
			UnityEngine.PlayerPrefs.DeleteKey (key);
		}

		public static void DeleteAll ()
		{
			UnityEngine.PlayerPrefs.DeleteAll ();
		}

		public static void Flush ()
		{
			UnityEngine.PlayerPrefs.Save ();
		}
	}
}
