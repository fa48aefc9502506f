/*
 * Returns the stored session only when it parses and has a user id; Save and Clear write
 * PlayerPrefs to disk at once.
 */
using JsonFx.Json;
using UnityEngine;

namespace Elravan.Auth
{
	/// <summary>
	/// Keeps the signed-in account as JSON in PlayerPrefs under "authData".
	/// </summary>
	public class AuthDataStorage
	{
		private const string Key = "authData";

		public AuthData GetLastSession()
		{
			var cached = PlayerPrefs.GetString(Key);
			if (string.IsNullOrEmpty(cached))
				return null;
			try
			{
				var data = JsonReader.Deserialize<AuthData>(cached);
				// A record without a UserId counts as no session.
				return data != null && !string.IsNullOrEmpty(data.UserId) ? data : null;
			}
			catch (System.Exception)
			{
				// Unreadable JSON is deleted so that later calls do not fail on it again.
				Clear();
				return null;
			}
		}

		public void Save(AuthData data)
		{
			PlayerPrefs.SetString(Key, JsonWriter.Serialize(data));
			PlayerPrefs.Save();
		}

		public void Clear()
		{
			PlayerPrefs.DeleteKey(Key);
			PlayerPrefs.Save();
		}
	}
}
