using System;
using System.Security.Cryptography;
using System.Text;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The stored form of an actor's password, and the key a computer keeps to log that actor in
	/// again. No password is stored as the empty string; any other is a salted SHA-256 hash.
	/// </summary>
	internal static class ActorPasswordUtils
	{
		internal static string GenerateDBPassword(int actorID, string password)
		{
			if (password.Length == 0)
				return string.Empty;
			return Hash("TMDB:" + actorID + ":" + password);
		}

		internal static string GeneratePCKey(int actorID, string dbPassword)
		{
			if (dbPassword.Length == 0)
				return string.Empty;
			return Hash("TMPC:" + actorID + ":" + dbPassword);
		}

		private static string Hash(string text)
		{
			using (SHA256 sha = SHA256.Create())
			{
				return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(text)));
			}
		}
	}
}
