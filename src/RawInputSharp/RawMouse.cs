using System;

namespace RawInputSharp
{
	/// <summary>
	/// The state of one mouse, added up from its raw input reports.
	/// </summary>
	public class RawMouse
	{
		private IntPtr _handle;
		private bool[] _buttons;
		/// <summary>
		/// The movement added up in X and Y, and the wheel's turns added up in Z.
		/// </summary>
		public int X;
		public int Y;
		public int Z;

		public RawMouse(IntPtr handle, int numberOfButtons)
		{
			_handle = handle;
			_buttons = new bool[numberOfButtons];
		}

		/// <summary>
		/// The raw input device handle this mouse belongs to.
		/// </summary>
		public IntPtr Handle
		{
			get { return _handle; }
		}

		/// <summary>
		/// Whether each button that the device reports is down.
		/// </summary>
		public bool[] Buttons
		{
			get { return _buttons; }
		}
	}
}
