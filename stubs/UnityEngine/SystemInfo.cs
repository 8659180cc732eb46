// Stand-in for UnityEngine.SystemInfo and UnityEngine.Handheld (engine not available): a stable device id made from
// the machine and user names, a fixed memory size; Vibrate does nothing.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get
			{
				byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
				return Convert.ToHexString(hash).ToLowerInvariant();
			}
		}

		public static int systemMemorySize
		{
			get { return 2048; }
		}
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
		}
	}
}
