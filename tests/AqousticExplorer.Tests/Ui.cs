using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using OpiumStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AqousticExplorer.Tests
{
	/// <summary>
	/// Drives forms as a user does: starts MainDoc the program's way, answers modal dialogs and
	/// message boxes, raises the designer's controls' events.
	/// </summary>
	static class Ui
	{
		/// <summary>
		/// Texts of the message boxes answered since the last Answer call.
		/// </summary>
		public static List<string> Messages = new List<string>();
		static Timer timer;

		/// <summary>
		/// Answers each modal form that opens from now on: a message box is closed with its text
		/// recorded, any other form goes to the next of the given actions, or is closed.
		/// </summary>
		public static void Answer(params Action<Form>[] actions)
		{
			Messages = new List<string>();
			if (timer != null)
				timer.Dispose();
			Queue<Action<Form>> queue = new Queue<Action<Form>>(actions);
			HashSet<Form> done = new HashSet<Form>();
			timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				List<Form> open = new List<Form>();
				foreach (Form f in Application.OpenForms)
					open.Add(f);
				foreach (Form f in open)
				{
					if (!f.Modal || !f.Visible || done.Contains(f))
						continue;
					done.Add(f);
					FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					if (text != null)
					{
						Messages.Add((string)text.GetValue(f));
						f.Close();
					}
					else if (queue.Count > 0)
					{
						// run after this tick, so that the timer also answers what the action opens
						Action<Form> action = queue.Dequeue();
						f.BeginInvoke((Action)(() => action(f)));
					}
					else
						f.Close();
					return;
				}
			};
			timer.Start();
		}

		/// <summary>
		/// MainDoc as Program starts it, with the ОПИУМ stand-in holding doc as its active document.
		/// </summary>
		public static MainDoc Start(OpiumDocument doc)
		{
			OpiumStandIn.Program.Register(new OpiumApplication(doc));
			Answer();
			MainDoc form = new MainDoc();
			form.Show();
			return form;
		}

		/// <summary>
		/// Started with a test document and both channels loaded through the Load button.
		/// </summary>
		public static MainDoc Loaded(int rows = 40, bool curve = false)
		{
			MainDoc form = Start(TestDocument.Open(rows));
			Answer(d =>
			{
				Get<ComboBox>(d, "lstChName2").SelectedIndex = 1;
				Get<CheckBox>(d, "checkBox1").Checked = curve;
				Get<Button>(d, "btnOK").PerformClick();
			});
			Item(form, "btnLoad").PerformClick();
			// the form lays out its scrolled panels as it is shown
			Application.DoEvents();
			return form;
		}

		public static T Get<T>(Control owner, string name) where T : Control
		{
			return (T)owner.Controls.Find(name, true)[0];
		}

		public static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
		}

		/// <summary>
		/// A toolbar button, menu item or status label of the form, by its designer name.
		/// </summary>
		public static ToolStripItem Item(MainDoc form, string name)
		{
			return Field<ToolStripItem>(form, name);
		}

		public static string Status(MainDoc form)
		{
			return Item(form, "lblStatusInfo").Text;
		}

		public static float T(MainDoc form, int channel, int row)
		{
			return Field<Curve>(form, "t" + channel)[row, 2];
		}

		public static void Click(Control control)
		{
			Raise(control, "OnClick", EventArgs.Empty);
		}

		static void Raise(Control control, string method, EventArgs args)
		{
			control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
		}

		/// <summary>
		/// A mouse event ("MouseDown", "MouseMove", "MouseUp", "MouseClick", "MouseWheel") on a
		/// control at (x, y).
		/// </summary>
		public static void Mouse(Control control, string name, int x, int y, MouseButtons button = MouseButtons.Left, int delta = 0)
		{
			Raise(control, "On" + name, new MouseEventArgs(button, 1, x, y, delta));
		}

		/// <summary>
		/// The first channel's scroll bar moved to x; the rest follows it as the program makes it.
		/// </summary>
		public static void ScrollRight(MainDoc form, int x)
		{
			Panel panel1 = Get<Panel>(form, "panel1");
			panel1.AutoScrollPosition = new System.Drawing.Point(x, 0);
			Raise(panel1, "OnScroll", new ScrollEventArgs(ScrollEventType.EndScroll, x, ScrollOrientation.HorizontalScroll));
		}

		/// <summary>
		/// The y of a depth row (1-based) on the wave fields and the depth scale at the top.
		/// </summary>
		public static int Row(int row)
		{
			return (row - 1) * 3 + 1;
		}

		/// <summary>
		/// Drag on the depth scale from one row to another; a click when they are the same.
		/// </summary>
		public static void Select(MainDoc form, int from, int to)
		{
			Panel scale = Get<Panel>(form, "panelVScale");
			Mouse(scale, "MouseDown", 5, Row(from));
			if (to != from)
				Mouse(scale, "MouseMove", 5, Row(to));
			Mouse(scale, "MouseUp", 5, Row(to));
		}

		/// <summary>
		/// The status bar with the mouse over a row of the depth scale.
		/// </summary>
		public static string Hover(MainDoc form, int row)
		{
			Mouse(Get<Panel>(form, "panelVScale"), "MouseMove", 5, Row(row));
			return Status(form);
		}

		public static void KeyDown(MainDoc form, Keys keys)
		{
			Raise(form, "OnKeyDown", new KeyEventArgs(keys));
		}

		public static void KeyUp(MainDoc form, Keys keys)
		{
			Raise(form, "OnKeyUp", new KeyEventArgs(keys));
		}

		public static void Key(MainDoc form, Keys keys)
		{
			KeyDown(form, keys);
			KeyUp(form, keys);
		}

		/// <summary>
		/// A menu shortcut (Ctrl+O, Ctrl+A ...) as the form processes it.
		/// </summary>
		public static void Shortcut(MainDoc form, Keys keys)
		{
			Message msg = Message.Create(form.Handle, 0x100, (IntPtr)(int)(keys & Keys.KeyCode), IntPtr.Zero);
			typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { msg, keys });
		}

		/// <summary>
		/// Runs the form's timers until done says so, or a second has passed.
		/// </summary>
		public static void Pump(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(1);
			while (!done() && DateTime.Now < end)
				Application.DoEvents();
		}
	}

	/// <summary>
	/// Documents for the stand-in: two wave channels of 1608 µs (402 samples at 4 µs) whose first arrival
	/// (sample Arrival1, Arrival2) opens a lobe with a flat top from +2 to +6 samples, so a pick
	/// lands on sample +4; curve T1P (400 µs, every fifth value empty), curve GK of 2 rows.
	/// </summary>
	static class TestDocument
	{
		public const int Arrival1 = 100;
		public const int Arrival2 = 125;
		public const float Empty = -999.25f;

		public static float Depth(int row)
		{
			return float.Parse(DepthText(row), CultureInfo.InvariantCulture);
		}

		static string DepthText(int row)
		{
			return (1000 + (row - 1) * 0.1).ToString("0.0", CultureInfo.InvariantCulture);
		}

		static double Sample(int fromArrival)
		{
			if (fromArrival < 0 || fromArrival > 47)
				return 0;
			return 300 * Math.Max(-1, Math.Min(1, 2 * Math.Sin(2 * Math.PI * fromArrival / 16)));
		}

		public static OpiumDocument Open(int rows, bool waves = true, int discret = 4)
		{
			StringBuilder text = new StringBuilder("EMPTY -999.25\n");
			foreach (int arrival in waves ? new[] { Arrival1, Arrival2 } : new int[0])
			{
				text.Append("ACS Акустика" + (arrival == Arrival1 ? 1 : 2) + "\n");
				if (discret > 0)
					text.Append("PRM Дискретно " + discret + "\n");
				for (int row = 1; row <= rows; row++)
				{
					text.Append(DepthText(row));
					for (int k = 0; k < 1608 / (discret > 0 ? discret : 4); k++)
						text.Append(' ').Append(Sample(k - arrival).ToString("0.0", CultureInfo.InvariantCulture));
					text.Append('\n');
				}
			}
			text.Append("CRV T1P\n");
			for (int row = 1; row <= rows; row++)
				text.Append(DepthText(row) + (row % 5 == 0 ? " -999.25\n" : " 400\n"));
			text.Append("CRV GK\n1000.0 5\n1000.1 6\n");
			string path = Path.GetTempFileName();
			File.WriteAllText(path, text.ToString());
			OpiumDocument doc = OpiumDocument.Open(path);
			File.Delete(path);
			return doc;
		}
	}
}
