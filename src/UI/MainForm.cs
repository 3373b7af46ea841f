/*
 * Fills one copy of a Word template per data row of an Excel sheet, replacing each {@Title} key
 * with that row's cell text. Picking a workbook lists its sheet names in the combo box. Start
 * checks that both input files exist, copies the control values into fields, disables the inputs
 * and runs startTranslator on a BackgroundWorker. The worker reads only those fields and sends log
 * lines and the final re-enable back to the UI thread through Invoke. It releases the Excel and
 * Word wrappers in its finally block.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace ExcelToWord.UI
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public class MainForm : ComponentFactory.Krypton.Toolkit.KryptonForm
	{
		private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer kryptonSplitContainer1;
		private ComponentFactory.Krypton.Toolkit.KryptonHeader kryptonHeader1;
		/// <summary>
		/// These fields are a snapshot of the controls, written by startBtn_Click before the worker
		/// starts, so the worker reads plain values instead of control properties.
		/// </summary>
		private string excelFile = string.Empty;
		private string templateFile = string.Empty;
		private string outputFile = string.Empty;
		private string sheetName = string.Empty;
		private int row = 1;
		/// <summary>
		/// Save modes, picked in startTranslator from the output path: nothing to save, save in
		/// place, or save a new file under the path.
		/// </summary>
		private const int save = 1;
		private const int saveAs = 2;
		private const int manuallySave = 3;

		private ComponentFactory.Krypton.Toolkit.KryptonTextBox excelTextBox;
		private ComponentFactory.Krypton.Toolkit.KryptonButton selectExcelBtn;
		private ComponentFactory.Krypton.Toolkit.KryptonButton selectTemplateBtn;
		private ComponentFactory.Krypton.Toolkit.KryptonButton selectOutDocBtn;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox outputTextBox;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox templateTextBox;
		private ComponentFactory.Krypton.Toolkit.KryptonButton quitBtn;
		private ComponentFactory.Krypton.Toolkit.KryptonButton startBtn;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox showProcessCheckBox;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
		private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown titleRoxIdxBtn;
		private ComponentFactory.Krypton.Toolkit.KryptonComboBox sheetsComboBox;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
		private bool showProcess;
		private ComponentFactory.Krypton.Toolkit.KryptonListBox logListBox;
		private ComponentFactory.Krypton.Toolkit.KryptonButton LicenseBtn;
		private ComponentFactory.Krypton.Toolkit.KryptonButton donateBtn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Lists every worksheet name of the chosen workbook, walking Sheets from 1 to Count, and
		/// selects the first so Start always has a sheet name.
		/// </summary>
		private void selectExcelBtn_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog ofile = new OpenFileDialog();
			Common.ExcelSource excel = null;
			try
			{
				DialogResult ret = ofile.ShowDialog() ;
				if(ret == System.Windows.Forms.DialogResult.OK)
				{
					sheetsComboBox.Items.Clear();
					excelTextBox.Text =  ofile.FileName;
					excel = Common.ExcelSource.Create();
					excel.Open(excelTextBox.Text);
					for (int i = 1; i <= excel.Sheets.Count; ++i)
					{
						sheetsComboBox.Items.Add(((Microsoft.Office.Interop.Excel.Worksheet)excel.Sheets[i]).Name);
					}
					sheetsComboBox.SelectedIndex = 0;
				}
			} 
			catch
			{
				MessageBox.Show("Opening Excel file error");
			}			
			finally
			{
				// The inner catch swallows any exception from Dispose, including when the dialog
				// was cancelled and excel is still null.
				try
				{
					excel.Dispose();
				}
				catch{}
			}
		}

		private void selectTemplate_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog ofile = new OpenFileDialog();
			try
			{
				DialogResult ret = ofile.ShowDialog() ;
				if(ret == System.Windows.Forms.DialogResult.OK)
				{
					templateTextBox.Text =  ofile.FileName;
				}
			} 
			catch{}
		}

		/// <summary>
		/// OpenFileDialog by default accepts only an existing file, so a path for a new output
		/// document has to be typed into the box.
		/// </summary>
		private void kryptonButton1_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog ofile = new OpenFileDialog();
			try
			{
				DialogResult ret = ofile.ShowDialog() ;
				if(ret == System.Windows.Forms.DialogResult.OK)
				{
					outputTextBox.Text =  ofile.FileName;
				}
			} 
			catch{}
		}

		private void quitBtn_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Only the workbook and template must exist; an empty or new output path is allowed and
		/// handled by the save modes.
		/// </summary>
		private void startBtn_Click(object sender, System.EventArgs e)
		{
			if (!File.Exists(excelTextBox.Text))
			{
				MessageBox.Show(string.Format("Excel file {0} not exist", excelTextBox.Text));
				return;
			}

			if (!File.Exists(templateTextBox.Text))
			{
				MessageBox.Show(string.Format("Template {0} not exist", templateTextBox.Text));
				return;
			}

			logListBox.Items.Add("Start translating");
			logListBox.SelectedIndex = logListBox.Items.Count - 1;

			// Inputs stay disabled while the worker runs so the snapshot fields cannot change
			// under it; EnableAllCompoments undoes this list at the end.
			excelTextBox.Enabled = false;
			templateTextBox.Enabled = false;
			outputTextBox.Enabled = false;
			selectExcelBtn.Enabled = false;
			selectTemplateBtn.Enabled = false;
			selectOutDocBtn.Enabled = false;
			showProcessCheckBox.Enabled = false;
			sheetsComboBox.Enabled = false;
			titleRoxIdxBtn.Enabled = false;
			startBtn.Enabled = false;
			quitBtn.Enabled = false;
	
			try
			{
				//	Getting setting
				excelFile = excelTextBox.Text.Trim();
				templateFile = templateTextBox.Text.Trim();
				outputFile = outputTextBox.Text.Trim();
				// The up-down is limited to 1 through 65535, so the title row is at least 1.
				row = (int)titleRoxIdxBtn.Value;
				sheetName = sheetsComboBox.Text;
				showProcess = showProcessCheckBox.Checked;

				//	Creating a thread and run it
				BackgroundWorker thread = new BackgroundWorker();
				// DoWork runs startTranslator off the UI thread, so the form stays responsive
				// during the Excel and Word work.
				thread.DoWork += new DoWorkEventHandler(this.startTranslator);
				thread.RunWorkerAsync(EventArgs.Empty);
			} 
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Runs on the worker thread: it opens the sources, appends one filled template copy per
		/// non-empty row, saves according to the chosen mode and always releases the wrappers.
		/// </summary>
		private void startTranslator(object sender, DoWorkEventArgs args)
		{
			int doc_save = manuallySave;
			Common.ExcelSource excel = Common.ExcelSource.Create();
			Common.WordDocument template = Common.WordDocument.Create();
			Common.WordDocument output = Common.WordDocument.Create();			
			Common.ExcelTitle[] excelTitles = null;
			try
			{
				excel.Open(excelFile);
				excel.TitleRow = row;
				excel.SheetName = sheetName;

				template.OpenDocument(templateFile, showProcess);
				// The template is captured once as XML and appended again for each row, so the
				// template document itself is never changed.
				String wholeTemplateXml = template.CopyWholeXml();

				// An empty path gives a new document left unsaved. An existing file is opened and
				// saved in place. Any other path gives a new document saved under that path.
				if(outputFile == string.Empty)
				{
					doc_save = manuallySave;
					output.NewDocument(showProcess);
				}
				else if(File.Exists(outputFile))
				{					
					doc_save = save;
					output.OpenDocument(outputFile, showProcess);
				}
				else
				{
					doc_save = saveAs;
					output.NewDocument(showProcess);
				}					

				//	Getting the excel titles.
				excelTitles = excel.Titles;
				bool preIsEmptyRow = false;
				// Rows run from excel.DataStartRow up to excel.Cells.Rows.Count. Emptiness is
				// judged only up to the column of the last title, so a row counts as empty only
				// if every title column is empty.
				for (int mRow = excel.DataStartRow; mRow <= excel.Cells.Rows.Count; ++mRow)
				{
					// Blank rows between records are skipped, and two blank rows in a row end the
					// scan. With data in rows 2, 3 and 5 and rows 4, 6 and 7 blank, rows 2, 3 and
					// 5 are filled and the loop stops at 7.
					bool isEmptyRow = excel.IsRowEmpty(mRow, excelTitles[excelTitles.Length-1].ColumnIdx);

					//	如果当前行和前一行都是空行，那么新文件对应的excel已经到了末尾
					if (preIsEmptyRow && isEmptyRow)
						break;

					if (!isEmptyRow)
					{
						//	Add an whole empty template to the end
						//	Keys are replaced in that copy alone, so no later row changes a value holding a key.
						int copyStart = output.GetWholeDoc().End - 1;
						// copyStart is taken before the append, so it marks where the new copy
						// begins.
						output.AddXmlLast(wholeTemplateXml);
						Microsoft.Office.Interop.Word.Range copy = output.GetWholeDoc();
						// Narrowing the range to the new copy keeps Replace away from earlier
						// copies, whose keys are already filled.
						copy.Start = copyStart;
						//	Replace the specify text with excel value
						foreach(Common.ExcelTitle title in excelTitles)
						{
							Microsoft.Office.Interop.Excel.Range excelRange = (Microsoft.Office.Interop.Excel.Range)excel.Cells[mRow, title.ColumnIdx];
							String key = "{@" + title.Name + "}";
							// Cell Text is the value as displayed in the sheet, so number and date
							// formatting carry into the document.
							output.Replace(copy, key, excelRange.Text.ToString () , false);
							excelRange = null;
						}
						LogDelegate log = new LogDelegate(this.LogMessage);
						// The count covers rows scanned, not rows filled. With DataStartRow 2 and
						// mRow 5 it logs 4, even if row 4 was blank and skipped.
						this.Invoke(log, new object[]{string.Format("Processed {0} rows", mRow - excel.DataStartRow + 1)});						
					}
					preIsEmptyRow = isEmptyRow;
				}

				//	Saving the output file
				if(outputFile != string.Empty)
				{
					// With no output path nothing is saved here.
					switch(doc_save)
					{
						case manuallySave:
							break;
						case save:
							output.Save();
							break;
						case saveAs:
							output.SaveAs(outputFile);
							break;
					}					
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
			}
			finally
			{
				excelTitles = null;
				try
				{
					excel.Dispose();
				}
				catch 
				{}

				try
				{
					template.Dispose();
				}
				catch
				{}

				try
				{
					output.Dispose();
				}
				catch
				{}

				// Invoke blocks until the UI thread has re-enabled the controls, and then the
				// closing log line is added.
				this.Invoke(new MethodInvoker(this.EnableAllCompoments));
				LogDelegate log = new LogDelegate(this.LogMessage);
				this.Invoke(log, new object[]{"End translating"});	
			}
		}

		/// <summary>
		/// Signature used to marshal LogMessage onto the UI thread through Invoke.
		/// </summary>
		public delegate void LogDelegate(String msg);

		private void LogMessage(string message)
		{
			logListBox.Items.Add(message);
			// Selecting the newest item scrolls the list so the latest message is visible.
			logListBox.SelectedIndex = logListBox.Items.Count - 1;			
		}

		/// <summary>
		/// Enables the same controls that startBtn_Click disabled; only the license and donate
		/// buttons stay enabled during a run.
		/// </summary>
		private void EnableAllCompoments()
		{
			excelTextBox.Enabled = true;
			templateTextBox.Enabled = true;
			outputTextBox.Enabled = true;
			selectExcelBtn.Enabled = true;
			selectTemplateBtn.Enabled = true;
			selectOutDocBtn.Enabled = true;
			showProcessCheckBox.Enabled = true;
			titleRoxIdxBtn.Enabled = true;
			startBtn.Enabled = true;
			quitBtn.Enabled = true;
			sheetsComboBox.Enabled = true;
		}

		private void InitializeComponent() 			
		{
			this.kryptonSplitContainer1 = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
			this.sheetsComboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.titleRoxIdxBtn = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
			this.showProcessCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.quitBtn = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.startBtn = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.outputTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.templateTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.selectOutDocBtn = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.selectTemplateBtn = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.excelTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.selectExcelBtn = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.kryptonHeader1 = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
			this.logListBox = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
			this.LicenseBtn = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.donateBtn = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer1.Panel1)).BeginInit();
			this.kryptonSplitContainer1.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer1.Panel2)).BeginInit();
			this.kryptonSplitContainer1.Panel2.SuspendLayout();
			this.kryptonSplitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// kryptonSplitContainer1
			// 
			this.kryptonSplitContainer1.ContainerBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
			this.kryptonSplitContainer1.Cursor = System.Windows.Forms.Cursors.Default;
			this.kryptonSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.kryptonSplitContainer1.Location = new System.Drawing.Point(0, 0);
			this.kryptonSplitContainer1.Name = "kryptonSplitContainer1";
			this.kryptonSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.kryptonSplitContainer1.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
			// 
			// kryptonSplitContainer1.Panel1
			// 
			this.kryptonSplitContainer1.Panel1.Controls.Add(this.donateBtn);
			this.kryptonSplitContainer1.Panel1.Controls.Add(this.LicenseBtn);
			this.kryptonSplitContainer1.Panel1.Controls.Add(this.sheetsComboBox);
			this.kryptonSplitContainer1.Panel1.Controls.Add(this.kryptonLabel2);
			this.kryptonSplitContainer1.Panel1.Controls.Add(this.kryptonLabel1);
			this.kryptonSplitContainer1.Panel1.Controls.Add(this.titleRoxIdxBtn);
			this.kryptonSplitContainer1.Panel1.Controls.Add(this.showProcessCheckBox);
			this.kryptonSplitContainer1.Panel1.Controls.Add(this.quitBtn);
			this.kryptonSplitContainer1.Panel1.Controls.Add(this.startBtn);
			this.kryptonSplitContainer1.Panel1.Controls.Add(this.outputTextBox);
			this.kryptonSplitContainer1.Panel1.Controls.Add(this.templateTextBox);
			this.kryptonSplitContainer1.Panel1.Controls.Add(this.selectOutDocBtn);
			this.kryptonSplitContainer1.Panel1.Controls.Add(this.selectTemplateBtn);
			this.kryptonSplitContainer1.Panel1.Controls.Add(this.excelTextBox);
			this.kryptonSplitContainer1.Panel1.Controls.Add(this.selectExcelBtn);
			this.kryptonSplitContainer1.Panel1.Controls.Add(this.kryptonHeader1);
			this.kryptonSplitContainer1.Panel1.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
			this.kryptonSplitContainer1.Panel1.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
			this.kryptonSplitContainer1.Panel1MinSize = 200;
			// 
			// kryptonSplitContainer1.Panel2
			// 
			this.kryptonSplitContainer1.Panel2.Controls.Add(this.logListBox);
			this.kryptonSplitContainer1.Panel2.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
			this.kryptonSplitContainer1.Panel2.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
			this.kryptonSplitContainer1.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
			this.kryptonSplitContainer1.Size = new System.Drawing.Size(492, 390);
			this.kryptonSplitContainer1.SplitterDistance = 197;
			this.kryptonSplitContainer1.TabIndex = 0;
			// 
			// sheetsComboBox
			// 
			this.sheetsComboBox.DropBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
			this.sheetsComboBox.DropButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.InputControl;
			this.sheetsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.sheetsComboBox.DropDownWidth = 121;
			this.sheetsComboBox.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Standalone;
			this.sheetsComboBox.ItemStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Custom1;
			this.sheetsComboBox.Location = new System.Drawing.Point(203, 79);
			this.sheetsComboBox.Name = "sheetsComboBox";
			this.sheetsComboBox.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
			this.sheetsComboBox.Size = new System.Drawing.Size(121, 22);
			this.sheetsComboBox.TabIndex = 13;
			// 
			// kryptonLabel2
			// 
			this.kryptonLabel2.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.kryptonLabel2.Location = new System.Drawing.Point(166, 81);
			this.kryptonLabel2.Name = "kryptonLabel2";
			this.kryptonLabel2.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
			this.kryptonLabel2.Size = new System.Drawing.Size(41, 20);
			this.kryptonLabel2.TabIndex = 12;
			this.kryptonLabel2.Text = "Sheet";
			this.kryptonLabel2.Values.ExtraText = "";
			this.kryptonLabel2.Values.Image = null;
			this.kryptonLabel2.Values.Text = "Sheet";
			// 
			// kryptonLabel1
			// 
			this.kryptonLabel1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.kryptonLabel1.Location = new System.Drawing.Point(330, 81);
			this.kryptonLabel1.Name = "kryptonLabel1";
			this.kryptonLabel1.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
			this.kryptonLabel1.Size = new System.Drawing.Size(108, 20);
			this.kryptonLabel1.TabIndex = 11;
			this.kryptonLabel1.Text = "Row Index of Title";
			this.kryptonLabel1.Values.ExtraText = "";
			this.kryptonLabel1.Values.Image = null;
			this.kryptonLabel1.Values.Text = "Row Index of Title";
			// 
			// titleRoxIdxBtn
			// 
			this.titleRoxIdxBtn.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Standalone;
			this.titleRoxIdxBtn.Location = new System.Drawing.Point(442, 79);
			this.titleRoxIdxBtn.Maximum = new System.Decimal(new int[] {
																		   65535,
																		   0,
																		   0,
																		   0});
			this.titleRoxIdxBtn.Minimum = new System.Decimal(new int[] {
																		   1,
																		   0,
																		   0,
																		   0});
			this.titleRoxIdxBtn.Name = "titleRoxIdxBtn";
			this.titleRoxIdxBtn.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
			this.titleRoxIdxBtn.Size = new System.Drawing.Size(38, 22);
			this.titleRoxIdxBtn.TabIndex = 10;
			this.titleRoxIdxBtn.UpDownButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.InputControl;
			this.titleRoxIdxBtn.Value = new System.Decimal(new int[] {
																		 1,
																		 0,
																		 0,
																		 0});
			// 
			// showProcessCheckBox
			// 
			this.showProcessCheckBox.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.showProcessCheckBox.Location = new System.Drawing.Point(21, 163);
			this.showProcessCheckBox.Name = "showProcessCheckBox";
			this.showProcessCheckBox.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
			this.showProcessCheckBox.Size = new System.Drawing.Size(115, 20);
			this.showProcessCheckBox.TabIndex = 9;
			this.showProcessCheckBox.Text = "Show Processing";
			this.showProcessCheckBox.Values.ExtraText = "";
			this.showProcessCheckBox.Values.Image = null;
			this.showProcessCheckBox.Values.Text = "Show Processing";
			// 
			// quitBtn
			// 
			this.quitBtn.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
			this.quitBtn.Location = new System.Drawing.Point(263, 163);
			this.quitBtn.Name = "quitBtn";
			this.quitBtn.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
			this.quitBtn.Size = new System.Drawing.Size(90, 25);
			this.quitBtn.TabIndex = 8;
			this.quitBtn.Text = "&Quit";
			this.quitBtn.Values.ExtraText = "";
			this.quitBtn.Values.Image = null;
			this.quitBtn.Values.ImageStates.ImageCheckedNormal = null;
			this.quitBtn.Values.ImageStates.ImageCheckedPressed = null;
			this.quitBtn.Values.ImageStates.ImageCheckedTracking = null;
			this.quitBtn.Values.Text = "&Quit";
			this.quitBtn.Click += new System.EventHandler(this.quitBtn_Click);
			// 
			// startBtn
			// 
			this.startBtn.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
			this.startBtn.Location = new System.Drawing.Point(167, 163);
			this.startBtn.Name = "startBtn";
			this.startBtn.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
			this.startBtn.Size = new System.Drawing.Size(90, 25);
			this.startBtn.TabIndex = 7;
			this.startBtn.Text = "&Start";
			this.startBtn.Values.ExtraText = "";
			this.startBtn.Values.Image = null;
			this.startBtn.Values.ImageStates.ImageCheckedNormal = null;
			this.startBtn.Values.ImageStates.ImageCheckedPressed = null;
			this.startBtn.Values.ImageStates.ImageCheckedTracking = null;
			this.startBtn.Values.Text = "&Start";
			this.startBtn.Click += new System.EventHandler(this.startBtn_Click);
			// 
			// outputTextBox
			// 
			this.outputTextBox.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Standalone;
			this.outputTextBox.Location = new System.Drawing.Point(167, 136);
			this.outputTextBox.Name = "outputTextBox";
			this.outputTextBox.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
			this.outputTextBox.Size = new System.Drawing.Size(313, 21);
			this.outputTextBox.TabIndex = 6;
			this.outputTextBox.WordWrap = false;
			// 
			// templateTextBox
			// 
			this.templateTextBox.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Standalone;
			this.templateTextBox.Location = new System.Drawing.Point(167, 109);
			this.templateTextBox.Name = "templateTextBox";
			this.templateTextBox.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
			this.templateTextBox.Size = new System.Drawing.Size(313, 21);
			this.templateTextBox.TabIndex = 5;
			this.templateTextBox.WordWrap = false;
			// 
			// selectOutDocBtn
			// 
			this.selectOutDocBtn.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
			this.selectOutDocBtn.Location = new System.Drawing.Point(21, 134);
			this.selectOutDocBtn.Name = "selectOutDocBtn";
			this.selectOutDocBtn.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
			this.selectOutDocBtn.Size = new System.Drawing.Size(140, 25);
			this.selectOutDocBtn.TabIndex = 4;
			this.selectOutDocBtn.Text = "Select Word Output";
			this.selectOutDocBtn.Values.ExtraText = "";
			this.selectOutDocBtn.Values.Image = null;
			this.selectOutDocBtn.Values.ImageStates.ImageCheckedNormal = null;
			this.selectOutDocBtn.Values.ImageStates.ImageCheckedPressed = null;
			this.selectOutDocBtn.Values.ImageStates.ImageCheckedTracking = null;
			this.selectOutDocBtn.Values.Text = "Select Word Output";
			this.selectOutDocBtn.Click += new System.EventHandler(this.kryptonButton1_Click);
			// 
			// selectTemplateBtn
			// 
			this.selectTemplateBtn.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
			this.selectTemplateBtn.Location = new System.Drawing.Point(21, 107);
			this.selectTemplateBtn.Name = "selectTemplateBtn";
			this.selectTemplateBtn.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
			this.selectTemplateBtn.Size = new System.Drawing.Size(140, 25);
			this.selectTemplateBtn.TabIndex = 3;
			this.selectTemplateBtn.Text = "Select Word Template";
			this.selectTemplateBtn.Values.ExtraText = "";
			this.selectTemplateBtn.Values.Image = null;
			this.selectTemplateBtn.Values.ImageStates.ImageCheckedNormal = null;
			this.selectTemplateBtn.Values.ImageStates.ImageCheckedPressed = null;
			this.selectTemplateBtn.Values.ImageStates.ImageCheckedTracking = null;
			this.selectTemplateBtn.Values.Text = "Select Word Template";
			this.selectTemplateBtn.Click += new System.EventHandler(this.selectTemplate_Click);
			// 
			// excelTextBox
			// 
			this.excelTextBox.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Standalone;
			this.excelTextBox.Location = new System.Drawing.Point(167, 52);
			this.excelTextBox.Name = "excelTextBox";
			this.excelTextBox.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
			this.excelTextBox.Size = new System.Drawing.Size(313, 21);
			this.excelTextBox.TabIndex = 2;
			this.excelTextBox.WordWrap = false;
			// 
			// selectExcelBtn
			// 
			this.selectExcelBtn.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
			this.selectExcelBtn.Location = new System.Drawing.Point(21, 50);
			this.selectExcelBtn.Name = "selectExcelBtn";
			this.selectExcelBtn.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
			this.selectExcelBtn.Size = new System.Drawing.Size(140, 25);
			this.selectExcelBtn.TabIndex = 1;
			this.selectExcelBtn.Text = "Select Excel";
			this.selectExcelBtn.Values.ExtraText = "";
			this.selectExcelBtn.Values.Image = null;
			this.selectExcelBtn.Values.ImageStates.ImageCheckedNormal = null;
			this.selectExcelBtn.Values.ImageStates.ImageCheckedPressed = null;
			this.selectExcelBtn.Values.ImageStates.ImageCheckedTracking = null;
			this.selectExcelBtn.Values.Text = "Select Excel";
			this.selectExcelBtn.Click += new System.EventHandler(this.selectExcelBtn_Click);
			// 
			// kryptonHeader1
			// 
			this.kryptonHeader1.Dock = System.Windows.Forms.DockStyle.Top;
			this.kryptonHeader1.Location = new System.Drawing.Point(0, 0);
			this.kryptonHeader1.Name = "kryptonHeader1";
			this.kryptonHeader1.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
			this.kryptonHeader1.Size = new System.Drawing.Size(492, 31);
			this.kryptonHeader1.TabIndex = 0;
			this.kryptonHeader1.Text = "Excel To Word Translator";
			this.kryptonHeader1.Values.Description = "";
			this.kryptonHeader1.Values.Heading = "Excel To Word Translator";
			this.kryptonHeader1.Values.Image = null;
			// 
			// logListBox
			// 
			this.logListBox.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.InputControlStandalone;
			this.logListBox.BorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.InputControlStandalone;
			this.logListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.logListBox.ItemStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Custom1;
			this.logListBox.Location = new System.Drawing.Point(0, 0);
			this.logListBox.Name = "logListBox";
			this.logListBox.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
			this.logListBox.Size = new System.Drawing.Size(492, 185);
			this.logListBox.TabIndex = 0;
			// 
			// LicenseBtn
			// 
			this.LicenseBtn.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
			this.LicenseBtn.Location = new System.Drawing.Point(359, 163);
			this.LicenseBtn.Name = "LicenseBtn";
			this.LicenseBtn.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
			this.LicenseBtn.Size = new System.Drawing.Size(54, 25);
			this.LicenseBtn.TabIndex = 14;
			this.LicenseBtn.Text = "License";
			this.LicenseBtn.Values.ExtraText = "";
			this.LicenseBtn.Values.Image = null;
			this.LicenseBtn.Values.ImageStates.ImageCheckedNormal = null;
			this.LicenseBtn.Values.ImageStates.ImageCheckedPressed = null;
			this.LicenseBtn.Values.ImageStates.ImageCheckedTracking = null;
			this.LicenseBtn.Values.Text = "License";
			this.LicenseBtn.Click += new System.EventHandler(this.LicenseBtn_Click);
			// 
			// donateBtn
			// 
			this.donateBtn.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
			this.donateBtn.Location = new System.Drawing.Point(419, 163);
			this.donateBtn.Name = "donateBtn";
			this.donateBtn.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
			this.donateBtn.Size = new System.Drawing.Size(61, 25);
			this.donateBtn.TabIndex = 15;
			this.donateBtn.Text = "Donate";
			this.donateBtn.Values.ExtraText = "";
			this.donateBtn.Values.Image = null;
			this.donateBtn.Values.ImageStates.ImageCheckedNormal = null;
			this.donateBtn.Values.ImageStates.ImageCheckedPressed = null;
			this.donateBtn.Values.ImageStates.ImageCheckedTracking = null;
			this.donateBtn.Values.Text = "Donate";
			this.donateBtn.Click += new System.EventHandler(this.donateBtn_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(492, 390);
			this.Controls.Add(this.kryptonSplitContainer1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Excel To Word - made by Sam Porter";
			((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer1.Panel1)).EndInit();
			this.kryptonSplitContainer1.Panel1.ResumeLayout(false);
			this.kryptonSplitContainer1.Panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer1.Panel2)).EndInit();
			this.kryptonSplitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer1)).EndInit();
			this.kryptonSplitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Shows the license text in a message box.
		/// </summary>
		private void LicenseBtn_Click(object sender, System.EventArgs e)
		{
			string license= "Copyright 2009 Sam Porter\r\n\r\n" + 
				"Licensed under the Apache License, Version 2.0 (the \"License\");" +
				"you may not use this file except in compliance with the License.\r\n" + 
				"You may obtain a copy of the License at\r\n"+
				"http://www.apache.org/licenses/LICENSE-2.0\r\n" + 
				"Unless required by applicable law or agreed to in writing, software distributed under the License is distributed on an \"AS IS\" BASIS," + 
				"WITHOUT WARRANTIES OR CONDITIONS OF ANY KIND, either express or implied.\r\n" +
				"See the License for the specific language governing permissions and" + 
				"limitations under the License.\r\n";
			MessageBox.Show(license, "License");
		}

		private void donateBtn_Click(object sender, System.EventArgs e)
		{
			// Opens a fixed web address through the shell's default handler.
			Process.Start("https://www.paypal.com/cgi-bin/webscr?cmd=_donations&business=YOUR_PAYPAL_BUTTON_ID&lc=US&item_name=SamPorter&amount=10%2e00&currency_code=USD&currency_code=USD&bn=PP%2dDonationsBF%3abtn_donateCC_LG%2egif%3aNonHosted");
		}
	}
}
