using System;
using System.Runtime.InteropServices;

namespace RawInputSharp
{
	/// <summary>
	/// RAWINPUTDEVICE: a kind of device that a window registers for.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct RAWINPUTDEVICE
	{
		public ushort usUsagePage;
		public ushort usUsage;
		public uint dwFlags;
		public IntPtr hwndTarget;
	}

	/// <summary>
	/// RAWINPUTHEADER: the kind of report and the device that sent it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct RAWINPUTHEADER
	{
		public uint dwType;
		public uint dwSize;
		public IntPtr hDevice;
		public IntPtr wParam;
	}

	/// <summary>
	/// RAWMOUSE: usButtonFlags and usButtonData share the union with ulButtons at offset 4.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 24)]
	internal struct RAWMOUSE
	{
		[FieldOffset(4)] public ushort usButtonFlags;
		[FieldOffset(6)] public ushort usButtonData;
		[FieldOffset(12)] public int lLastX;
		[FieldOffset(16)] public int lLastY;
	}

	/// <summary>
	/// RAWINPUT of a mouse: the header, then the mouse member of its union.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct RAWINPUT
	{
		public RAWINPUTHEADER header;
		public RAWMOUSE mouse;
	}

	/// <summary>
	/// RID_DEVICE_INFO: 32 bytes, as its union is as large as the keyboard member.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 32)]
	internal struct RID_DEVICE_INFO
	{
		[FieldOffset(0)] public uint cbSize;
		[FieldOffset(12)] public uint dwNumberOfButtons;
	}
}
