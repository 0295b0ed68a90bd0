/*
 * Declares the user32.dll raw input functions that RawMouseInput uses to register a window, read
 * each WM_INPUT report and look up a new device's button count.
 */
using System;
using System.Runtime.InteropServices;

namespace RawInputSharp
{
	/// <summary>
	/// The raw input calls of user32.dll.
	/// </summary>
	internal class User32
	{
		[DllImport("user32.dll")]
		public static extern bool RegisterRawInputDevices(RAWINPUTDEVICE[] pRawInputDevices, uint uiNumDevices, uint cbSize);

		/// <summary>
		/// UpdateRawMouse treats a return of uint.MaxValue as failure and drops that report.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern uint GetRawInputData(IntPtr hRawInput, uint uiCommand, out RAWINPUT pData, ref uint pcbSize, uint cbSizeHeader);

		[DllImport("user32.dll")]
		public static extern uint GetRawInputDeviceInfo(IntPtr hDevice, uint uiCommand, ref RID_DEVICE_INFO pData, ref uint pcbSize);
	}
}
