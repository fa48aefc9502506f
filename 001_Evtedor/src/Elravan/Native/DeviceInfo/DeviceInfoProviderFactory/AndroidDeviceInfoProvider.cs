/*
 * Answers device queries from Unity's SystemInfo and Application and from .NET's drive, process,
 * network and globalization classes. Byte counts are turned into megabytes through Mb, and the
 * storage figures all come from the drive holding persistentDataPath.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using Elravan.Common;
using UnityEngine;

namespace Elravan.Native.DeviceInfo.DeviceInfoProviderFactory
{
	/// <summary>
	/// Device facts from the engine and the runtime: ids, storage, memory, network and the mail and
	/// link hand-offs.
	/// </summary>
	public class AndroidDeviceInfoProvider : ServiceBase, IDeviceInfoProvider
	{
		/// <summary>
		/// Bytes per megabyte: 209715200 bytes give 200.
		/// </summary>
		private const float Mb = 1024f * 1024f;

		/// <summary>
		/// ODIN-1: the SHA-1 of the device id, in lower-case hex.
		/// </summary>
		public string GetOdin()
		{
			using (var sha = SHA1.Create())
				return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(GetDeviceId())).Select(b => b.ToString("x2")).ToArray());
		}

		public bool IsStorageAvailable()
		{
			// Storage counts as available only above 100 MB free.
			return GetFreeSpaceMb() > 100;
		}

		public float GetTotalSpaceMb()
		{
			return Drive().TotalSize / Mb;
		}

		public float GetFreeSpaceMb()
		{
			return Drive().AvailableFreeSpace / Mb;
		}

		public float GetAppSpaceUsageMb()
		{
			var dir = new DirectoryInfo(Application.persistentDataPath);
			// Sums every file below persistentDataPath, subfolders included; a missing folder
			// gives 0.
			return dir.Exists ? dir.GetFiles("*", SearchOption.AllDirectories).Sum(f => f.Length) / Mb : 0;
		}

		public float GetUsedMemoryMb()
		{
			return Process.GetCurrentProcess().WorkingSet64 / Mb;
		}

		public float GetAvailableMemoryMb()
		{
			// Device memory from SystemInfo, already in megabytes, less this process's working
			// set.
			return GetTotalMemoryMb() - GetUsedMemoryMb();
		}

		public float GetTotalMemoryMb()
		{
			return SystemInfo.systemMemorySize;
		}

		public string GetAdvertisingId()
		{
			// Returns the same value as GetDeviceId.
			return GetDeviceId();
		}

		public string GetMacAddress()
		{
			// The first interface that is up and is not loopback; when there is none, the address
			// is an empty string.
			var nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
			return nic != null ? nic.GetPhysicalAddress().ToString() : string.Empty;
		}

		public string GetDeviceId()
		{
			return SystemInfo.deviceUniqueIdentifier;
		}

		public string GetProxy()
		{
			// Empty when the http_proxy environment variable is not set.
			return Environment.GetEnvironmentVariable("http_proxy") ?? string.Empty;
		}

		public bool IsNetworkConnected()
		{
			return NetworkInterface.GetIsNetworkAvailable();
		}

		public string GetNetworkType()
		{
			var nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
			// Uses the same interface choice as GetMacAddress; "None" when no interface qualifies.
			return nic != null ? nic.NetworkInterfaceType.ToString() : "None";
		}

		public bool IsHardwareSupported()
		{
			return true;
		}

		public void CopyToClipboard(string str)
		{
			GUIUtility.systemCopyBuffer = str;
		}

		public string GetDeviceCountryCode()
		{
			return System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName;
		}

		public void SendMail(string email, string title, string message, string attachmentUri)
		{
			// The subject and body are escaped for the mailto url, with null taken as empty.
			Application.OpenURL("mailto:" + email + "?subject=" + Uri.EscapeDataString(title ?? string.Empty) + "&body=" + Uri.EscapeDataString(message ?? string.Empty));
		}

		public string getLauncherURI()
		{
			return Application.absoluteURL;
		}

		private static DriveInfo Drive()
		{
			// The full path is taken first, so a relative persistentDataPath still yields a drive
			// root.
			return new DriveInfo(Path.GetPathRoot(Path.GetFullPath(Application.persistentDataPath)));
		}
	}
}
