// Stand-in for the Unity engine (UnityEngine.SystemInfo, DeviceType, NPOTSupport): the machine's own
// operating system, processors and memory where .NET tells them; a generic device and GPU otherwise.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public sealed class SystemInfo
	{
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		public static string processorType { get { return System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString(); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static string deviceModel { get { return "Stand-in PC"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }

		// A stable identifier of this machine (a hash of its name), like Unity's per-device id.
		public static string deviceUniqueIdentifier
		{
			get
			{
				using (SHA1 sha = SHA1.Create())
				{
					byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName));
					return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
				}
			}
		}

		public static string graphicsDeviceName { get { return "Null Device"; } }
		public static string graphicsDeviceVendor { get { return "Stand-in"; } }
		public static string graphicsDeviceVersion { get { return "NULL 1.0 [1.0]"; } }
		public static int graphicsDeviceID { get { return 0; } }
		public static int graphicsDeviceVendorID { get { return 0; } }
		public static int graphicsMemorySize { get { return 0; } }
		public static int graphicsPixelFillrate { get { return -1; } }
		public static int graphicsShaderLevel { get { return 30; } }
		public static NPOTSupport npotSupport { get { return NPOTSupport.Full; } }
		public static int supportedRenderTargetCount { get { return 1; } }
		public static bool supports3DTextures { get { return false; } }
		public static bool supportsAccelerometer { get { return false; } }
		public static bool supportsComputeShaders { get { return false; } }
		public static bool supportsGyroscope { get { return false; } }
		public static bool supportsImageEffects { get { return false; } }
		public static bool supportsInstancing { get { return false; } }
		public static bool supportsLocationService { get { return false; } }
		public static bool supportsRenderTextures { get { return false; } }
		public static bool supportsShadows { get { return false; } }
		public static int supportsStencil { get { return 0; } }
		public static bool supportsVertexPrograms { get { return true; } }
		public static bool supportsVibration { get { return false; } }
	}

	public enum DeviceType
	{
		Unknown = 0,
		Handheld = 1,
		Console = 2,
		Desktop = 3,
	}

	public enum NPOTSupport
	{
		None = 0,
		Full = 2,
	}
}
