/*
 * Runs the main window on an STA thread with visual styles.
 */
using System;
using System.Windows.Forms;

namespace KeyEvent
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new FrmKeyEvent());
		}
	}
}
