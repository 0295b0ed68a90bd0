using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

// Console.In belongs to the whole process, and every test here feeds it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RawMouseDemo.Tests
{
	public class RawMouseDemoTests
	{
		/// <summary>
		/// Makes the window as Main does, with the reports on standard input.
		/// </summary>
		private static RawMouseDemo Start(string reports)
		{
			Console.SetIn(new StringReader(reports));
			return new RawMouseDemo();
		}

		/// <summary>
		/// Pumps the window's messages until the given box shows the expected text, five seconds at most.
		/// </summary>
		private static void Pump(RawMouseDemo form, string box, string expected)
		{
			DateTime end = DateTime.Now.AddSeconds(5);
			while (Text(form, box) != expected && DateTime.Now < end)
				Application.DoEvents();
		}

		private static string Text(RawMouseDemo form, string name)
		{
			return form.Controls[name].Text;
		}

		private static bool Ticked(RawMouseDemo form, string name)
		{
			return ((CheckBox)form.Controls[name]).Checked;
		}

		[Fact]
		public void ShowsEachMouseApart()
		{
			using (RawMouseDemo form = Start("1 3 17 0 10 20\n2 2 4 0 -3 7\n1 3 1024 120 1 1\n"))
			{
				foreach (Control c in form.Controls)
					Assert.True(c is Label || !c.Enabled, c.Name);
				Pump(form, "_mouse1X", "11");
				Assert.Equal("11", Text(form, "_mouse1X"));
				Assert.Equal("21", Text(form, "_mouse1Y"));
				Assert.Equal("120", Text(form, "_mouse1Z"));
				Assert.True(Ticked(form, "_mouse1Button1"));
				Assert.False(Ticked(form, "_mouse1Button2"));
				Assert.True(Ticked(form, "_mouse1Button3"));

				Assert.Equal("-3", Text(form, "_mouse2X"));
				Assert.Equal("7", Text(form, "_mouse2Y"));
				Assert.Equal("0", Text(form, "_mouse2Z"));
				Assert.False(Ticked(form, "_mouse2Button1"));
				Assert.True(Ticked(form, "_mouse2Button2"));
				Assert.False(Ticked(form, "_mouse2Button3"));
				// Known mice light up, bar the two-button mouse's wheel and third button.
				foreach (Control c in form.Controls)
					Assert.True(c.Enabled != (c.Name == "_mouse2Button3" || c.Name == "_mouse2Z"), c.Name);
			}
		}

		[Fact]
		public void ReportsOfOneDeviceAddUp()
		{
			// Button 2 down and 5 right, wheel down, then button 2 up and 3 down.
			using (RawMouseDemo form = Start("9 3 4 0 5 0\n9 3 1024 -120 0 -4\n9 3 8 0 -2 1\n"))
			{
				Pump(form, "_mouse1Y", "-3");
				Assert.Equal("3", Text(form, "_mouse1X"));
				Assert.Equal("-3", Text(form, "_mouse1Y"));
				Assert.Equal("-120", Text(form, "_mouse1Z"));
				Assert.False(Ticked(form, "_mouse1Button2"));
				Assert.Equal("", Text(form, "_mouse2X"));
			}
		}
	}
}
