/*
 * Starts the Windows Forms application and runs MainForm until it is closed.
 */
using System;
using System.Windows.Forms;

namespace ExcelToWord {

	static class Program {
		
		[STAThread]
		static void Main() {
			
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new ExcelToWord.UI.MainForm());

		}
	}
}
