using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KeyEvent.Tests
{
	/// <summary>
	/// Drives the program's forms as the message loop and a user would: key messages pass the
	/// message filters and then PreProcessMessage, and a modal dialog that a menu opens is
	/// handled by a timer tick inside its own ShowDialog loop.
	/// </summary>
	static class Ui
	{
		// The program's home base: the folder of the executable the process was started with.
		public static readonly string HomeBase = Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar;

		/// <summary>
		/// Points the per-user folder at a new empty folder and returns the ini path there.
		/// </summary>
		public static string NewUserFolder()
		{
			string sDir = Path.Combine(Path.GetTempPath(), "keyevent-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(sDir);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", sDir);
			return Path.Combine(sDir, "Vendor", "KeyEvent", "KeyEvent.ini");
		}

		public static FrmKeyEvent Start()
		{
			FrmKeyEvent tForm = new FrmKeyEvent();
			tForm.Show();
			return tForm;
		}

		public static T Get<T>(object tOwner, string sField)
		{
			return (T)tOwner.GetType().GetField(sField, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(tOwner);
		}

		public static void Key(Form tForm, int iMessage, Keys tKey)
		{
			Message tMsg = Message.Create(tForm.Handle, iMessage, (IntPtr)(int)tKey, IntPtr.Zero);
			if (!Application.FilterMessage(ref tMsg))
			{
				tForm.PreProcessMessage(ref tMsg);
			}
		}

		public static void Press(Form tForm, Keys tKey)
		{
			Key(tForm, 0x0100, tKey);
			Key(tForm, 0x0101, tKey);
		}

		/// <summary>
		/// Runs tOpen, which shows a modal dialog, and each action in turn on the next dialog that
		/// becomes visible. Each action must close its dialog; a failure inside closes it and is
		/// thrown here. Returns how many actions ran.
		/// </summary>
		public static int Dialog(Action tOpen, params Action<Form>[] taAct)
		{
			System.Collections.Generic.List<Form> tSeen = Application.OpenForms.Cast<Form>().ToList();
			int iDone = 0;
			Exception tError = null;
			Timer tTimer = new Timer();
			tTimer.Interval = 50;
			tTimer.Tick += delegate
			{
				Form tDialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !tSeen.Contains(f));
				if (tDialog == null || iDone == taAct.Length)
				{
					return;
				}
				tSeen.Add(tDialog);
				try
				{
					taAct[iDone++](tDialog);
				}
				catch (Exception ex)
				{
					tError = ex;
					tDialog.Close();
				}
			};
			tTimer.Start();
			tOpen();
			tTimer.Dispose();
			if (tError != null)
			{
				throw tError;
			}
			return iDone;
		}

		/// <summary>
		/// Types sFile into an open or save file dialog and accepts it.
		/// </summary>
		public static void ChooseFile(Form tDialog, string sFile)
		{
			tDialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = sFile;
			((Button)tDialog.AcceptButton).PerformClick();
		}

		/// <summary>
		/// Picks sName in View > Language and leaves the dialog with sButton.
		/// </summary>
		public static void ChooseLanguage(FrmKeyEvent tForm, string sName, string sButton)
		{
			Dialog(() => Click(tForm, "MenLanguage"), tDialog =>
			{
				Get<ListBox>(tDialog, "LstLanguage").SelectedItem = sName;
				Click(tDialog, sButton);
			});
		}

		public static void Click(object tOwner, string sField)
		{
			object tItem = Get<object>(tOwner, sField);
			if (tItem is ToolStripItem)
			{
				((ToolStripItem)tItem).PerformClick();
			}
			else
			{
				((Button)tItem).PerformClick();
			}
		}
	}
}
