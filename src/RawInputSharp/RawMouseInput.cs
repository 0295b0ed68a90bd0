using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace RawInputSharp
{
	/// <summary>
	/// Registers a window for raw mouse input and keeps a RawMouse for each mouse that reports.
	/// </summary>
	public class RawMouseInput
	{
		private const uint RID_INPUT = 0x10000003;
		private const uint RIDI_DEVICEINFO = 0x2000000b;
		private const uint RIM_TYPEMOUSE = 0;
		private const ushort RI_MOUSE_WHEEL = 0x0400;

		private ArrayList _mice = new ArrayList();

		/// <summary>
		/// The mice, in the order of their first report.
		/// </summary>
		public ArrayList Mice
		{
			get { return _mice; }
		}

		/// <summary>
		/// Asks for WM_INPUT messages from every mouse (HID usage page 1, usage 2) to hwndTarget.
		/// </summary>
		public void RegisterForWM_INPUT(IntPtr hwndTarget)
		{
			RAWINPUTDEVICE[] devices = new RAWINPUTDEVICE[1];
			devices[0].usUsagePage = 1;
			devices[0].usUsage = 2;
			devices[0].hwndTarget = hwndTarget;
			if (!User32.RegisterRawInputDevices(devices, 1, (uint)Marshal.SizeOf(typeof(RAWINPUTDEVICE))))
				throw new ApplicationException("RegisterRawInputDevices failed");
		}

		/// <summary>
		/// Reads the raw input behind a WM_INPUT message's LParam into the RawMouse of its device.
		/// </summary>
		public void UpdateRawMouse(IntPtr hRawInput)
		{
			RAWINPUT raw;
			uint size = (uint)Marshal.SizeOf(typeof(RAWINPUT));
			uint read = User32.GetRawInputData(hRawInput, RID_INPUT, out raw, ref size, (uint)Marshal.SizeOf(typeof(RAWINPUTHEADER)));
			if (read == uint.MaxValue || raw.header.dwType != RIM_TYPEMOUSE)
				return;
			RawMouse mouse = FindMouse(raw.header.hDevice);
			mouse.X += raw.mouse.lLastX;
			mouse.Y += raw.mouse.lLastY;
			int flags = raw.mouse.usButtonFlags;
			if ((flags & RI_MOUSE_WHEEL) != 0)
				mouse.Z += (short)raw.mouse.usButtonData;
			// RI_MOUSE_BUTTON_n_DOWN is bit 2(n-1), RI_MOUSE_BUTTON_n_UP the bit above it.
			for (int i = 0; i < 5 && i < mouse.Buttons.Length; i++)
			{
				if ((flags & (1 << (2 * i))) != 0)
					mouse.Buttons[i] = true;
				if ((flags & (2 << (2 * i))) != 0)
					mouse.Buttons[i] = false;
			}
		}

		private RawMouse FindMouse(IntPtr hDevice)
		{
			foreach (RawMouse m in _mice)
			{
				if (m.Handle == hDevice)
					return m;
			}
			RID_DEVICE_INFO info = new RID_DEVICE_INFO();
			info.cbSize = (uint)Marshal.SizeOf(typeof(RID_DEVICE_INFO));
			uint size = info.cbSize;
			User32.GetRawInputDeviceInfo(hDevice, RIDI_DEVICEINFO, ref info, ref size);
			RawMouse mouse = new RawMouse(hDevice, (int)info.dwNumberOfButtons);
			_mice.Add(mouse);
			return mouse;
		}
	}
}
