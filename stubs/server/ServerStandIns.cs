// Stand-in for the two web servers that the game asks through WWW: the level server, which answers
// the level list from levels.json beside this file, and the link shortener, which makes a short link
// from a hash of longUrl. An unknown host, or a missing data file, answers an error.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public static class ServerStandIns
	{
		// The level server's data file; the host or a test may point it elsewhere.
		public static string levelFile = Path.Combine(AppContext.BaseDirectory, "server", "levels.json");

		public static string Answer(string url, out string error)
		{
			error = null;
			Uri u;
			if (!Uri.TryCreate(url, UriKind.Absolute, out u)) { error = "Malformed URL"; return null; }
			if (u.Host == "www.gamestudio.example" && u.AbsolutePath.EndsWith(".json"))
			{
				if (File.Exists(levelFile)) return File.ReadAllText(levelFile);
				error = "404 Not Found";
				return null;
			}
			if (u.Host == "api-ssl.bitly.com" && u.AbsolutePath == "/v3/shorten")
			{
				string longUrl = Uri.UnescapeDataString(QueryValue(u.Query, "longUrl"));
				byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(longUrl));
				string shortUrl = "http:\\/\\/bit.ly\\/" + Convert.ToHexString(hash, 0, 4).ToLowerInvariant();
				return "{\"status_code\": 200, \"status_txt\": \"OK\", \"data\": {\"long_url\": \"" + longUrl.Replace("/", "\\/")
					+ "\", \"url\": \"" + shortUrl + "\", \"hash\": \"" + shortUrl.Substring(shortUrl.Length - 8) + "\"}}";
			}
			error = "Cannot resolve destination host";
			return null;
		}

		static string QueryValue(string query, string key)
		{
			foreach (string pair in query.TrimStart('?').Split('&'))
				if (pair.StartsWith(key + "=")) return pair.Substring(key.Length + 1);
			return string.Empty;
		}
	}
}
