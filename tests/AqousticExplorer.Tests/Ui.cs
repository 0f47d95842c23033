using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AqousticExplorer.Tests
{
	/// <summary>
	/// Drives forms as a user does: answers modal dialogs and message boxes, finds the designer's
	/// controls and items by name.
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
		/// recorded, any other form goes to the next of the given actions.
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
				foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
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
						queue.Dequeue()(f);
					}
					return;
				}
			};
			timer.Start();
		}

		static IEnumerable<Form> Cast(this FormCollection forms)
		{
			foreach (Form f in forms)
				yield return f;
		}

		public static T Get<T>(Control owner, string name) where T : Control
		{
			return (T)owner.Controls.Find(name, true)[0];
		}

		public static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
		}
	}
}
