/*
 * Shows the position and button state of up to two mice, read from raw input messages sent to this
 * window. The constructor builds the controls, creates the RawMouseInput and registers the window
 * handle for raw input. WndProc then passes each WM_INPUT message's LParam to UpdateRawMouse.
 * UpdateControls copies the first two entries of Mice into the text boxes and check boxes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RawMouseDemo
{
	/// <summary>
	/// Summary description for RawMouseDemo.
	/// </summary>
	public class RawMouseDemo : Form
	{
		/// <summary>
		/// Win32 message number for raw input; WndProc compares each message against it.
		/// </summary>
		protected const int WM_INPUT = 0x00FF;

		private TextBox _mouse1X;
		private TextBox _mouse1Y;
		private TextBox _mouse1Z;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private TextBox _mouse2Z;
		private TextBox _mouse2Y;
		private TextBox _mouse2X;
		private CheckBox _mouse1Button1;
		private CheckBox _mouse1Button2;
		private CheckBox _mouse1Button3;
		private CheckBox _mouse2Button3;
		private CheckBox _mouse2Button2;
		private CheckBox _mouse2Button1;
		private Label label7;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Created in the constructor; its Mice list is the only source UpdateControls reads.
		/// </summary>
		private RawInputSharp.RawMouseInput _rmInput = null;

		public RawMouseDemo()
		{
			//
			// Required for Windows Form Designer support
			//		
			InitializeComponent();
			// InitializeComponent must run first, because UpdateControls writes to the controls it
			// creates.
			_rmInput = new RawInputSharp.RawMouseInput();
			// Reading this.Handle forces the window handle to exist, so registration can happen
			// before the form is shown.
			_rmInput.RegisterForWM_INPUT(this.Handle);
			UpdateControls();
		}

		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case WM_INPUT:
					// Mouse state is updated before the controls refresh, so the display shows
					// this message's data.
					_rmInput.UpdateRawMouse(m.LParam);
					UpdateControls();
					break;
			}
			// Every message, WM_INPUT included, still goes to the base handler.
			base.WndProc(ref m);
		}

		protected void UpdateControls()
		{
			RawInputSharp.RawMouse m;
			// The first mouse needs Count of at least 1. When it is missing, its controls are
			// disabled but keep their last text.
			if (_rmInput.Mice.Count > 0)
			{
				m = (RawInputSharp.RawMouse)_rmInput.Mice[0];
				_mouse1X.Text = m.X.ToString();
				_mouse1Y.Text = m.Y.ToString();
				_mouse1Z.Text = m.Z.ToString();
				_mouse1Button1.Checked = m.Buttons[0];
				_mouse1Button2.Checked = m.Buttons[1];
				_mouse1X.Enabled = true;
				_mouse1Y.Enabled = true;
				_mouse1Z.Enabled = true;
				_mouse1Button1.Enabled = true;
				_mouse1Button2.Enabled = true;
				_mouse1Button3.Enabled = true;
				// For a two-button mouse, Length is 2, so Button 3 and Z are greyed out and
				// Buttons[2] is never read.
				if (m.Buttons.Length < 3)
				{
					_mouse1Button3.Enabled = false;
					_mouse1Z.Enabled = false;
				}
				else
					_mouse1Button3.Checked = m.Buttons[2];
			}
			else
			{
				// Until a mouse is known, its fields are greyed out.
				_mouse1X.Enabled = false;
				_mouse1Y.Enabled = false;
				_mouse1Z.Enabled = false;
				_mouse1Button1.Enabled = false;
				_mouse1Button2.Enabled = false;
				_mouse1Button3.Enabled = false;
			}

			RawInputSharp.RawMouse m2;
			// The second row needs Count of at least 2 and follows the same rules, using Mice[1].
			if (_rmInput.Mice.Count > 1)
			{
				m2 = (RawInputSharp.RawMouse)_rmInput.Mice[1];
				_mouse2X.Text = m2.X.ToString();
				_mouse2Y.Text = m2.Y.ToString();
				_mouse2Z.Text = m2.Z.ToString();
				_mouse2Button1.Checked = m2.Buttons[0];
				_mouse2Button2.Checked = m2.Buttons[1];
				_mouse2X.Enabled = true;
				_mouse2Y.Enabled = true;
				_mouse2Z.Enabled = true;
				_mouse2Button1.Enabled = true;
				_mouse2Button2.Enabled = true;
				_mouse2Button3.Enabled = true;
				if (m2.Buttons.Length < 3)
				{
					_mouse2Button3.Enabled = false;
					_mouse2Z.Enabled = false;
				}
				else
					_mouse2Button3.Checked = m2.Buttons[2];
			}
			else
			{
				_mouse2X.Enabled = false;
				_mouse2Y.Enabled = false;
				_mouse2Z.Enabled = false;
				_mouse2Button1.Enabled = false;
				_mouse2Button2.Enabled = false;
				_mouse2Button3.Enabled = false;
			}
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this._mouse1X = new TextBox();
			this._mouse1Y = new TextBox();
			this._mouse1Z = new TextBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.label5 = new Label();
			this.label6 = new Label();
			this._mouse2Z = new TextBox();
			this._mouse2Y = new TextBox();
			this._mouse2X = new TextBox();
			this._mouse1Button1 = new CheckBox();
			this._mouse1Button2 = new CheckBox();
			this._mouse1Button3 = new CheckBox();
			this._mouse2Button3 = new CheckBox();
			this._mouse2Button2 = new CheckBox();
			this._mouse2Button1 = new CheckBox();
			this.label7 = new Label();
			this.SuspendLayout();
			// 
			// _mouse1X
			// 
			this._mouse1X.Location = new Point(128, 16);
			this._mouse1X.Name = "_mouse1X";
			this._mouse1X.TabIndex = 0;
			this._mouse1X.Text = "";
			// 
			// _mouse1Y
			// 
			this._mouse1Y.Location = new Point(128, 40);
			this._mouse1Y.Name = "_mouse1Y";
			this._mouse1Y.TabIndex = 1;
			this._mouse1Y.Text = "";
			// 
			// _mouse1Z
			// 
			this._mouse1Z.Location = new Point(128, 64);
			this._mouse1Z.Name = "_mouse1Z";
			this._mouse1Z.TabIndex = 2;
			this._mouse1Z.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new Point(16, 16);
			this.label1.Name = "label1";
			this.label1.TabIndex = 10;
			this.label1.Text = "Mouse 1 X";
			// 
			// label2
			// 
			this.label2.Location = new Point(16, 40);
			this.label2.Name = "label2";
			this.label2.TabIndex = 11;
			this.label2.Text = "Mouse 1 Y";
			// 
			// label3
			// 
			this.label3.Location = new Point(16, 64);
			this.label3.Name = "label3";
			this.label3.TabIndex = 12;
			this.label3.Text = "Mouse 1 Z";
			// 
			// label4
			// 
			this.label4.Location = new Point(16, 144);
			this.label4.Name = "label4";
			this.label4.TabIndex = 18;
			this.label4.Text = "Mouse 2 Z";
			// 
			// label5
			// 
			this.label5.Location = new Point(16, 120);
			this.label5.Name = "label5";
			this.label5.TabIndex = 17;
			this.label5.Text = "Mouse 2 Y";
			// 
			// label6
			// 
			this.label6.Location = new Point(16, 96);
			this.label6.Name = "label6";
			this.label6.TabIndex = 16;
			this.label6.Text = "Mouse 2 X";
			// 
			// _mouse2Z
			// 
			this._mouse2Z.Location = new Point(128, 144);
			this._mouse2Z.Name = "_mouse2Z";
			this._mouse2Z.TabIndex = 15;
			this._mouse2Z.Text = "";
			// 
			// _mouse2Y
			// 
			this._mouse2Y.Location = new Point(128, 120);
			this._mouse2Y.Name = "_mouse2Y";
			this._mouse2Y.TabIndex = 14;
			this._mouse2Y.Text = "";
			// 
			// _mouse2X
			// 
			this._mouse2X.Location = new Point(128, 96);
			this._mouse2X.Name = "_mouse2X";
			this._mouse2X.TabIndex = 13;
			this._mouse2X.Text = "";
			// 
			// _mouse1Button1
			// 
			this._mouse1Button1.Location = new Point(248, 16);
			this._mouse1Button1.Name = "_mouse1Button1";
			this._mouse1Button1.Size = new Size(72, 24);
			this._mouse1Button1.TabIndex = 19;
			this._mouse1Button1.Text = "Button 1";
			// 
			// _mouse1Button2
			// 
			this._mouse1Button2.Location = new Point(248, 40);
			this._mouse1Button2.Name = "_mouse1Button2";
			this._mouse1Button2.Size = new Size(72, 24);
			this._mouse1Button2.TabIndex = 20;
			this._mouse1Button2.Text = "Button 2";
			// 
			// _mouse1Button3
			// 
			this._mouse1Button3.Location = new Point(248, 64);
			this._mouse1Button3.Name = "_mouse1Button3";
			this._mouse1Button3.Size = new Size(72, 24);
			this._mouse1Button3.TabIndex = 21;
			this._mouse1Button3.Text = "Button 3";
			// 
			// _mouse2Button3
			// 
			this._mouse2Button3.Location = new Point(248, 144);
			this._mouse2Button3.Name = "_mouse2Button3";
			this._mouse2Button3.Size = new Size(72, 24);
			this._mouse2Button3.TabIndex = 24;
			this._mouse2Button3.Text = "Button 3";
			// 
			// _mouse2Button2
			// 
			this._mouse2Button2.Location = new Point(248, 120);
			this._mouse2Button2.Name = "_mouse2Button2";
			this._mouse2Button2.Size = new Size(72, 24);
			this._mouse2Button2.TabIndex = 23;
			this._mouse2Button2.Text = "Button 2";
			// 
			// _mouse2Button1
			// 
			this._mouse2Button1.Location = new Point(248, 96);
			this._mouse2Button1.Name = "_mouse2Button1";
			this._mouse2Button1.Size = new Size(72, 24);
			this._mouse2Button1.TabIndex = 22;
			this._mouse2Button1.Text = "Button 1";
			// 
			// label7
			// 
			this.label7.Location = new Point(328, 8);
			this.label7.Name = "label7";
			this.label7.Size = new Size(64, 16);
			this.label7.TabIndex = 25;
			this.label7.Text = "Click Area:";
			// 
			// RawMouseDemo
			// 
			this.AutoScaleBaseSize = new Size(5, 13);
			this.ClientSize = new Size(520, 182);
			this.Controls.Add(this.label7);
			this.Controls.Add(this._mouse2Button3);
			this.Controls.Add(this._mouse2Button2);
			this.Controls.Add(this._mouse2Button1);
			this.Controls.Add(this._mouse1Button3);
			this.Controls.Add(this._mouse1Button2);
			this.Controls.Add(this._mouse1Button1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this._mouse2Z);
			this.Controls.Add(this._mouse2Y);
			this.Controls.Add(this._mouse2X);
			this.Controls.Add(this._mouse1Z);
			this.Controls.Add(this._mouse1Y);
			this.Controls.Add(this._mouse1X);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "RawMouseDemo";
			this.Text = "RawMouseDemo";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the form's message loop on this STA thread until the window closes.
			Application.Run(new RawMouseDemo());
		}
	}
}
