// Stand-in for Windows' raw input API (user32.dll) and the mice, compiled in place of
// src/RawInputSharp/User32.cs when the build is not on Windows. Each line of standard input is one
// mouse report, "device buttons buttonFlags buttonData lastX lastY", handed to the registered
// window as WM_INPUT on that window's own thread.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace RawInputSharp
{
	/// <summary>
	/// The three raw input calls, answered from the reports read from standard input.
	/// </summary>
	internal class User32
	{
		private const int WM_INPUT = 0x00FF;
		private static Hashtable _buttonCounts = new Hashtable();
		private static MethodInfo _wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

		public static bool RegisterRawInputDevices(RAWINPUTDEVICE[] pRawInputDevices, uint uiNumDevices, uint cbSize)
		{
			TextReader input = Console.In;
			IntPtr hwnd = pRawInputDevices[0].hwndTarget;
			Thread reader = new Thread(delegate()
			{
				string line;
				while ((line = input.ReadLine()) != null)
				{
					RAWINPUT raw;
					if (Parse(line, out raw))
						Send(hwnd, raw);
				}
			});
			reader.IsBackground = true;
			reader.Start();
			return true;
		}

		public static uint GetRawInputData(IntPtr hRawInput, uint uiCommand, out RAWINPUT pData, ref uint pcbSize, uint cbSizeHeader)
		{
			pData = (RAWINPUT)GCHandle.FromIntPtr(hRawInput).Target;
			return pcbSize;
		}

		public static uint GetRawInputDeviceInfo(IntPtr hDevice, uint uiCommand, ref RID_DEVICE_INFO pData, ref uint pcbSize)
		{
			pData.dwNumberOfButtons = (uint)_buttonCounts[hDevice];
			return pcbSize;
		}

		private static bool Parse(string line, out RAWINPUT raw)
		{
			raw = new RAWINPUT();
			string[] parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			int[] values = new int[6];
			if (parts.Length != values.Length)
				return false;
			for (int i = 0; i < values.Length; i++)
			{
				if (!int.TryParse(parts[i], out values[i]))
					return false;
			}
			raw.header.hDevice = new IntPtr(values[0]);
			_buttonCounts[raw.header.hDevice] = (uint)values[1];
			raw.mouse.usButtonFlags = unchecked((ushort)values[2]);
			raw.mouse.usButtonData = unchecked((ushort)values[3]);
			raw.mouse.lLastX = values[4];
			raw.mouse.lLastY = values[5];
			return true;
		}

		private static void Send(IntPtr hwnd, RAWINPUT raw)
		{
			Control target = Control.FromHandle(hwnd);
			GCHandle handle = GCHandle.Alloc(raw);
			target.BeginInvoke((MethodInvoker)delegate
			{
				object[] args = { Message.Create(hwnd, WM_INPUT, IntPtr.Zero, GCHandle.ToIntPtr(handle)) };
				try
				{
					_wndProc.Invoke(target, args);
				}
				finally
				{
					handle.Free();
				}
			});
		}
	}
}
