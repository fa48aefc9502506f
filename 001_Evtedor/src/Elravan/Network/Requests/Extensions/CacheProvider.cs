/*
 * Get gives null on a miss, Put creates the folder when needed and overwrites any earlier entry,
 * and Remove ignores urls that have no entry. Nothing here ever removes an entry on its own.
 */
using System.IO;
using Elravan.Utils;
using UnityEngine;

namespace Elravan.Network.Requests.Extensions
{
	/// <summary>
	/// Keeps GET answers on disk under persistentDataPath/WebCache, one file per url hash.
	/// </summary>
	public class CacheProvider
	{
		private readonly string _folder = Path.Combine(Application.persistentDataPath, "WebCache");

		public byte[] Get(string url)
		{
			var path = GetPath(url);
			return File.Exists(path) ? File.ReadAllBytes(path) : null;
		}

		public void Put(string url, byte[] data)
		{
			Directory.CreateDirectory(_folder);
			File.WriteAllBytes(GetPath(url), data);
		}

		public void Remove(string url)
		{
			var path = GetPath(url);
			if (File.Exists(path))
				File.Delete(path);
		}

		private string GetPath(string url)
		{
			// The same url always maps to the same file, so Put, Get and Remove all meet at one
			// path.
			return Path.Combine(_folder, Md5.GetHash(url));
		}
	}
}
