/*
 * Collects the settings for a 2D inversion run, checks them, writes them to a parameter file and
 * runs an external solver through cmd on a worker thread, then turns the solver's .dat results
 * into PNG images and opens a frmGraph window. The Start button's text decides whether a click
 * validates and launches, or sets flagStop, which Run2dinv polls every 100 ms while it copies
 * captured console output into outputBox and tracks progress by counting lines in the results
 * file. After a successful exit, imageResults parses the .dat file and fills the static fields
 * layerPoints, pointColors, xSlice, ySlice, minZ, maxZ and rms. It then builds ImgGenerator
 * objects that read some of those statics, so they must be set first. Worker-thread updates to
 * controls go through SetControlPropertyValue, Invoke or createGraph, which move the work onto the
 * UI thread.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Reflection;
using System.Drawing.Imaging;
using System.Threading;
using DevExpress.XtraBars;
using System.Drawing.Drawing2D;

namespace _2dInv
{
	/// <summary>
	/// Summary description for frmInput.
	/// </summary>
	public class frmInput : System.Windows.Forms.Form
	{
        /// <summary>
        /// These flags record which Browse button opened the shared openFileDialog, so that its
        /// single FileOk handler knows which text box receives the chosen path. Each is set before
        /// ShowDialog and cleared on cancel or once the path is stored.
        /// </summary>
        public bool if1Click, if2Click, if3Click, if4Click, if5Click, ofClick, lfClick;

        /// <summary>
        /// Handle of the cmd process started by Run2dinv on the worker thread. It is set to null
        /// after a stop, so it is only usable while a run is in progress.
        /// </summary>
        public Process proc;
        /// <summary>
        /// layerPoints is the number of data rows read from the results file. ImgGenerator sizes
        /// its control-point array from it and GenerateBitmap writes into pointColors by the same
        /// count, so imageResults sets both before creating any ImgGenerator.
        /// </summary>
        public static int layers=0, layerPoints = 0;
        /// <summary>
        /// flagStop is written by the UI thread (Stop click, closing) and read by the worker loop
        /// every 100 ms. procStop is false while Run2dinv is past process start and true once it
        /// finishes, whether by exit or by stop.
        /// </summary>
        public bool flagStop = false, procStop = true;
        /// <summary>
        /// One colour per data point. The second dimension is sized 1, so only layer index 0 fits;
        /// GenerateBitmap fills it and hands the same array to frmMain.
        /// </summary>
        public static System.Windows.Media.Color[,] pointColors;
        /// <summary>
        /// Parsed from the fourth space-separated field of the results file's first line and passed
        /// to each frmGraph that createGraph opens.
        /// </summary>
        public static float rms=0.0f;
        /// <summary>
        /// Worker thread that runs Run2dinv; a new one is created on each Start.
        /// </summary>
        public Thread runProcess;
        /// <summary>
        /// iterationNo is reset to 1 on each Start click.
        /// </summary>
        public int parameters =0, iterationNo = 0;
        public int nextIterationLineCnt;

        /// <summary>
        /// Container that owns errorProvider; it is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelOutputFile;
		private System.Windows.Forms.Label labelInputFile1;
		private System.Windows.Forms.Label labelNoFiles;
		private System.Windows.Forms.Label labelDataType;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOF;
        private DevExpress.XtraEditors.SimpleButton simpleButtonIF1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label labelLagranianMultiplier;
		private System.Windows.Forms.Label labelMaxNoIterations;
		private DevExpress.XtraEditors.SimpleButton simpleButtonRM;
		private DevExpress.XtraEditors.SimpleButton simpleButtonStart;
		public System.Windows.Forms.TextBox textBoxOutputFile;
		private System.Windows.Forms.RichTextBox outputBox;
        public System.Windows.Forms.TextBox textBoxInputFile1;
        public System.Windows.Forms.TextBox textBoxLagranianMultiplier;
        public System.Windows.Forms.TextBox textBoxMaxNoIterations;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Label labelER1;
		private System.Windows.Forms.Label labelER5;
        private DevExpress.XtraEditors.SimpleButton simpleButtonIF5;
        public System.Windows.Forms.TextBox textBoxInputFile5;
		private System.Windows.Forms.Label labelInputFile5;
		private System.Windows.Forms.Label labelER4;
        private DevExpress.XtraEditors.SimpleButton simpleButtonIF4;
        public System.Windows.Forms.TextBox textBoxInputFile4;
		private System.Windows.Forms.Label labelInputFile4;
		private System.Windows.Forms.Label labelER3;
        private DevExpress.XtraEditors.SimpleButton simpleButtonIF3;
        public System.Windows.Forms.TextBox textBoxInputFile3;
		private System.Windows.Forms.Label labelInputFile3;
		private System.Windows.Forms.Label labelER2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonIF2;
        public System.Windows.Forms.TextBox textBoxInputFile2;
		private System.Windows.Forms.Label labelInputFile2;
        public System.Windows.Forms.TextBox textBoxRM;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label labelBor;
        public System.Windows.Forms.TextBox textBoxBor;
        public System.Windows.Forms.TextBox textBoxSurf;
		private System.Windows.Forms.Label labelSurf;
        public System.Windows.Forms.TextBox textBoxConv;
		private System.Windows.Forms.Label labelConv;
		private System.Windows.Forms.Label labelUseRefModel;
        public System.Windows.Forms.TextBox textBoxDataError;
        private System.Windows.Forms.Label labelDataError;
        private System.Windows.Forms.Label labelHoleTip;
        public System.Windows.Forms.TextBox textBoxHole;
        private System.Windows.Forms.Label labelHole;
        public System.Windows.Forms.TextBox textBoxUnd;
        private System.Windows.Forms.Label labelUnd;
        private System.Windows.Forms.Label labelInvType;
        private System.Windows.Forms.ErrorProvider errorProvider;

        /// <summary>
        /// xSlice and ySlice hold the first non-zero step between consecutive x and y values of the
        /// last results file read, default 1, and writeBitmap passes them to ImageLabeled. Because
        /// they are static and only overwritten when a step is found, a file whose x or y never
        /// changes keeps the value from an earlier run. minZ and maxZ hold the range of the third
        /// column.
        /// </summary>
        public static float xSlice = 1.0f, ySlice = 1.0f, minZ = 0.0f, maxZ =0.0f;


        /// <summary>
        /// The parameter file gets SelectedIndex + 1 from comboBoxDT, the electrode array boxes and
        /// comboBoxEditInvType, the raw Text of comboBoxNF, and the raw SelectedIndex of
        /// comboBoxEditUseRefModel.
        /// </summary>
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxEditUseRefModel;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxNF;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxDT;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxEA1;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxEA2;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxEA5;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxEA4;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxEA3;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxEditInvType;
        public DevExpress.XtraEditors.CheckEdit checkEditDiv;
        public DevExpress.XtraEditors.CheckEdit checkEditFOA;

        public frmInput()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Casts the MDI parent to frmMain. A form with no MDI parent yields null, and every caller
		/// then fails with a NullReferenceException when it touches a member.
		/// </summary>
		private frmMain GetFrmParent()
		{

            return (frmMain)this.MdiParent;

		}


		/// <summary>
		/// Resets the browse flags and hides and empties input rows 2 to 5, which leaves one
		/// visible row to match comboBoxNF's default of "1".
		/// </summary>
		private void frmInput_Load(object sender, System.EventArgs e)
		{
 
			frmMain parent = GetFrmParent();
            parent.barStaticItemStatus.Caption = "Inserting data";
			
			// Reset so that the first output text written to outputBox scrolls into view.
			lastCaretPosition = 0;
            if1Click = false;
            if2Click = false;
            if3Click = false;
            if4Click = false;
            if5Click = false;
            ofClick = false;
            lfClick = false;
            // Hidden rows are also emptied because Start checks rows by Visible and writes only as
            // many rows as comboBoxNF names, so leftover text must not linger in a hidden row.
            labelInputFile5.Visible = false;
			textBoxInputFile5.Visible = false;
			simpleButtonIF5.Visible = false;
			labelER5.Visible = false;
			comboBoxEA5.Visible = false;
			textBoxInputFile5.Text = "";
			labelInputFile4.Visible = false;
			textBoxInputFile4.Visible = false;
			simpleButtonIF4.Visible = false;
			labelER4.Visible = false;
			comboBoxEA4.Visible = false;
			textBoxInputFile4.Text = "";
			labelInputFile3.Visible = false;
			textBoxInputFile3.Visible = false;
			simpleButtonIF3.Visible = false;
			labelER3.Visible = false;
			comboBoxEA3.Visible = false;
			textBoxInputFile3.Text = "";
			labelInputFile2.Visible = false;
			textBoxInputFile2.Visible = false;
			simpleButtonIF2.Visible = false;
			labelER2.Visible = false;
			comboBoxEA2.Visible = false;
			textBoxInputFile2.Text = "";
      
		}


        /// <summary>
        /// The flag is set before ShowDialog because FileOk fires while ShowDialog is still open,
        /// before it returns. A cancel clears the flag so a later dialog is not routed to this box.
        /// </summary>
        private void simpleButtonIF1_Click(object sender, System.EventArgs e)
		{
            if1Click = true;
            openFileDialog.Filter = "Data Files (*.D)|*.D";
            if (openFileDialog.ShowDialog() == DialogResult.Cancel) if1Click = false;
		}


        private void simpleButtonIF2_Click(object sender, System.EventArgs e)
		{
            if2Click = true;
            openFileDialog.Filter = "Data Files (*.D)|*.D";
            if (openFileDialog.ShowDialog() == DialogResult.Cancel) if2Click = false;
		}

        private void simpleButtonIF3_Click(object sender, System.EventArgs e)
		{
            if3Click = true;
            openFileDialog.Filter = "Data Files (*.D)|*.D";
            if (openFileDialog.ShowDialog() == DialogResult.Cancel) if3Click = false;
		}

        private void simpleButtonIF4_Click(object sender, System.EventArgs e)
		{
            if4Click = true;
            openFileDialog.Filter = "Data Files (*.D)|*.D";
            if (openFileDialog.ShowDialog() == DialogResult.Cancel) if4Click = false;
		}

        private void simpleButtonIF5_Click(object sender, System.EventArgs e)
		{
            if5Click = true;
            openFileDialog.Filter = "Data Files (*.D)|*.D";
            if (openFileDialog.ShowDialog() == DialogResult.Cancel) if5Click = false;
		}

        /// <summary>
        /// Opens the save dialog; its own FileOk handler, not openFileDialog_FileOk, fills
        /// textBoxOutputFile and clears ofClick.
        /// </summary>
        private void simpleButtonOF_Click(object sender, System.EventArgs e)
		{
            ofClick = true;
            openFileDialog.Filter = "Output Files (*.inf)|*.inf";
            if (saveFileDialog.ShowDialog() == DialogResult.Cancel) ofClick = false;
		}

        /// <summary>
        /// Browse for the reference model file shown when comboBoxEditUseRefModel is at index 1 or
        /// 2.
        /// </summary>
        private void simpleButtonLF_Click(object sender, System.EventArgs e)
        {
            lfClick = true;
            openFileDialog.Filter = "Model Files (*.mod)|*.mod";
            if (openFileDialog.ShowDialog() == DialogResult.Cancel) lfClick = false;
        }

        /// <summary>
        /// Tests the flags in a fixed order (inputs 1 to 5, then the model file) and acts on the
        /// first one set. Select moves focus into the filled box, so leaving it later runs that
        /// box's Validating handler, which checks that the file exists for input 1 and the model
        /// file.
        /// </summary>
        private void openFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (if1Click)
            {
                textBoxInputFile1.Text = openFileDialog.FileName;
                if1Click = false;
                textBoxInputFile1.Select();
            }
            else if (if2Click)
            {
                textBoxInputFile2.Text = openFileDialog.FileName;
                if2Click = false;
                textBoxInputFile2.Select();
            }
            else if (if3Click)
            {
                textBoxInputFile3.Text = openFileDialog.FileName;
                if3Click = false;
                textBoxInputFile3.Select();
            }
            else if (if4Click)
            {
                textBoxInputFile4.Text = openFileDialog.FileName;
                if4Click = false;
                textBoxInputFile4.Select();
            }
            else if (if5Click)
            {
                textBoxInputFile5.Text = openFileDialog.FileName;
                if5Click = false;
                textBoxInputFile5.Select();
            }
            else if (lfClick)
            {
                textBoxRM.Text = openFileDialog.FileName;
                lfClick = false;
                textBoxRM.Select();
            }
        }

        /// <summary>
        /// Selecting the output box means that leaving it runs textBoxOutputFile_Validating, which
        /// calls validateOutput and so empties or creates the chosen file.
        /// </summary>
        private void saveFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            textBoxOutputFile.Text = saveFileDialog.FileName;
            ofClick = false;
            textBoxOutputFile.Select();
        }

        /// <summary>
        /// Index 1 ("Yes") and 2 ("Forward Modeling") show the model path row. Index 0 or -1 hides
        /// it and clears the text, so Start skips its checks and the parameter file gets an empty
        /// path line.
        /// </summary>
        private void comboBoxEditUseRefModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((sender as DevExpress.XtraEditors.ComboBoxEdit).SelectedIndex == 1 ||
                (sender as DevExpress.XtraEditors.ComboBoxEdit).SelectedIndex == 2)
            {
                textBoxRM.Visible = true;
                simpleButtonRM.Visible = true;
            }
            else
            {
                textBoxRM.Visible = false;
                simpleButtonRM.Visible = false;
                textBoxRM.Text = "";
            }
        }

        /// <summary>
        /// Selected index k shows input rows 2 to k + 1 and hides and clears the rest. For example
        /// index 2 (text "3") shows rows 2 and 3 and clears rows 4 and 5. Shown rows keep their
        /// text; index -1 falls into the last branch and hides rows 2 to 5.
        /// </summary>
        private void comboBoxNF_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((sender as DevExpress.XtraEditors.ComboBoxEdit).SelectedIndex == 4)
            {
                labelInputFile5.Visible = true;
                textBoxInputFile5.Visible = true;
                simpleButtonIF5.Visible = true;
                labelER5.Visible = true;
                comboBoxEA5.Visible = true;
                labelInputFile4.Visible = true;
                textBoxInputFile4.Visible = true;
                simpleButtonIF4.Visible = true;
                labelER4.Visible = true;
                comboBoxEA4.Visible = true;
                labelInputFile3.Visible = true;
                textBoxInputFile3.Visible = true;
                simpleButtonIF3.Visible = true;
                labelER3.Visible = true;
                comboBoxEA3.Visible = true;
                labelInputFile2.Visible = true;
                textBoxInputFile2.Visible = true;
                simpleButtonIF2.Visible = true;
                labelER2.Visible = true;
                comboBoxEA2.Visible = true;
            }
            else if ((sender as DevExpress.XtraEditors.ComboBoxEdit).SelectedIndex == 3)
            {
                labelInputFile5.Visible = false;
                textBoxInputFile5.Visible = false;
                simpleButtonIF5.Visible = false;
                labelER5.Visible = false;
                comboBoxEA5.Visible = false;
                textBoxInputFile5.Text = "";
                labelInputFile4.Visible = true;
                textBoxInputFile4.Visible = true;
                simpleButtonIF4.Visible = true;
                labelER4.Visible = true;
                comboBoxEA4.Visible = true;
                labelInputFile3.Visible = true;
                textBoxInputFile3.Visible = true;
                simpleButtonIF3.Visible = true;
                labelER3.Visible = true;
                comboBoxEA3.Visible = true;
                labelInputFile2.Visible = true;
                textBoxInputFile2.Visible = true;
                simpleButtonIF2.Visible = true;
                labelER2.Visible = true;
                comboBoxEA2.Visible = true;
            }
            else if ((sender as DevExpress.XtraEditors.ComboBoxEdit).SelectedIndex == 2)
            {
                labelInputFile5.Visible = false;
                textBoxInputFile5.Visible = false;
                simpleButtonIF5.Visible = false;
                labelER5.Visible = false;
                comboBoxEA5.Visible = false;
                textBoxInputFile5.Text = "";
                labelInputFile4.Visible = false;
                textBoxInputFile4.Visible = false;
                simpleButtonIF4.Visible = false;
                labelER4.Visible = false;
                comboBoxEA4.Visible = false;
                textBoxInputFile4.Text = "";
                labelInputFile3.Visible = true;
                textBoxInputFile3.Visible = true;
                simpleButtonIF3.Visible = true;
                labelER3.Visible = true;
                comboBoxEA3.Visible = true;
                labelInputFile2.Visible = true;
                textBoxInputFile2.Visible = true;
                simpleButtonIF2.Visible = true;
                labelER2.Visible = true;
                comboBoxEA2.Visible = true;
            }
            else if ((sender as DevExpress.XtraEditors.ComboBoxEdit).SelectedIndex == 1)
            {
                labelInputFile5.Visible = false;
                textBoxInputFile5.Visible = false;
                simpleButtonIF5.Visible = false;
                labelER5.Visible = false;
                comboBoxEA5.Visible = false;
                textBoxInputFile5.Text = "";
                labelInputFile4.Visible = false;
                textBoxInputFile4.Visible = false;
                simpleButtonIF4.Visible = false;
                labelER4.Visible = false;
                comboBoxEA4.Visible = false;
                textBoxInputFile4.Text = "";
                labelInputFile3.Visible = false;
                textBoxInputFile3.Visible = false;
                simpleButtonIF3.Visible = false;
                labelER3.Visible = false;
                comboBoxEA3.Visible = false;
                textBoxInputFile3.Text = "";
                labelInputFile2.Visible = true;
                textBoxInputFile2.Visible = true;
                simpleButtonIF2.Visible = true;
                labelER2.Visible = true;
                comboBoxEA2.Visible = true;
            }
            else
            {
                labelInputFile5.Visible = false;
                textBoxInputFile5.Visible = false;
                simpleButtonIF5.Visible = false;
                labelER5.Visible = false;
                comboBoxEA5.Visible = false;
                textBoxInputFile5.Text = "";
                labelInputFile4.Visible = false;
                textBoxInputFile4.Visible = false;
                simpleButtonIF4.Visible = false;
                labelER4.Visible = false;
                comboBoxEA4.Visible = false;
                textBoxInputFile4.Text = "";
                labelInputFile3.Visible = false;
                textBoxInputFile3.Visible = false;
                simpleButtonIF3.Visible = false;
                labelER3.Visible = false;
                comboBoxEA3.Visible = false;
                textBoxInputFile3.Text = "";
                labelInputFile2.Visible = false;
                textBoxInputFile2.Visible = false;
                simpleButtonIF2.Visible = false;
                labelER2.Visible = false;
                comboBoxEA2.Visible = false;
                textBoxInputFile2.Text = "";
            }
        }

        /// <summary>
        /// Rejects letters, punctuation, separators, symbols and whitespace, so digits and control
        /// keys such as Backspace get through; '-' and '.' are punctuation and are blocked. In the
        /// designer it is attached to textBoxMaxNoIterations. Pasted text does not pass through
        /// KeyPress, which is why Start checks the value again with TryParse.
        /// </summary>
        private void textBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            char ch = e.KeyChar;

            if (Char.IsLetter(ch) || Char.IsPunctuation(ch) || Char.IsSeparator(ch) || Char.IsSymbol(ch)
                || Char.IsWhiteSpace(ch)==true) e.Handled = true;
        }


		/// <summary>
		/// Runs after Validating passes and clears any error icon left from an earlier failed
		/// check.
		/// </summary>
		private void textBoxLagranianMultiplier_Validated(object sender, System.EventArgs e)
		{
			errorProvider.SetError(textBoxLagranianMultiplier,"");
		}

		/// <summary>
		/// An empty box passes here; Start reports emptiness. Otherwise the text must parse as a
		/// float under the current culture and be at least 0, so "-1" or "abc" cancels, selects the
		/// whole text and shows the error. The form's AutoValidate setting still lets focus move
		/// after a cancel.
		/// </summary>
		private void textBoxLagranianMultiplier_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
            if (textBoxLagranianMultiplier.TextLength > 0)
			{
				float value;
				if (!(float.TryParse(textBoxLagranianMultiplier.Text,out value) && value >= 0))
				{
					e.Cancel = true;
                    textBoxLagranianMultiplier.Select(0, textBoxLagranianMultiplier.Text.Length);
					string error = "Only float number is allowed";
					errorProvider.SetError(textBoxLagranianMultiplier,error);
				}
			}	
		}

		private void textBoxMaxNoIterations_Validated(object sender, System.EventArgs e)
		{
			errorProvider.SetError(textBoxMaxNoIterations,"");
		}

		private void textBoxLF_Validated(object sender, System.EventArgs e)
		{
            errorProvider.SetError(textBoxRM, "");
		}

		private void comboBoxDT_Validated(object sender, System.EventArgs e)
		{
			errorProvider.SetError(comboBoxDT,"");
		}

		private void textBoxInputFile_Validated(object sender, System.EventArgs e)
		{
            errorProvider.SetError(textBoxInputFile1, "");
		}

		private void textBoxOutputFile_Validated(object sender, System.EventArgs e)
		{
			errorProvider.SetError(textBoxOutputFile,"");
		}

		/// <summary>
		/// The button text decides the action. "Start 2D Inversion" closes open graph windows,
		/// clears the images folder, validates the inputs, writes the parameter file, prepares the
		/// results files and starts the worker thread. Any other text means a run is active, and
		/// the click only asks the worker to stop.
		/// </summary>
		private void simpleButtonStart_Click(object sender, System.EventArgs e)
		{ 
           
			string error ="";
			frmMain myMainForm = GetFrmParent();
            // Ten zeroed slots are used by shiftArrayLeft and sumArray.
            procOutputLengths = new int[10];
            for (int i = 0; i < 10; i++)
                procOutputLengths[i] = 0;
            // The progress bar is reset on either action, including Stop.
            myMainForm.progressBar.Value = 0;

            iterationNo = 1;

			if (simpleButtonStart.Text == "Start 2D Inversion")
            {
                // Earlier graph windows are closed and every file in the images folder under the
                // startup path is deleted, so that the PNGs and graphs shown afterwards come from
                // this run.
                Form[] chForms = this.MdiParent.MdiChildren;

                foreach (Form childForm in chForms)
                {
                   if (childForm.GetType().Equals(typeof(frmGraph)))
                    childForm.Close();
                        
                }

                string[] imageFiles = Directory.GetFiles(Application.StartupPath + "/images");
                foreach (string imageFile in imageFiles)
                    File.Delete(imageFile);

				// The chain stops at the first failing check, sets that control's error and leaves
				// error non-empty, so nothing is launched. Input paths may not contain spaces
				// because each is written on the same line as its array code, separated by a
				// single space.
				if (comboBoxDT.SelectedIndex < 0)
				{
					error = "Please select data type";
					errorProvider.SetError(comboBoxDT,error);
				}
                else if (comboBoxNF.SelectedIndex < 0)
				{
					error = "Please select number of files";
					errorProvider.SetError(comboBoxNF,error);
				}
                else if (textBoxInputFile1.Text.Length == 0)
				{
					error = "Please select input file";
                    errorProvider.SetError(textBoxInputFile1, error);
				}
                else if (textBoxInputFile1.Text.Contains(" "))
				{
					error = "Input file path must not contain spaces";
                    errorProvider.SetError(textBoxInputFile1, error);
				}
				else if (comboBoxEA1.SelectedIndex < 0)
				{
					error = "Please select Electrode Array type";
					errorProvider.SetError(comboBoxEA1,error);
				}
                else if (textBoxInputFile2.Visible == true && textBoxInputFile2.Text.Length == 0)
				{
					error = "Please select 2nd input file";
                    errorProvider.SetError(textBoxInputFile2, error);
				}
                else if (textBoxInputFile2.Visible == true && textBoxInputFile2.Text.Contains(" "))
				{
					error = "2nd input file path must not contain spaces";
                    errorProvider.SetError(textBoxInputFile2, error);
				}
				else if (comboBoxEA2.Visible == true && comboBoxEA2.SelectedIndex < 0)
				{
					error = "Please select Electrode Array type";
					errorProvider.SetError(comboBoxEA2,error);
				}
                else if (textBoxInputFile3.Visible == true && textBoxInputFile3.Text.Length == 0)
				{
					error = "Please select 3rd input file";
                    errorProvider.SetError(textBoxInputFile3, error);
				}
                else if (textBoxInputFile3.Visible == true && textBoxInputFile3.Text.Contains(" "))
				{
					error = "3rd input file path must not contain spaces";
                    errorProvider.SetError(textBoxInputFile3, error);
				}
				else if (comboBoxEA3.Visible == true && comboBoxEA3.SelectedIndex < 0)
				{
					error = "Please select Electrode Array type";
					errorProvider.SetError(comboBoxEA3,error);
				}
                else if (textBoxInputFile4.Visible == true && textBoxInputFile4.Text.Length == 0)
				{
					error = "Please select 4th input file";
                    errorProvider.SetError(textBoxInputFile4, error);
				}
                else if (textBoxInputFile4.Visible == true && textBoxInputFile4.Text.Contains(" "))
				{
					error = "4th input file path must not contain spaces";
                    errorProvider.SetError(textBoxInputFile4, error);
				}
				else if (comboBoxEA4.Visible == true && comboBoxEA4.SelectedIndex < 0)
				{
					error = "Please select Electrode Array type";
					errorProvider.SetError(comboBoxEA4,error);
				}
                else if (textBoxInputFile5.Visible == true && textBoxInputFile5.Text.Length == 0)
				{
					error = "Please select 5th input file";
                    errorProvider.SetError(textBoxInputFile5, error);
				}
                else if (textBoxInputFile5.Visible == true && textBoxInputFile5.Text.Contains(" "))
				{
					error = "5th input file path must not contain spaces";
                    errorProvider.SetError(textBoxInputFile5, error);
				}
				else if (comboBoxEA5.Visible == true && comboBoxEA5.SelectedIndex < 0)
				{
					error = "Please select Electrode Array type";
					errorProvider.SetError(comboBoxEA5,error);
				}
				else if (textBoxOutputFile.Text.Length == 0)
				{
					error = "Please select output file";
					errorProvider.SetError(textBoxOutputFile,error);
				}
                else if (textBoxOutputFile.Text.Contains(" "))
				{
					error = "Output file path must not contain spaces";
					errorProvider.SetError(textBoxOutputFile,error);
				}
				else if (!int.TryParse(textBoxMaxNoIterations.Text, System.Globalization.NumberStyles.None, null, out _))
				{
					error = "Please insert max number of iterations";
					errorProvider.SetError(textBoxMaxNoIterations,error);
				}
				else if (textBoxLagranianMultiplier.Text.Length == 0)
				{
					error = "Please insert a float number";
					errorProvider.SetError(textBoxLagranianMultiplier,error);
                }
                else if (textBoxSurf.Text.Length == 0)
				{
					error = "Please insert an integer number";
                    errorProvider.SetError(textBoxSurf, error);
				}
                else if (textBoxBor.Text.Length == 0)
				{
					error = "Please insert an integer number";
                    errorProvider.SetError(textBoxBor, error);
				}
                else if (comboBoxEditInvType.SelectedIndex < 0)
				{
					error = "Please select data type";
					errorProvider.SetError(comboBoxEditInvType,error);
				}
                else if (textBoxConv.Text.Length == 0)
				{
					error = "Please insert a float number";
					errorProvider.SetError(textBoxConv,error);
				}
                else if (textBoxDataError.Text.Length == 0)
				{
					error = "Please insert an integer number";
                    errorProvider.SetError(textBoxDataError, error);
				}
                else if (textBoxUnd.Text.Length == 0)
                {
                    error = "Please insert an integer number";
                    errorProvider.SetError(textBoxUnd, error);
                }
                else if (textBoxHole.Text.Length == 0)
                {
                    error = "Please insert a float number";
                    errorProvider.SetError(textBoxHole, error);
                }
                else if (comboBoxEditUseRefModel.SelectedIndex < 0)
				{
					error = "Please select user reference model";
					errorProvider.SetError(comboBoxEditUseRefModel,error);
				}
                else if (textBoxRM.Visible == true && textBoxRM.Text.Length == 0)
				{
					error = "Please select file";
                    errorProvider.SetError(textBoxRM, error);
				}
                else if (textBoxRM.Visible == true && textBoxRM.Text.Contains(" "))
				{
					error = "File path must not contain spaces";
                    errorProvider.SetError(textBoxRM, error);
				}

				// Launch happens only when every check above has passed.
				if (error =="")
				{

					// The text is switched before writing so the next click means Stop; the catch
					// below switches it back if the write fails.
					simpleButtonStart.Text = "Stop 2D Inversion";

					try
					{
						
						//Writing parameter settings in the file 'DC_ERTINV.in'
						StreamWriter myFile;
						// A relative name, so it lands in the process's current directory.
						// Run2dinv passes the same name to cmd without setting a working
						// directory, so the solver resolves it against that same directory.
						myFile = new StreamWriter("DC_ERTINV.in");
						
						//Header and comments included in the start of 'DC_ERTINV.in' file
						myFile.WriteLine("$Inversion_File_for_BRSR_V1");      
                        myFile.WriteLine("$---------------------------------------");
                        myFile.WriteLine("$Data_type(1=normal_apres,2=normal_resist,3=RESCAN,4=ABEM,5=STING_3d)"); 
                        // Index + 1 gives a 1-based code: the first item becomes 1. The designer
                        // lists two data types, so only 1 or 2 are written.
                        myFile.WriteLine((comboBoxDT.SelectedIndex + 1));
                        myFile.WriteLine("$number_of_files_Input_data_file_ARRAY_type_(1=4_electrode,2=3_electrode,3=2_electrode)");
                        // The count is written as the combo's text, "1" to "5", and the branches
                        // below key on the same text to write that many file lines.
                        myFile.WriteLine(comboBoxNF.Text);


                        // Each file line is the path, one space and the array code. The array
                        // combos list "4", "3", "2", so index 0 writes 1, index 1 writes 2 and
                        // index 2 writes 3.
                        if (comboBoxNF.Text == "5")
                        {
                            myFile.WriteLine(textBoxInputFile1.Text + " " + (comboBoxEA1.SelectedIndex+1));
                            myFile.WriteLine(textBoxInputFile2.Text + " " + (comboBoxEA2.SelectedIndex+1));
                            myFile.WriteLine(textBoxInputFile3.Text + " " + (comboBoxEA3.SelectedIndex+1));
                            myFile.WriteLine(textBoxInputFile4.Text + " " + (comboBoxEA4.SelectedIndex+1));
                            myFile.WriteLine(textBoxInputFile5.Text + " " + (comboBoxEA5.SelectedIndex+1));
                        }
                        else if (comboBoxNF.Text == "4")
                        {
                            myFile.WriteLine(textBoxInputFile1.Text + " " + (comboBoxEA1.SelectedIndex + 1));
                            myFile.WriteLine(textBoxInputFile2.Text + " " + (comboBoxEA2.SelectedIndex + 1));
                            myFile.WriteLine(textBoxInputFile3.Text + " " + (comboBoxEA3.SelectedIndex + 1));
                            myFile.WriteLine(textBoxInputFile4.Text + " " + (comboBoxEA4.SelectedIndex + 1));
                        }
                        else if (comboBoxNF.Text == "3")
                        {
                            myFile.WriteLine(textBoxInputFile1.Text + " " + (comboBoxEA1.SelectedIndex + 1));
                            myFile.WriteLine(textBoxInputFile2.Text + " " + (comboBoxEA2.SelectedIndex + 1));
                            myFile.WriteLine(textBoxInputFile3.Text + " " + (comboBoxEA3.SelectedIndex + 1));
                        }
                        else if (comboBoxNF.Text == "2")
                        {
                            myFile.WriteLine(textBoxInputFile1.Text + " " + (comboBoxEA1.SelectedIndex + 1));
                            myFile.WriteLine(textBoxInputFile2.Text + " " + (comboBoxEA2.SelectedIndex + 1));
                        }
                        else
                        {
                            myFile.WriteLine(textBoxInputFile1.Text + " " + (comboBoxEA1.SelectedIndex + 1));
                        }

                        // Three result names follow. For "C:\r\a.inf" they are "C:\r\a.inf",
                        // "C:\r\a.dat" and "C:\r\a.mod". String.Replace changes every ".inf" in
                        // the path, not only the extension.
                        myFile.WriteLine("$Inversion_results_file");       
                        myFile.WriteLine(textBoxOutputFile.Text);
                        myFile.WriteLine(textBoxOutputFile.Text.Replace(".inf", ".dat"));
                        myFile.WriteLine(textBoxOutputFile.Text.Replace(".inf", ".mod"));
                        myFile.WriteLine("$----------------------------------------");
						myFile.WriteLine("$Max_iterations");    
                        myFile.WriteLine(textBoxMaxNoIterations.Text);
						myFile.WriteLine("$Lagrangian");     
                        myFile.WriteLine(textBoxLagranianMultiplier.Text);
						myFile.WriteLine("$Inv_type(1=dx_smth,2=mod_smth,3=dx_smth+EW,4=mod_smth+EW,5=dif_inv1,6=dif_inv2)");
                        // Inversion type code 1 to 6, index + 1 of the six listed types.
                        myFile.WriteLine((comboBoxEditInvType.SelectedIndex+1));
						myFile.WriteLine("$MAX_N(Surface,Borehole)");      
                        // Written as "surface,borehole", for example "0,0" with the designer
                        // defaults.
                        myFile.WriteLine(textBoxSurf.Text + "," + textBoxBor.Text);
						myFile.WriteLine("$%Conv_rate,div_flag_ask(y=0,n=1),%data_error,%underdetemined,inhole_data(1=include,0=reject,0.xx=wt.ratio)");      
                        // A checked Divergence box writes 0 and an unchecked one writes 1,
                        // matching the y=0,n=1 order in the header line.
                        int divFlag = 0;
                        if (checkEditDiv.Checked != true) divFlag = 1;
                        myFile.WriteLine(textBoxConv.Text + "," + divFlag + "," + textBoxDataError.Text + "," + textBoxUnd.Text + "," + textBoxHole.Text);
                        myFile.WriteLine("$USE_REFERENCE_MODEL(No=0,Yes=1,Frwrd_model_only=2)");
                        // The raw index 0, 1 or 2 is written, matching the 0-based codes in the
                        // header. The path line follows every time and is empty when the path row
                        // is hidden.
                        myFile.WriteLine(comboBoxEditUseRefModel.SelectedIndex);
                        myFile.WriteLine(textBoxRM.Text);
                        myFile.WriteLine("$------------------------------------------");
						myFile.WriteLine("$FIND_OPTIMUM_ARRAY_ONLY(No=0,Yes=1)");
                        // 1 when Find Optimum Array is checked, else 0.
                        int findOA = 0;
                        if (checkEditFOA.Checked == true) findOA = 1;                            
                        myFile.WriteLine(findOA);
                        myFile.WriteLine("$END");
						myFile.Close();
						
					}
					catch (Exception ex)
					{
						// Any failure while writing the parameter file is shown in outputBox, the
						// button is reset, and the method returns before any results file is
						// touched or the thread starts.
						outputBox.Text = "Exception: " + ex.Message;
						outputBox.Visible = true;
						simpleButtonStart.Text = "Start 2D Inversion";
						return;
					}

                    // This empties or creates the results file before the solver starts. The
                    // line-count progress then begins at zero, and the first poll finds an
                    // existing file. A .dat left by an earlier run is removed, so that only this
                    // run's .dat counts as its result.
                    File.Delete(textBoxOutputFile.Text.Replace(".inf", ".dat"));
                    // The returned flag is ignored here; an empty output name was already rejected
                    // by the checks above.
                    validateOutput();
                    // Static field on frmMain, so the main form can find the results file of the
                    // last run.
                    frmMain.outFilename = textBoxOutputFile.Text;
                    // Disabled for the duration of the run; frmInput_FormClosed enables it again.
                    myMainForm.barButtonItemInfResults.Enabled = false;
                    // The solver runs on its own thread so that the UI stays responsive. Stopping
                    // works only through flagStop, which that thread polls. It is cleared here,
                    // before the thread starts, so that a Stop right after Start is not lost.
                    flagStop = false;
                    runProcess = new Thread(new ThreadStart(this.Run2dinv));
                    runProcess.Name = "DC_ERTINV";
                    runProcess.Start();

                    outputBox.Visible = true;
                    myMainForm.progressBar.Visible = true;
                    myMainForm.barStaticItemStatus.Caption = "DC_ERTINV process running...";

				}
			}
			else
			{
                // Stop only sets the flag. The worker sees it on its next 100 ms poll, kills the
                // solver and sets the button text back, so the button reads "Stop" until then.
                flagStop = true;
				myMainForm.progressBar.Visible = false;
                myMainForm.barStaticItemStatus.Caption = "DC_ERTINV process stopped.";
			}
		}

    
        /// <summary>
        /// Console output of the running solver. It is appended by procOutputHandler on the
        /// process's reader thread and read by the worker loop; both lock on it. Being static, it
        /// is shared by every frmInput, and Run2dinv replaces it at each start.
        /// </summary>
        private static StringBuilder procOutput=null;
        /// <summary>
        /// Skips null and empty lines and puts a newline before each kept line, so the text starts
        /// with a newline.
        /// </summary>
        private static void procOutputHandler(object sendingProcess, DataReceivedEventArgs outLine)
        {
            if (!String.IsNullOrEmpty(outLine.Data))
            {
                lock (procOutput) procOutput.Append(Environment.NewLine + outLine.Data);
            }
        }

        /// <summary>
        /// Runs on the worker thread from start to finish. It launches the solver through cmd with
        /// redirected output, polls every 100 ms to mirror output and progress, and then either
        /// tears everything down after a stop or, on a normal exit, shows the final output and
        /// calls imageResults on this same thread.
        /// </summary>
        public void Run2dinv()
        {
            string proc_architecture = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE").ToString();
            string architecture = "x86";
            // Only "AMD64" picks the x64 folder; any other value uses x86. A 32-bit process on
            // 64-bit Windows sees "x86" here and so runs the x86 build.
            if (proc_architecture == "AMD64") architecture = "x64";
            // The arguments are "/c", the quoted solver path under the startup folder's
            // architecture subfolder, and the parameter file name, so cmd runs the solver and
            // exits when it ends.
            string file = String.Format("/c \"{0}\\{1}\\DC_ERTINV\" DC_ERTINV.in", Application.StartupPath, architecture);
            System.Diagnostics.ProcessStartInfo startInfo =
               new System.Diagnostics.ProcessStartInfo("cmd", file);
            // Output redirection requires UseShellExecute to be false; CreateNoWindow keeps a
            // console window from appearing.
            startInfo.RedirectStandardOutput = true;
            procOutput = new StringBuilder("");
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
           
            proc = new Process();
            proc.StartInfo = startInfo;
            // The handler is attached before Start, and asynchronous line reading can only begin
            // once the process has started, hence this order.
            proc.OutputDataReceived += new DataReceivedEventHandler(procOutputHandler);
            
            proc.Start();
            proc.BeginOutputReadLine(); 
           
            
            frmMain mainform = GetFrmParent();

            procStop = false;

            // The progress maximum is n × (n + 10) for n maximum iterations; the default 7 gives 7
            // × 17 = 119. The loop sets Value only while the line count is below this, because a
            // ProgressBar Value above Maximum throws.
            int expectedLineCount = int.Parse(textBoxMaxNoIterations.Text) * (int.Parse(textBoxMaxNoIterations.Text) + 10);
            SetControlPropertyValue(mainform.progressBar, "Maximum", expectedLineCount);
            while (!proc.HasExited)
            {
                // Process.Kill on the cmd handle does not end the solver it started, so every
                // process with the solver's name is killed first, including ones not started by
                // this form. Then the cmd process is killed, waited for, closed and set to null
                // before leaving the loop.
                if (flagStop==true)
                {
                    Process[] allProcess = Process.GetProcesses();

                    foreach (Process pro in allProcess)
                    {
                        // A process that has just ended, or that this user may not touch, is skipped.
                        try
                        {
                            if (pro.ProcessName=="DC_ERTINV")
                                pro.Kill();
                        }
                        catch (InvalidOperationException) { }
                        catch (System.ComponentModel.Win32Exception) { }
                    }
                    proc.Kill();
                    proc.WaitForExit();
                    proc.Close();
                    proc = null;
                    break;
                }


                // Poll interval; it also bounds how long a Stop click waits to take effect.
                Thread.Sleep(100);

                // The whole buffer replaces the box text on each poll rather than appending to it.
                lock (procOutput) SetControlPropertyValue(outputBox, "Text", procOutput.ToString());

                // CountLinesInFile opens with FileShare.ReadWrite, so it can read while the solver
                // still writes the file.
                int numOfLines = CountLinesInFile(textBoxOutputFile.Text);
               

                if (numOfLines < expectedLineCount)
                    SetControlPropertyValue(mainform.progressBar, "Value", numOfLines);
            }

           
           
            // Once the main form's handle is gone, no UI is touched and only procStop is updated.
            if (mainform.IsHandleCreated)
            {
                // The stop branch reports failure, resets the button and hides the progress bar;
                // proc is already null here.
                if (flagStop == true)
                {
                    mainform.Invoke(new MethodInvoker(() => mainform.barStaticItemStatus.Caption = "DC_ERTINV process failed."));
                    SetControlPropertyValue(simpleButtonStart, "Text", "Start 2D Inversion");
                    SetControlPropertyValue(mainform.progressBar, "Visible", false);
                }
                else
                {
                    // Lines still queued by the asynchronous reader can arrive during this pause
                    // before the final copy of the output.
                    Thread.Sleep(1000);

                    lock (procOutput) SetControlPropertyValue(outputBox, "Text", procOutput.ToString());
                    proc.Close();
                    SetControlPropertyValue(mainform.progressBar, "Value", mainform.progressBar.Maximum);

                    // The status caption is set through mainform.Invoke instead of
                    // SetControlPropertyValue because that helper only accepts a Control.
                    mainform.Invoke(new MethodInvoker(() => mainform.barStaticItemStatus.Caption = "DC_ERTINV process executed successfully."));
                    SetControlPropertyValue(simpleButtonStart, "Text", "Start 2D Inversion");

                    // The .dat file was deleted before the run, so its presence is what separates
                    // a run that produced results from one that did not. imageResults then runs on
                    // this worker thread.
                    if (File.Exists(textBoxOutputFile.Text.Replace(".inf", ".dat")))
                        imageResults(textBoxOutputFile.Text.Replace(".inf", ".dat"));
                    else
                        mainform.Invoke(new MethodInvoker(() => mainform.barStaticItemStatus.Caption = "DC_ERTINV process failed."));

                }
            }
            // Set on every path that reaches the end, including after a stop.
            procStop = true;

            
        }


        /// <summary>
        /// Matches SetControlPropertyValue's signature so the method can pass itself to Invoke.
        /// </summary>
        delegate void SetControlValueCallback(Control oControl, string propName, object propValue);

        /// <summary>
        /// Sets a property chosen by name through reflection. Without a handle it does nothing. Off
        /// the UI thread it re-enters itself there through a blocking Invoke. On the UI thread it
        /// sets each public property whose name matches ignoring case, so "value" and "Value" both
        /// hit ProgressBar.Value. An unknown name changes nothing, and a value of the wrong type
        /// makes SetValue throw.
        /// </summary>
        private void SetControlPropertyValue(Control oControl, string propName, object propValue)
        {
            if (oControl.IsHandleCreated)
            {
                if (oControl.InvokeRequired)
                {
                    SetControlValueCallback d = new SetControlValueCallback(SetControlPropertyValue);
                    oControl.Invoke(d, new object[] { oControl, propName, propValue });
                }
                else
                {

                    Type t = oControl.GetType();
                    PropertyInfo[] props = t.GetProperties();
                    foreach (PropertyInfo p in props)
                    {
                        if (p.Name.ToUpper() == propName.ToUpper())
                        {

                            p.SetValue(oControl, propValue, null);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Ten-slot array recreated and zeroed on each Start click; shiftArrayLeft and sumArray
        /// assume at least ten slots.
        /// </summary>
        private static int[] procOutputLengths;

        /// <summary>
        /// Counts lines by reading until ReadLine returns null, so an empty file gives 0 and a
        /// final line without a newline still counts: "a\nb" and "a\nb\n" both give 2. A missing
        /// file makes the FileStream constructor throw FileNotFoundException.
        /// </summary>
        private static int CountLinesInFile(string f)
        {
            int count = 0;
            using (FileStream str = new FileStream(f,FileMode.Open,FileAccess.Read,FileShare.ReadWrite))
            {
                StreamReader sr = new StreamReader(str);
                while (sr.ReadLine() != null)
                    count++;

                return count;
            }
        }

        /// <summary>
        /// Moves slots 1 to 9 down by one and zeroes slot 9, so [1,2,…,10] becomes [2,…,10,0].
        /// </summary>
        private static void shiftArrayLeft(int[] arr)
        {
            for (int c = 0; c < (9); c++)
                arr[c] = arr[c + 1];
            arr[9] = 0;
        }
        /// <summary>
        /// Sums slots 0 to k − 1; for example k = 3 on [5,6,7,…] gives 18, and k = 0 gives 0. k
        /// must not exceed the array length.
        /// </summary>
        private static int sumArray(int[] arr, int k)
        {
            int sum = 0;
            for (int c = 0; c < k; c++)
                sum += arr[c];
            return sum;
        }



        /// <summary>
        /// Wired in the designer only to textBoxInputFile1. An empty box passes and Start reports
        /// it; a non-empty path that does not exist cancels and shows the error.
        /// </summary>
        private void textBoxInputFile_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            
            if (textBoxInputFile1.Text.Length > 0)
            {
                FileInfo myFile = new FileInfo(textBoxInputFile1.Text);
                if (!myFile.Exists)
                {
                    e.Cancel = true;
                    string error = "The specified file does not exist";
                    errorProvider.SetError(textBoxInputFile1, error);
                    
                }
                else
                {
                    e.Cancel = false;
                    string error = "";
                    errorProvider.SetError(textBoxInputFile1, error);

                }
            }
            
        }

		/// <summary>
		/// validateOutput returns false only for an empty box, so only an empty box cancels, and no
		/// error icon is set in that case.
		/// </summary>
		private void textBoxOutputFile_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{   
			if (!validateOutput())
				e.Cancel = true;
		}

		/// <summary>
		/// Returns false for an empty name and true otherwise, with a side effect. An existing file
		/// that can be opened exclusively is deleted and recreated empty. One held open elsewhere
		/// is left unchanged but still reported as true. A missing file is created empty. Errors
		/// such as a missing folder are not caught here and propagate to the caller.
		/// </summary>
		public bool validateOutput()
		{
			bool flag = false;
			if (textBoxOutputFile.Text.Length > 0)
			{
				FileInfo myFile = new FileInfo(textBoxOutputFile.Text);
				if (myFile.Exists)
				{
                   
                    // IsFileLocked opens and closes the file itself, so the delete that follows
                    // does not collide with that check's own handle.
                    if (IsFileLocked(myFile) == false)
                    {
                        myFile.Delete();
                        using (FileStream fs = myFile.Create()) { }
                    }
                        
					flag = true;
				}
				else
				{
					using (FileStream fs = myFile.Create()) { }
					flag = true;
				}
			}
			return flag;
		}

        /// <summary>
        /// Same existence rule as the first input box, applied to the reference model path; an
        /// empty box passes.
        /// </summary>
        private void textBoxLF_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
            if (textBoxRM.Text.Length > 0)
			{
                FileInfo myFile = new FileInfo(textBoxRM.Text);
				if (!myFile.Exists)
				{
					e.Cancel = true;
					string error = "The specified file does not exist";
                    errorProvider.SetError(textBoxRM, error);
				}
				else
				{
					e.Cancel = false;
					string error = "";
                    errorProvider.SetError(textBoxRM, error);
				}
			}
		}
 

        /// <summary>
        /// Parses the results file, maps its values to images and opens the graph. The first line's
        /// fourth field is the rms. Every later line holds x y z r and, on seven-field lines, three
        /// more columns. Fields are split on single spaces, so doubled spaces create empty fields
        /// that float.Parse rejects. Any exception ends the method with the message shown in a
        /// message box and in outputBox.
        /// </summary>
        public void imageResults(string outFile)
        {
            // The slice name is the file name without ".dat", after the last \ or /. For example
            // "C:\runs\line1.dat" gives "line1". It names the PNG files and tags the graph.
            string sliceName = outFile.Replace(".dat","");
            string[] temp = sliceName.Split('\\', '/');
            sliceName = temp[temp.Length - 1];
            
            using (FileStream str = new FileStream(outFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                try
                {
                    StreamReader sr = new StreamReader(str);
                    string line = sr.ReadLine();
                    string[] parts = line.Split(new char[] { ' ' });

                    // Index 3 is the fourth field: "a b c 2.5" gives rms 2.5. Parsing uses the
                    // current culture.
                    rms = float.Parse(parts[3]);

                    ArrayList X = new ArrayList();
                    ArrayList Y = new ArrayList();
                    ArrayList Z = new ArrayList();
                    ArrayList R = new ArrayList();
                    ArrayList DIFSLO = new ArrayList();
                    ArrayList RESSLO = new ArrayList();
                    ArrayList CVG = new ArrayList();

                    // parts is reused for every data line, so after the loop it holds the fields
                    // of the last line, or the header's fields if there are no data lines.
                    while ((line = sr.ReadLine()) != null)
                    {
                        parts = line.Split(new char[] { ' ' });

                        X.Add(float.Parse(parts[0]));
                        Y.Add(float.Parse(parts[1]));
                        Z.Add(float.Parse(parts[2]));
                        R.Add(float.Parse(parts[3]));
                        // The three extra columns are collected only from lines that have exactly
                        // seven fields.
                        if (parts.Length == 7)
                        {
                            DIFSLO.Add(float.Parse(parts[4]));
                            RESSLO.Add(float.Parse(parts[5]));
                            CVG.Add(float.Parse(parts[6]));
                        }

                    }

                    // ToArray with typeof(float) builds a typed float[], so the as casts succeed.
                    float[] array_x = X.ToArray(typeof(float)) as float[];
                    float[] array_y = Y.ToArray(typeof(float)) as float[];
                    float[] array_z = Z.ToArray(typeof(float)) as float[];
                    float[] array_r = R.ToArray(typeof(float)) as float[];
                    float[] array_resslo = RESSLO.ToArray(typeof(float)) as float[];
                    float[] array_cgz = CVG.ToArray(typeof(float)) as float[];

                    // Both statics are set here, before the ImgGenerator constructor reads
                    // layerPoints and GenerateBitmap writes into pointColors.
                    layerPoints = array_x.Length;
                    pointColors = new System.Windows.Media.Color[layerPoints,1];

                    bool isXNotEqual = false, isYNotEqual =false;

                    // The first non-zero difference between neighbouring x values becomes xSlice,
                    // and likewise for y; for x = 0, 2, 4 xSlice is 2. Later differences are
                    // ignored.
                    for (int i = 0; i < layerPoints; i++)
                    {
                        if (i > 0)
                        {
                            if (array_x[i] != array_x[i - 1] && !isXNotEqual)
                            {
                                xSlice = array_x[i] - array_x[i - 1];
                                isXNotEqual = true;
                            }
                            if (array_y[i] != array_y[i - 1] && !isYNotEqual)
                            {
                                ySlice = array_y[i] - array_y[i - 1];
                                isYNotEqual = true;
                            }
                        }

                        // Resistivity is replaced by its base-10 log in place, so 100 becomes 2.
                        // Zero gives negative infinity and negative values give NaN.
                        array_r[i] = (float)Math.Log10(array_r[i]);
                        // This test, like the later ones on parts.Length, uses the last line's
                        // field count, not the current row's.
                        if (parts.Length == 7)
                        {
                            array_resslo[i] = (float)Math.Log10(array_resslo[i]);
                        }
                    }

                    // imgWidth counts x changes up to and including the row where y first changes,
                    // and imgHeight is 1 plus the number of y changes. With x = 0,1,2,0,1,2 and y
                    // = 0,0,0,1,1,1, the x changes at steps 0, 1 and 2 give width 3 (the last
                    // together with the y change that breaks), and the single y change gives
                    // height 2. This assumes rows run through x first within each y.
                    int imgWidth=0, imgHeight=1;
                    for (int i = 0; i < layerPoints - 1; i++)
                    {
                        if (array_x[i + 1] != array_x[i]) imgWidth++;
                        if (array_y[i + 1] != array_y[i]) break;
                    }
                    for (int i = 0; i < layerPoints - 1; i++)
                    {
                        if (array_y[i + 1] != array_y[i]) imgHeight++;
                    }


                    // The colour range uses the log values.
                    float min1 = getMin(array_r);
                    float max1 = getMax(array_r);
                    float min2 = 0, max2 = 0, min3 = 0, max3 = 0;
                    if (parts.Length == 7)
                    {
                        min2 = getMin(array_resslo);
                        max2 = getMax(array_resslo);
                        min3 = getMin(array_cgz);
                        max3 = getMax(array_cgz);
                    }
                    // minZ and maxZ come from the raw third column and are passed to the graph
                    // truncated to int.
                    minZ = getMin(array_z);
                    maxZ = getMax(array_z);


                    // The first image uses log resistivity with the first colour table and is
                    // named after the slice, for example "line1.png". writeBitmap writes it twice:
                    // smoothed under that name and in blocks with an "orig_" prefix.
                    ImgGenerator img = new ImgGenerator(layerPoints, min1, max1, imgWidth, imgHeight, Application.StartupPath + "/images/", String.Format("{0}.png", sliceName));
                    img.GenerateBitmap(1, min1, max1,array_x,array_y,array_r,0);
                    img.writeBitmap();

                    // Seven-field data adds "<slice>_2.png" from the log of the sixth column with
                    // the first table, and "<slice>_Dif.png" from the seventh column with the
                    // second table.
                    if (parts.Length == 7)
                    {

                        img = new ImgGenerator(layerPoints, min2, max2, imgWidth, imgHeight, Application.StartupPath + "/images/", String.Format("{0}_2.png", sliceName));
                        img.GenerateBitmap(1, min2, max2, array_x, array_y, array_resslo, 0);
                        img.writeBitmap();

                        img = new ImgGenerator(layerPoints, min3, max3, imgWidth, imgHeight, Application.StartupPath + "/images/", String.Format("{0}_Dif.png", sliceName));
                        img.GenerateBitmap(2, min3, max3, array_x, array_y, array_cgz, 0);
                        img.writeBitmap();
                    }
     
                    // 1 or 3, the number of image sets, passed to frmGraph as its first argument.
                    // Without the extra columns min3 and max3 stay 0.
                    int iter = 1;
                    if (parts.Length == 7)
                    {
                        iter = 3;

                    }

                    createGraph(iter, (int)min3,(int)max3, (int)minZ, (int)maxZ, array_x, array_y, imgWidth, imgHeight, sliceName);
                }
                catch (Exception ex)
                {
                    Thread.Sleep(1000);
                    MessageBox.Show(String.Format("Exception: {0}\n{1}", ex.Message, ex.StackTrace));
                    SetControlPropertyValue(outputBox, "Text", String.Format("Exception: {0}\n{1}", ex.Message, ex.StackTrace));
                }
            }
        }

        /// <summary>
        /// Opens the graph as a child of this form's MDI parent. From the worker thread it re-calls
        /// itself through a blocking Invoke on this form, so the child window is created on the UI
        /// thread and the worker waits until it is shown.
        /// </summary>
        public void createGraph(int iter, int mindf, int maxdf, int min, int max, float[]inX, float[] inY, int xPoints, int yPoints, string tag)
        {
            if (this.MdiParent.InvokeRequired)
            {
                createGraphCallBack d = new createGraphCallBack(createGraph);
                this.Invoke(d, new object[] {iter, mindf, maxdf, min, max, inX, inY, xPoints, yPoints, tag});
            }
            else
            {
                frmGraph childForm = new frmGraph(iter, rms,mindf, maxdf, min, max, inX, inY, xPoints, yPoints, tag);
                childForm.MdiParent = this.MdiParent;
                childForm.Show();
            }
        }
                
        private delegate void createGraphCallBack(int iter, int mindf, int maxdf, int min,int max, float[] inX, float[] inY, int xPoints, int yPoints, string tag);
     

        


        /// <summary>
        /// Sets flagStop so an active worker kills the solver on its next poll. Array.TrueForAll is
        /// true when every MDI child is this form, and also when there are none; then the main
        /// panel is shown and the results button is enabled again.
        /// </summary>
        private void frmInput_FormClosed(object sender, FormClosedEventArgs e)
        {
            flagStop = true;

            frmMain mainform = GetFrmParent();
            mainform.barStaticItemStatus.Caption = "System ready.";
            
            if (Array.TrueForAll(mainform.MdiChildren, f => f == this))
            {
                mainform.MainPanel.Visible = true;
                mainform.barButtonItemInfResults.Enabled = true;
            }
            mainform.progressBar.Visible = false;
        }

        /// <summary>
        /// Setting the flag here as well makes the worker stop even if closing is cancelled later.
        /// A box that fails validation does not keep the window open.
        /// </summary>
        private void frmInput_FormClosing(object sender, FormClosingEventArgs e)
        {
            flagStop = true;
            e.Cancel = false;
        }
        /// <summary>
        /// Linear scan from the first element: [3,1,2] gives 1. An empty array throws
        /// IndexOutOfRangeException. Comparisons with NaN are false, so a NaN is returned only when
        /// it is the first element.
        /// </summary>
        public float getMin(float[] ar)
        {
            float min = ar[0];
            for (int j = 1; j < ar.Length; j++)
            {
                if (ar[j] < min)
                    min = ar[j];
            }
            return min;
        }

        /// <summary>
        /// Mirror of getMin: [3,1,2] gives 3, with the same empty-array and NaN behaviour.
        /// </summary>
        public float getMax(float[] ar)
        {
            float max = ar[0];
            for (int j = 1; j < ar.Length; j++)
            {
                if (ar[j] > max)
                    max = ar[j];
            }
            return max;
        }

        /// <summary>
        /// Tries an exclusive read-write open. Any IOException, a sharing violation among them,
        /// counts as locked. Other exceptions, such as UnauthorizedAccessException, propagate to
        /// the caller. The finally block closes the test handle when the open succeeds.
        /// </summary>
        public bool IsFileLocked(FileInfo file)
        {

            FileStream stream = null;



            try
            {

                stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);

            }

            catch (IOException)
            {


                return true;

            }

            finally
            {

                if (stream != null)

                    stream.Close();

            }



            return false;

        }

        /// <summary>
        /// Text length at the last scroll, reset to 0 in frmInput_Load.
        /// </summary>
        public int lastCaretPosition = 0;
        /// <summary>
        /// Keeps the newest output in view. lastCaretPosition holds the last caret position, so
        /// scrolling happens only when the text length changes.
        /// </summary>
        private void outputBox_TextChanged(object sender, EventArgs e)
        {
            ((RichTextBox)sender).SelectionStart = ((RichTextBox)sender).TextLength;
            if (((RichTextBox)sender).SelectionStart != lastCaretPosition)
            {
                lastCaretPosition = ((RichTextBox)sender).SelectionStart;
                ((RichTextBox)sender).ScrollToCaret();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxDT = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxNF = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEA5 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEA4 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEA3 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEA2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEA1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelER5 = new System.Windows.Forms.Label();
            this.simpleButtonIF5 = new DevExpress.XtraEditors.SimpleButton();
            this.textBoxInputFile5 = new System.Windows.Forms.TextBox();
            this.labelInputFile5 = new System.Windows.Forms.Label();
            this.textBoxLagranianMultiplier = new System.Windows.Forms.TextBox();
            this.labelLagranianMultiplier = new System.Windows.Forms.Label();
            this.labelER4 = new System.Windows.Forms.Label();
            this.simpleButtonIF4 = new DevExpress.XtraEditors.SimpleButton();
            this.textBoxInputFile4 = new System.Windows.Forms.TextBox();
            this.labelInputFile4 = new System.Windows.Forms.Label();
            this.labelMaxNoIterations = new System.Windows.Forms.Label();
            this.textBoxMaxNoIterations = new System.Windows.Forms.TextBox();
            this.labelER3 = new System.Windows.Forms.Label();
            this.simpleButtonIF3 = new DevExpress.XtraEditors.SimpleButton();
            this.textBoxInputFile3 = new System.Windows.Forms.TextBox();
            this.labelInputFile3 = new System.Windows.Forms.Label();
            this.labelER2 = new System.Windows.Forms.Label();
            this.simpleButtonIF2 = new DevExpress.XtraEditors.SimpleButton();
            this.textBoxInputFile2 = new System.Windows.Forms.TextBox();
            this.labelInputFile2 = new System.Windows.Forms.Label();
            this.labelER1 = new System.Windows.Forms.Label();
            this.simpleButtonOF = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonIF1 = new DevExpress.XtraEditors.SimpleButton();
            this.textBoxOutputFile = new System.Windows.Forms.TextBox();
            this.textBoxInputFile1 = new System.Windows.Forms.TextBox();
            this.labelOutputFile = new System.Windows.Forms.Label();
            this.labelInputFile1 = new System.Windows.Forms.Label();
            this.labelNoFiles = new System.Windows.Forms.Label();
            this.labelDataType = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkEditFOA = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditInvType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelInvType = new System.Windows.Forms.Label();
            this.labelHoleTip = new System.Windows.Forms.Label();
            this.textBoxHole = new System.Windows.Forms.TextBox();
            this.labelHole = new System.Windows.Forms.Label();
            this.textBoxUnd = new System.Windows.Forms.TextBox();
            this.labelUnd = new System.Windows.Forms.Label();
            this.comboBoxEditUseRefModel = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelUseRefModel = new System.Windows.Forms.Label();
            this.textBoxDataError = new System.Windows.Forms.TextBox();
            this.labelDataError = new System.Windows.Forms.Label();
            this.checkEditDiv = new DevExpress.XtraEditors.CheckEdit();
            this.textBoxConv = new System.Windows.Forms.TextBox();
            this.labelConv = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.labelBor = new System.Windows.Forms.Label();
            this.textBoxBor = new System.Windows.Forms.TextBox();
            this.textBoxSurf = new System.Windows.Forms.TextBox();
            this.labelSurf = new System.Windows.Forms.Label();
            this.simpleButtonRM = new DevExpress.XtraEditors.SimpleButton();
            this.textBoxRM = new System.Windows.Forms.TextBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.simpleButtonStart = new DevExpress.XtraEditors.SimpleButton();
            this.outputBox = new System.Windows.Forms.RichTextBox();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxNF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEA5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEA4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEA3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEA2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEA1.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFOA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditInvType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditUseRefModel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDiv.Properties)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxDT);
            this.groupBox1.Controls.Add(this.comboBoxNF);
            this.groupBox1.Controls.Add(this.comboBoxEA5);
            this.groupBox1.Controls.Add(this.comboBoxEA4);
            this.groupBox1.Controls.Add(this.comboBoxEA3);
            this.groupBox1.Controls.Add(this.comboBoxEA2);
            this.groupBox1.Controls.Add(this.comboBoxEA1);
            this.groupBox1.Controls.Add(this.labelER5);
            this.groupBox1.Controls.Add(this.simpleButtonIF5);
            this.groupBox1.Controls.Add(this.textBoxInputFile5);
            this.groupBox1.Controls.Add(this.labelInputFile5);
            this.groupBox1.Controls.Add(this.textBoxLagranianMultiplier);
            this.groupBox1.Controls.Add(this.labelLagranianMultiplier);
            this.groupBox1.Controls.Add(this.labelER4);
            this.groupBox1.Controls.Add(this.simpleButtonIF4);
            this.groupBox1.Controls.Add(this.textBoxInputFile4);
            this.groupBox1.Controls.Add(this.labelInputFile4);
            this.groupBox1.Controls.Add(this.labelMaxNoIterations);
            this.groupBox1.Controls.Add(this.textBoxMaxNoIterations);
            this.groupBox1.Controls.Add(this.labelER3);
            this.groupBox1.Controls.Add(this.simpleButtonIF3);
            this.groupBox1.Controls.Add(this.textBoxInputFile3);
            this.groupBox1.Controls.Add(this.labelInputFile3);
            this.groupBox1.Controls.Add(this.labelER2);
            this.groupBox1.Controls.Add(this.simpleButtonIF2);
            this.groupBox1.Controls.Add(this.textBoxInputFile2);
            this.groupBox1.Controls.Add(this.labelInputFile2);
            this.groupBox1.Controls.Add(this.labelER1);
            this.groupBox1.Controls.Add(this.simpleButtonOF);
            this.groupBox1.Controls.Add(this.simpleButtonIF1);
            this.groupBox1.Controls.Add(this.textBoxOutputFile);
            this.groupBox1.Controls.Add(this.textBoxInputFile1);
            this.groupBox1.Controls.Add(this.labelOutputFile);
            this.groupBox1.Controls.Add(this.labelInputFile1);
            this.groupBox1.Controls.Add(this.labelNoFiles);
            this.groupBox1.Controls.Add(this.labelDataType);
            this.groupBox1.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.groupBox1.Location = new System.Drawing.Point(13, 15);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(759, 203);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Data and Files";
            // 
            // comboBoxDT
            // 
            this.comboBoxDT.EditValue = "mormal_apres";
            this.comboBoxDT.Location = new System.Drawing.Point(82, 28);
            this.comboBoxDT.Name = "comboBoxDT";
            this.comboBoxDT.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxDT.Properties.Items.AddRange(new object[] {
            "mormal_apres",
            "normal_resist"});
            this.comboBoxDT.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxDT.Size = new System.Drawing.Size(96, 20);
            this.comboBoxDT.TabIndex = 1;
            // 
            // comboBoxNF
            // 
            this.comboBoxNF.EditValue = "1";
            this.comboBoxNF.Location = new System.Drawing.Point(137, 58);
            this.comboBoxNF.Name = "comboBoxNF";
            this.comboBoxNF.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxNF.Properties.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.comboBoxNF.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxNF.Size = new System.Drawing.Size(41, 20);
            this.comboBoxNF.TabIndex = 2;
            this.comboBoxNF.SelectedIndexChanged += new System.EventHandler(this.comboBoxNF_SelectedIndexChanged);
            // 
            // comboBoxEA5
            // 
            this.comboBoxEA5.EditValue = "4";
            this.comboBoxEA5.Location = new System.Drawing.Point(702, 139);
            this.comboBoxEA5.Name = "comboBoxEA5";
            this.comboBoxEA5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEA5.Properties.Items.AddRange(new object[] {
            "4",
            "3",
            "2"});
            this.comboBoxEA5.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEA5.Size = new System.Drawing.Size(48, 20);
            this.comboBoxEA5.TabIndex = 17;
            // 
            // comboBoxEA4
            // 
            this.comboBoxEA4.EditValue = "4";
            this.comboBoxEA4.Location = new System.Drawing.Point(702, 111);
            this.comboBoxEA4.Name = "comboBoxEA4";
            this.comboBoxEA4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEA4.Properties.Items.AddRange(new object[] {
            "4",
            "3",
            "2"});
            this.comboBoxEA4.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEA4.Size = new System.Drawing.Size(48, 20);
            this.comboBoxEA4.TabIndex = 14;
            // 
            // comboBoxEA3
            // 
            this.comboBoxEA3.EditValue = "4";
            this.comboBoxEA3.Location = new System.Drawing.Point(702, 83);
            this.comboBoxEA3.Name = "comboBoxEA3";
            this.comboBoxEA3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEA3.Properties.Items.AddRange(new object[] {
            "4",
            "3",
            "2"});
            this.comboBoxEA3.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEA3.Size = new System.Drawing.Size(48, 20);
            this.comboBoxEA3.TabIndex = 11;
            // 
            // comboBoxEA2
            // 
            this.comboBoxEA2.EditValue = "4";
            this.comboBoxEA2.Location = new System.Drawing.Point(702, 55);
            this.comboBoxEA2.Name = "comboBoxEA2";
            this.comboBoxEA2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEA2.Properties.Items.AddRange(new object[] {
            "4",
            "3",
            "2"});
            this.comboBoxEA2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEA2.Size = new System.Drawing.Size(48, 20);
            this.comboBoxEA2.TabIndex = 8;
            // 
            // comboBoxEA1
            // 
            this.comboBoxEA1.EditValue = "4";
            this.comboBoxEA1.Location = new System.Drawing.Point(702, 27);
            this.comboBoxEA1.Name = "comboBoxEA1";
            this.comboBoxEA1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEA1.Properties.Items.AddRange(new object[] {
            "4",
            "3",
            "2"});
            this.comboBoxEA1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEA1.Size = new System.Drawing.Size(48, 20);
            this.comboBoxEA1.TabIndex = 5;
            // 
            // labelER5
            // 
            this.labelER5.AutoSize = true;
            this.labelER5.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelER5.Location = new System.Drawing.Point(602, 141);
            this.labelER5.Name = "labelER5";
            this.labelER5.Size = new System.Drawing.Size(91, 16);
            this.labelER5.TabIndex = 30;
            this.labelER5.Text = "Electrode Array:";
            // 
            // simpleButtonIF5
            // 
            this.simpleButtonIF5.Location = new System.Drawing.Point(546, 134);
            this.simpleButtonIF5.Name = "simpleButtonIF5";
            this.simpleButtonIF5.Size = new System.Drawing.Size(50, 25);
            this.simpleButtonIF5.TabIndex = 16;
            this.simpleButtonIF5.Text = "Browse";
            this.simpleButtonIF5.Click += new System.EventHandler(this.simpleButtonIF5_Click);
            // 
            // textBoxInputFile5
            // 
            this.textBoxInputFile5.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxInputFile5.Location = new System.Drawing.Point(249, 138);
            this.textBoxInputFile5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxInputFile5.Name = "textBoxInputFile5";
            this.textBoxInputFile5.Size = new System.Drawing.Size(291, 20);
            this.textBoxInputFile5.TabIndex = 15;
            // 
            // labelInputFile5
            // 
            this.labelInputFile5.AutoSize = true;
            this.labelInputFile5.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelInputFile5.Location = new System.Drawing.Point(184, 141);
            this.labelInputFile5.Name = "labelInputFile5";
            this.labelInputFile5.Size = new System.Drawing.Size(59, 16);
            this.labelInputFile5.TabIndex = 27;
            this.labelInputFile5.Text = "Input File:";
            // 
            // textBoxLagranianMultiplier
            // 
            this.textBoxLagranianMultiplier.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxLagranianMultiplier.Location = new System.Drawing.Point(128, 125);
            this.textBoxLagranianMultiplier.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxLagranianMultiplier.Name = "textBoxLagranianMultiplier";
            this.textBoxLagranianMultiplier.Size = new System.Drawing.Size(50, 20);
            this.textBoxLagranianMultiplier.TabIndex = 19;
            this.textBoxLagranianMultiplier.Text = "0.05";
            this.textBoxLagranianMultiplier.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxLagranianMultiplier_Validating);
            this.textBoxLagranianMultiplier.Validated += new System.EventHandler(this.textBoxLagranianMultiplier_Validated);
            // 
            // labelLagranianMultiplier
            // 
            this.labelLagranianMultiplier.AutoSize = true;
            this.labelLagranianMultiplier.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelLagranianMultiplier.Location = new System.Drawing.Point(6, 128);
            this.labelLagranianMultiplier.Name = "labelLagranianMultiplier";
            this.labelLagranianMultiplier.Size = new System.Drawing.Size(111, 16);
            this.labelLagranianMultiplier.TabIndex = 5;
            this.labelLagranianMultiplier.Text = "Lagranian Multiplier:";
            // 
            // labelER4
            // 
            this.labelER4.AutoSize = true;
            this.labelER4.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelER4.Location = new System.Drawing.Point(602, 113);
            this.labelER4.Name = "labelER4";
            this.labelER4.Size = new System.Drawing.Size(91, 16);
            this.labelER4.TabIndex = 25;
            this.labelER4.Text = "Electrode Array:";
            // 
            // simpleButtonIF4
            // 
            this.simpleButtonIF4.Location = new System.Drawing.Point(546, 106);
            this.simpleButtonIF4.Name = "simpleButtonIF4";
            this.simpleButtonIF4.Size = new System.Drawing.Size(50, 25);
            this.simpleButtonIF4.TabIndex = 13;
            this.simpleButtonIF4.Text = "Browse";
            this.simpleButtonIF4.Click += new System.EventHandler(this.simpleButtonIF4_Click);
            // 
            // textBoxInputFile4
            // 
            this.textBoxInputFile4.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxInputFile4.Location = new System.Drawing.Point(249, 110);
            this.textBoxInputFile4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxInputFile4.Name = "textBoxInputFile4";
            this.textBoxInputFile4.Size = new System.Drawing.Size(291, 20);
            this.textBoxInputFile4.TabIndex = 12;
            // 
            // labelInputFile4
            // 
            this.labelInputFile4.AutoSize = true;
            this.labelInputFile4.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelInputFile4.Location = new System.Drawing.Point(184, 113);
            this.labelInputFile4.Name = "labelInputFile4";
            this.labelInputFile4.Size = new System.Drawing.Size(59, 16);
            this.labelInputFile4.TabIndex = 22;
            this.labelInputFile4.Text = "Input File:";
            // 
            // labelMaxNoIterations
            // 
            this.labelMaxNoIterations.AutoSize = true;
            this.labelMaxNoIterations.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelMaxNoIterations.Location = new System.Drawing.Point(6, 104);
            this.labelMaxNoIterations.Name = "labelMaxNoIterations";
            this.labelMaxNoIterations.Size = new System.Drawing.Size(108, 16);
            this.labelMaxNoIterations.TabIndex = 1;
            this.labelMaxNoIterations.Text = "Max # of Iterations:";
            // 
            // textBoxMaxNoIterations
            // 
            this.textBoxMaxNoIterations.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxMaxNoIterations.Location = new System.Drawing.Point(128, 102);
            this.textBoxMaxNoIterations.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxMaxNoIterations.Name = "textBoxMaxNoIterations";
            this.textBoxMaxNoIterations.Size = new System.Drawing.Size(50, 20);
            this.textBoxMaxNoIterations.TabIndex = 18;
            this.textBoxMaxNoIterations.Text = "7";
            this.textBoxMaxNoIterations.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            this.textBoxMaxNoIterations.Validated += new System.EventHandler(this.textBoxMaxNoIterations_Validated);
            // 
            // labelER3
            // 
            this.labelER3.AutoSize = true;
            this.labelER3.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelER3.Location = new System.Drawing.Point(602, 85);
            this.labelER3.Name = "labelER3";
            this.labelER3.Size = new System.Drawing.Size(91, 16);
            this.labelER3.TabIndex = 20;
            this.labelER3.Text = "Electrode Array:";
            // 
            // simpleButtonIF3
            // 
            this.simpleButtonIF3.Location = new System.Drawing.Point(546, 78);
            this.simpleButtonIF3.Name = "simpleButtonIF3";
            this.simpleButtonIF3.Size = new System.Drawing.Size(50, 25);
            this.simpleButtonIF3.TabIndex = 10;
            this.simpleButtonIF3.Text = "Browse";
            this.simpleButtonIF3.Click += new System.EventHandler(this.simpleButtonIF3_Click);
            // 
            // textBoxInputFile3
            // 
            this.textBoxInputFile3.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxInputFile3.Location = new System.Drawing.Point(249, 82);
            this.textBoxInputFile3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxInputFile3.Name = "textBoxInputFile3";
            this.textBoxInputFile3.Size = new System.Drawing.Size(291, 20);
            this.textBoxInputFile3.TabIndex = 9;
            // 
            // labelInputFile3
            // 
            this.labelInputFile3.AutoSize = true;
            this.labelInputFile3.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelInputFile3.Location = new System.Drawing.Point(184, 85);
            this.labelInputFile3.Name = "labelInputFile3";
            this.labelInputFile3.Size = new System.Drawing.Size(59, 16);
            this.labelInputFile3.TabIndex = 17;
            this.labelInputFile3.Text = "Input File:";
            // 
            // labelER2
            // 
            this.labelER2.AutoSize = true;
            this.labelER2.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelER2.Location = new System.Drawing.Point(602, 57);
            this.labelER2.Name = "labelER2";
            this.labelER2.Size = new System.Drawing.Size(91, 16);
            this.labelER2.TabIndex = 15;
            this.labelER2.Text = "Electrode Array:";
            // 
            // simpleButtonIF2
            // 
            this.simpleButtonIF2.Location = new System.Drawing.Point(546, 50);
            this.simpleButtonIF2.Name = "simpleButtonIF2";
            this.simpleButtonIF2.Size = new System.Drawing.Size(50, 25);
            this.simpleButtonIF2.TabIndex = 7;
            this.simpleButtonIF2.Text = "Browse";
            this.simpleButtonIF2.Click += new System.EventHandler(this.simpleButtonIF2_Click);
            // 
            // textBoxInputFile2
            // 
            this.textBoxInputFile2.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxInputFile2.Location = new System.Drawing.Point(249, 54);
            this.textBoxInputFile2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxInputFile2.Name = "textBoxInputFile2";
            this.textBoxInputFile2.Size = new System.Drawing.Size(291, 20);
            this.textBoxInputFile2.TabIndex = 6;
            // 
            // labelInputFile2
            // 
            this.labelInputFile2.AutoSize = true;
            this.labelInputFile2.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelInputFile2.Location = new System.Drawing.Point(184, 57);
            this.labelInputFile2.Name = "labelInputFile2";
            this.labelInputFile2.Size = new System.Drawing.Size(59, 16);
            this.labelInputFile2.TabIndex = 12;
            this.labelInputFile2.Text = "Input File:";
            // 
            // labelER1
            // 
            this.labelER1.AutoSize = true;
            this.labelER1.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelER1.Location = new System.Drawing.Point(602, 29);
            this.labelER1.Name = "labelER1";
            this.labelER1.Size = new System.Drawing.Size(91, 16);
            this.labelER1.TabIndex = 10;
            this.labelER1.Text = "Electrode Array:";
            // 
            // simpleButtonOF
            // 
            this.simpleButtonOF.Location = new System.Drawing.Point(546, 163);
            this.simpleButtonOF.Name = "simpleButtonOF";
            this.simpleButtonOF.Size = new System.Drawing.Size(50, 25);
            this.simpleButtonOF.TabIndex = 21;
            this.simpleButtonOF.Text = "Browse";
            this.simpleButtonOF.Click += new System.EventHandler(this.simpleButtonOF_Click);
            // 
            // simpleButtonIF1
            // 
            this.simpleButtonIF1.Location = new System.Drawing.Point(546, 22);
            this.simpleButtonIF1.Name = "simpleButtonIF1";
            this.simpleButtonIF1.Size = new System.Drawing.Size(50, 25);
            this.simpleButtonIF1.TabIndex = 4;
            this.simpleButtonIF1.Text = "Browse";
            this.simpleButtonIF1.Click += new System.EventHandler(this.simpleButtonIF1_Click);
            // 
            // textBoxOutputFile
            // 
            this.textBoxOutputFile.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxOutputFile.Location = new System.Drawing.Point(82, 166);
            this.textBoxOutputFile.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxOutputFile.Name = "textBoxOutputFile";
            this.textBoxOutputFile.Size = new System.Drawing.Size(458, 20);
            this.textBoxOutputFile.TabIndex = 20;
            this.textBoxOutputFile.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxOutputFile_Validating);
            this.textBoxOutputFile.Validated += new System.EventHandler(this.textBoxOutputFile_Validated);
            // 
            // textBoxInputFile1
            // 
            this.textBoxInputFile1.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxInputFile1.Location = new System.Drawing.Point(249, 26);
            this.textBoxInputFile1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxInputFile1.Name = "textBoxInputFile1";
            this.textBoxInputFile1.Size = new System.Drawing.Size(291, 20);
            this.textBoxInputFile1.TabIndex = 3;
            this.textBoxInputFile1.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxInputFile_Validating);
            this.textBoxInputFile1.Validated += new System.EventHandler(this.textBoxInputFile_Validated);
            // 
            // labelOutputFile
            // 
            this.labelOutputFile.AutoSize = true;
            this.labelOutputFile.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelOutputFile.Location = new System.Drawing.Point(9, 169);
            this.labelOutputFile.Name = "labelOutputFile";
            this.labelOutputFile.Size = new System.Drawing.Size(67, 16);
            this.labelOutputFile.TabIndex = 7;
            this.labelOutputFile.Text = "Results File:";
            // 
            // labelInputFile1
            // 
            this.labelInputFile1.AutoSize = true;
            this.labelInputFile1.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelInputFile1.Location = new System.Drawing.Point(184, 29);
            this.labelInputFile1.Name = "labelInputFile1";
            this.labelInputFile1.Size = new System.Drawing.Size(59, 16);
            this.labelInputFile1.TabIndex = 5;
            this.labelInputFile1.Text = "Input File:";
            // 
            // labelNoFiles
            // 
            this.labelNoFiles.AutoSize = true;
            this.labelNoFiles.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelNoFiles.Location = new System.Drawing.Point(6, 60);
            this.labelNoFiles.Name = "labelNoFiles";
            this.labelNoFiles.Size = new System.Drawing.Size(86, 16);
            this.labelNoFiles.TabIndex = 3;
            this.labelNoFiles.Text = "Number of files:";
            // 
            // labelDataType
            // 
            this.labelDataType.AutoSize = true;
            this.labelDataType.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelDataType.Location = new System.Drawing.Point(6, 30);
            this.labelDataType.Name = "labelDataType";
            this.labelDataType.Size = new System.Drawing.Size(63, 16);
            this.labelDataType.TabIndex = 1;
            this.labelDataType.Text = "Data Type:";
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog_FileOk);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkEditFOA);
            this.groupBox2.Controls.Add(this.comboBoxEditInvType);
            this.groupBox2.Controls.Add(this.labelInvType);
            this.groupBox2.Controls.Add(this.labelHoleTip);
            this.groupBox2.Controls.Add(this.textBoxHole);
            this.groupBox2.Controls.Add(this.labelHole);
            this.groupBox2.Controls.Add(this.textBoxUnd);
            this.groupBox2.Controls.Add(this.labelUnd);
            this.groupBox2.Controls.Add(this.comboBoxEditUseRefModel);
            this.groupBox2.Controls.Add(this.labelUseRefModel);
            this.groupBox2.Controls.Add(this.textBoxDataError);
            this.groupBox2.Controls.Add(this.labelDataError);
            this.groupBox2.Controls.Add(this.checkEditDiv);
            this.groupBox2.Controls.Add(this.textBoxConv);
            this.groupBox2.Controls.Add(this.labelConv);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.simpleButtonRM);
            this.groupBox2.Controls.Add(this.textBoxRM);
            this.groupBox2.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.groupBox2.Location = new System.Drawing.Point(12, 226);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Size = new System.Drawing.Size(760, 132);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Parameters";
            // 
            // checkEditFOA
            // 
            this.checkEditFOA.Location = new System.Drawing.Point(610, 34);
            this.checkEditFOA.Name = "checkEditFOA";
            this.checkEditFOA.Properties.Caption = "Find Optimum Array";
            this.checkEditFOA.Size = new System.Drawing.Size(125, 19);
            this.checkEditFOA.TabIndex = 30;
            // 
            // comboBoxEditInvType
            // 
            this.comboBoxEditInvType.EditValue = "Smoothness on Changes";
            this.comboBoxEditInvType.Location = new System.Drawing.Point(328, 34);
            this.comboBoxEditInvType.Name = "comboBoxEditInvType";
            this.comboBoxEditInvType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditInvType.Properties.Items.AddRange(new object[] {
            "Smoothness on Changes",
            "Smoothness on Model",
            "Smoothness on Changes + EW",
            "Smoothness on Model + EW",
            "Difference Inversion - Smoothness on Changes",
            "Difference Inversion - Smoothness on Model"});
            this.comboBoxEditInvType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditInvType.Size = new System.Drawing.Size(258, 20);
            this.comboBoxEditInvType.TabIndex = 26;
            // 
            // labelInvType
            // 
            this.labelInvType.AutoSize = true;
            this.labelInvType.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelInvType.Location = new System.Drawing.Point(236, 36);
            this.labelInvType.Name = "labelInvType";
            this.labelInvType.Size = new System.Drawing.Size(86, 16);
            this.labelInvType.TabIndex = 39;
            this.labelInvType.Text = "Inversion Type:";
            // 
            // labelHoleTip
            // 
            this.labelHoleTip.AutoSize = true;
            this.labelHoleTip.Font = new System.Drawing.Font("Trebuchet MS", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelHoleTip.Location = new System.Drawing.Point(590, 72);
            this.labelHoleTip.Name = "labelHoleTip";
            this.labelHoleTip.Size = new System.Drawing.Size(161, 15);
            this.labelHoleTip.TabIndex = 38;
            this.labelHoleTip.Text = "(include: 1, reject: 0, ratio: float)";
            // 
            // textBoxHole
            // 
            this.textBoxHole.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxHole.Location = new System.Drawing.Point(541, 70);
            this.textBoxHole.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxHole.Name = "textBoxHole";
            this.textBoxHole.Size = new System.Drawing.Size(46, 20);
            this.textBoxHole.TabIndex = 29;
            this.textBoxHole.Text = "0.2";
            // 
            // labelHole
            // 
            this.labelHole.AutoSize = true;
            this.labelHole.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelHole.Location = new System.Drawing.Point(490, 73);
            this.labelHole.Name = "labelHole";
            this.labelHole.Size = new System.Drawing.Size(45, 16);
            this.labelHole.TabIndex = 36;
            this.labelHole.Text = "In hole:";
            // 
            // textBoxUnd
            // 
            this.textBoxUnd.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxUnd.Location = new System.Drawing.Point(424, 71);
            this.textBoxUnd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxUnd.Name = "textBoxUnd";
            this.textBoxUnd.Size = new System.Drawing.Size(46, 20);
            this.textBoxUnd.TabIndex = 28;
            this.textBoxUnd.Text = "30";
            // 
            // labelUnd
            // 
            this.labelUnd.AutoSize = true;
            this.labelUnd.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelUnd.Location = new System.Drawing.Point(326, 74);
            this.labelUnd.Name = "labelUnd";
            this.labelUnd.Size = new System.Drawing.Size(92, 16);
            this.labelUnd.TabIndex = 34;
            this.labelUnd.Text = "% Undetermined:";
            // 
            // comboBoxEditUseRefModel
            // 
            this.comboBoxEditUseRefModel.EditValue = "No";
            this.comboBoxEditUseRefModel.Location = new System.Drawing.Point(295, 100);
            this.comboBoxEditUseRefModel.Name = "comboBoxEditUseRefModel";
            this.comboBoxEditUseRefModel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditUseRefModel.Properties.Items.AddRange(new object[] {
            "No",
            "Yes",
            "Forward Modeling"});
            this.comboBoxEditUseRefModel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditUseRefModel.Size = new System.Drawing.Size(107, 20);
            this.comboBoxEditUseRefModel.TabIndex = 31;
            this.comboBoxEditUseRefModel.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditUseRefModel_SelectedIndexChanged);
            // 
            // labelUseRefModel
            // 
            this.labelUseRefModel.AutoSize = true;
            this.labelUseRefModel.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelUseRefModel.Location = new System.Drawing.Point(175, 102);
            this.labelUseRefModel.Name = "labelUseRefModel";
            this.labelUseRefModel.Size = new System.Drawing.Size(114, 16);
            this.labelUseRefModel.TabIndex = 25;
            this.labelUseRefModel.Text = "Use reference model:";
            // 
            // textBoxDataError
            // 
            this.textBoxDataError.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxDataError.Location = new System.Drawing.Point(260, 72);
            this.textBoxDataError.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxDataError.Name = "textBoxDataError";
            this.textBoxDataError.Size = new System.Drawing.Size(46, 20);
            this.textBoxDataError.TabIndex = 27;
            this.textBoxDataError.Text = "5";
            // 
            // labelDataError
            // 
            this.labelDataError.AutoSize = true;
            this.labelDataError.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelDataError.Location = new System.Drawing.Point(178, 75);
            this.labelDataError.Name = "labelDataError";
            this.labelDataError.Size = new System.Drawing.Size(76, 16);
            this.labelDataError.TabIndex = 23;
            this.labelDataError.Text = "% Data Error:";
            // 
            // checkEditDiv
            // 
            this.checkEditDiv.EditValue = true;
            this.checkEditDiv.Location = new System.Drawing.Point(13, 101);
            this.checkEditDiv.Name = "checkEditDiv";
            this.checkEditDiv.Properties.Caption = "Divergence";
            this.checkEditDiv.Size = new System.Drawing.Size(142, 19);
            this.checkEditDiv.TabIndex = 25;
            // 
            // textBoxConv
            // 
            this.textBoxConv.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxConv.Location = new System.Drawing.Point(119, 73);
            this.textBoxConv.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxConv.Name = "textBoxConv";
            this.textBoxConv.Size = new System.Drawing.Size(36, 20);
            this.textBoxConv.TabIndex = 24;
            this.textBoxConv.Text = "0.2";
            // 
            // labelConv
            // 
            this.labelConv.AutoSize = true;
            this.labelConv.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelConv.Location = new System.Drawing.Point(10, 75);
            this.labelConv.Name = "labelConv";
            this.labelConv.Size = new System.Drawing.Size(104, 16);
            this.labelConv.TabIndex = 19;
            this.labelConv.Text = "Convergence Rate:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.labelBor);
            this.groupBox3.Controls.Add(this.textBoxBor);
            this.groupBox3.Controls.Add(this.textBoxSurf);
            this.groupBox3.Controls.Add(this.labelSurf);
            this.groupBox3.Location = new System.Drawing.Point(10, 20);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(212, 45);
            this.groupBox3.TabIndex = 18;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Max-N";
            // 
            // labelBor
            // 
            this.labelBor.AutoSize = true;
            this.labelBor.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelBor.Location = new System.Drawing.Point(108, 18);
            this.labelBor.Name = "labelBor";
            this.labelBor.Size = new System.Drawing.Size(55, 16);
            this.labelBor.TabIndex = 39;
            this.labelBor.Text = "Borehole:";
            // 
            // textBoxBor
            // 
            this.textBoxBor.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxBor.Location = new System.Drawing.Point(164, 15);
            this.textBoxBor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxBor.Name = "textBoxBor";
            this.textBoxBor.Size = new System.Drawing.Size(36, 20);
            this.textBoxBor.TabIndex = 23;
            this.textBoxBor.Text = "0";
            // 
            // textBoxSurf
            // 
            this.textBoxSurf.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxSurf.Location = new System.Drawing.Point(62, 15);
            this.textBoxSurf.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxSurf.Name = "textBoxSurf";
            this.textBoxSurf.Size = new System.Drawing.Size(36, 20);
            this.textBoxSurf.TabIndex = 22;
            this.textBoxSurf.Text = "0";
            // 
            // labelSurf
            // 
            this.labelSurf.AutoSize = true;
            this.labelSurf.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelSurf.Location = new System.Drawing.Point(6, 18);
            this.labelSurf.Name = "labelSurf";
            this.labelSurf.Size = new System.Drawing.Size(50, 16);
            this.labelSurf.TabIndex = 37;
            this.labelSurf.Text = "Surface:";
            // 
            // simpleButtonRM
            // 
            this.simpleButtonRM.Location = new System.Drawing.Point(703, 97);
            this.simpleButtonRM.Name = "simpleButtonRM";
            this.simpleButtonRM.Size = new System.Drawing.Size(50, 25);
            this.simpleButtonRM.TabIndex = 33;
            this.simpleButtonRM.Text = "Browse";
            this.simpleButtonRM.Visible = false;
            this.simpleButtonRM.Click += new System.EventHandler(this.simpleButtonLF_Click);
            // 
            // textBoxRM
            // 
            this.textBoxRM.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxRM.Location = new System.Drawing.Point(408, 100);
            this.textBoxRM.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxRM.Name = "textBoxRM";
            this.textBoxRM.Size = new System.Drawing.Size(289, 20);
            this.textBoxRM.TabIndex = 32;
            this.textBoxRM.Visible = false;
            this.textBoxRM.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxLF_Validating);
            this.textBoxRM.Validated += new System.EventHandler(this.textBoxLF_Validated);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // simpleButtonStart
            // 
            this.simpleButtonStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonStart.Location = new System.Drawing.Point(669, 516);
            this.simpleButtonStart.Name = "simpleButtonStart";
            this.simpleButtonStart.Size = new System.Drawing.Size(110, 40);
            this.simpleButtonStart.TabIndex = 34;
            this.simpleButtonStart.Text = "Start 2D Inversion";
            this.simpleButtonStart.Click += new System.EventHandler(this.simpleButtonStart_Click);
            // 
            // outputBox
            // 
            this.outputBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.outputBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.outputBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.outputBox.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.outputBox.Location = new System.Drawing.Point(12, 365);
            this.outputBox.Name = "outputBox";
            this.outputBox.ReadOnly = true;
            this.outputBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.outputBox.Size = new System.Drawing.Size(651, 185);
            this.outputBox.TabIndex = 0;
            this.outputBox.TabStop = false;
            this.outputBox.Text = "";
            this.outputBox.Visible = false;
            this.outputBox.TextChanged += new System.EventHandler(this.outputBox_TextChanged);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "INF Files (*.inf)|*.inf";
            this.saveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog_FileOk);
            // 
            // frmInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.outputBox);
            this.Controls.Add(this.simpleButtonStart);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmInput";
            this.Text = "Insert Data";
            this.TransparencyKey = System.Drawing.SystemColors.Window;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmInput_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInput_FormClosed);
            this.Load += new System.EventHandler(this.frmInput_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxNF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEA5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEA4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEA3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEA2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEA1.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFOA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditInvType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditUseRefModel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDiv.Properties)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion

        
        /// <summary>
        /// Turns one value per grid point into images. The constructor sets up two bitmaps and two
        /// 101-entry colour tables. GenerateBitmap maps each value to a table index, fills
        /// frmInput.pointColors, paints one pixel per point in imgMap and a 20 × 20 block per point
        /// in imgMap2. writeBitmap then labels both through ImageLabeled and saves them as PNG.
        /// </summary>
        public class ImgGenerator
        {
            /// <summary>
            /// One row per point: x, y and the colour index from 0 to 100.
            /// </summary>
            private float[,] controlPoints;
            /// <summary>
            /// imgMap has one pixel per grid cell; imgMap2 is 20 times larger in each direction
            /// with hard-edged cells.
            /// </summary>
            private Bitmap imgMap, imgMap2;
            public int numControlPoints;
            public float minValue, maxValue;
            public int width,height;
            public string path;
            public string fileName;
            /// <summary>
            /// Each entry is a six-digit hex string read as RRGGBB by hexToRGB; entries are indexed
            /// by the 0 to 100 colour index.
            /// </summary>
            private string[] colormap = new string[101];
            private string[] colormap2 = new string[101];

            /// <summary>
            /// Requires frmInput.layerPoints to be set already, since controlPoints is sized from
            /// it. width and height must be at least 1, or the Bitmap constructors throw.
            /// </summary>
            public ImgGenerator(int numControlPoints, float minValue, float maxValue, int width, int height,
                String path, String fileName)
            {
                this.numControlPoints = numControlPoints;
                controlPoints = new float[frmInput.layerPoints, 3];
                imgMap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                // For a 3 × 2 grid, imgMap is 3 × 2 and imgMap2 is 60 × 40.
                imgMap2 = new Bitmap(width * 20, height * 20, PixelFormat.Format32bppArgb);
                this.minValue = minValue;
                this.maxValue = maxValue;
                this.width = width;
                this.height = height;
                // GetFullPath keeps the trailing separator of "…/images/", which lets writeBitmap
                // append the file name directly.
                this.path = Path.GetFullPath(path);
                this.fileName = fileName;

                colormap = new string[101];
                colormap[0] = "9966FF";
                colormap[1] = "9160FF";
                colormap[2] = "895BFF";
                colormap[3] = "8256FF";
                colormap[4] = "7A51FF";
                colormap[5] = "724CFF";
                colormap[6] = "6B47FF";
                colormap[7] = "6342FF";
                colormap[8] = "5B3DFF";
                colormap[9] = "5438FF";
                colormap[10] = "4C33FF";
                colormap[11] = "442DFF";
                colormap[12] = "3D28FF";
                colormap[13] = "3523FF";
                colormap[14] = "2D1EFF";
                colormap[15] = "2619FF";
                colormap[16] = "1E14FF";
                colormap[17] = "160FFF";
                colormap[18] = "0F0AFF";
                colormap[19] = "0705FF";
                colormap[20] = "0000FF";
                colormap[21] = "000CF2";
                colormap[22] = "0019E5";
                colormap[23] = "0026D8";
                colormap[24] = "0033CC";
                colormap[25] = "003FBF";
                colormap[26] = "004CB2";
                colormap[27] = "0059A5";
                colormap[28] = "006699";
                colormap[29] = "00728C";
                colormap[30] = "007F7F";
                colormap[31] = "008C72";
                colormap[32] = "009966";
                colormap[33] = "00A559";
                colormap[34] = "00B24C";
                colormap[35] = "00BF3F";
                colormap[36] = "00CC32";
                colormap[37] = "00D826";
                colormap[38] = "00E519";
                colormap[39] = "00F20C";
                colormap[40] = "00FF00";
                colormap[41] = "0CFF00";
                colormap[42] = "19FF00";
                colormap[43] = "26FF00";
                colormap[44] = "33FF00";
                colormap[45] = "3FFF00";
                colormap[46] = "4CFF00";
                colormap[47] = "59FF00";
                colormap[48] = "66FF00";
                colormap[49] = "72FF00";
                colormap[50] = "7FFF00";
                colormap[51] = "8CFF00";
                colormap[52] = "99FF00";
                colormap[53] = "A5FF00";
                colormap[54] = "B2FF00";
                colormap[55] = "BFFF00";
                colormap[56] = "CCFF00";
                colormap[57] = "D8FF00";
                colormap[58] = "E5FF00";
                colormap[59] = "F2FF00";
                colormap[60] = "FFFF00";
                colormap[61] = "FFF700";
                colormap[62] = "FFEF00";
                colormap[63] = "FFE800";
                colormap[64] = "FFE000";
                colormap[65] = "FFD800";
                colormap[66] = "FFD100";
                colormap[67] = "FFC900";
                colormap[68] = "FFC100";
                colormap[69] = "FFBA00";
                colormap[70] = "FFB200";
                colormap[71] = "FFAA00";
                colormap[72] = "FFA300";
                colormap[73] = "FF9B00";
                colormap[74] = "FF9300";
                colormap[75] = "FF8C00";
                colormap[76] = "FF8400";
                colormap[77] = "FF7C00";
                colormap[78] = "FF7500";
                colormap[79] = "FF6D00";
                colormap[80] = "FF6600";
                colormap[81] = "FF6000";
                colormap[82] = "FF5B00";
                colormap[83] = "FF5600";
                colormap[84] = "FF5100";
                colormap[85] = "FF4C00";
                colormap[86] = "FF4700";
                colormap[87] = "FF4200";
                colormap[88] = "FF3D00";
                colormap[89] = "FF3800";
                colormap[90] = "FF3300";
                colormap[91] = "FF2D00";
                colormap[92] = "FF2800";
                colormap[93] = "FF2300";
                colormap[94] = "FF1E00";
                colormap[95] = "FF1900";
                colormap[96] = "FF1400";
                colormap[97] = "FF0F00";
                colormap[98] = "FF0A00";
                colormap[99] = "FF0500";
                colormap[100] = "FF0000";

                colormap2 = new string[101];
                colormap2[0] = "0000ff";
                colormap2[1] = "0a0aff";
                colormap2[2] = "1414ff";
                colormap2[3] = "1f1fff";
                colormap2[4] = "2929ff";
                colormap2[5] = "3333ff";
                colormap2[6] = "3d3dff";
                colormap2[7] = "4848ff";
                colormap2[8] = "5252ff";
                colormap2[9] = "5c5cff";
                colormap2[10] = "6666ff";
                colormap2[11] = "7171ff";
                colormap2[12] = "7b7bff";
                colormap2[13] = "8585ff";
                colormap2[14] = "8f8fff";
                colormap2[15] = "9999ff";
                colormap2[16] = "a4a4ff";
                colormap2[17] = "aeaeff";
                colormap2[18] = "b8b8ff";
                colormap2[19] = "c2c2ff";
                colormap2[20] = "cdcdff";
                colormap2[21] = "d7d7ff";
                colormap2[22] = "e1e1ff";
                colormap2[23] = "ebebff";
                colormap2[24] = "f6f6ff";
                colormap2[25] = "ffffff";
                colormap2[26] = "ffffff";
                colormap2[27] = "ffffff";
                colormap2[28] = "ffffff";
                colormap2[29] = "ffffff";
                colormap2[30] = "ffffff";
                colormap2[31] = "ffffff";
                colormap2[32] = "ffffff";
                colormap2[33] = "ffffff";
                colormap2[34] = "ffffff";
                colormap2[35] = "ffffff";
                colormap2[36] = "ffffff";
                colormap2[37] = "ffffff";
                colormap2[38] = "ffffff";
                colormap2[39] = "ffffff";
                colormap2[40] = "ffffff";
                colormap2[41] = "ffffff";
                colormap2[42] = "ffffff";
                colormap2[43] = "ffffff";
                colormap2[44] = "ffffff";
                colormap2[45] = "ffffff";
                colormap2[46] = "ffffff";
                colormap2[47] = "ffffff";
                colormap2[48] = "ffffff";
                colormap2[49] = "ffffff";
                colormap2[50] = "ffffff";
                colormap2[51] = "ffffff";
                colormap2[52] = "ffffff";
                colormap2[53] = "ffffff";
                colormap2[54] = "ffffff";
                colormap2[55] = "ffffff";
                colormap2[56] = "ffffff";
                colormap2[57] = "ffffff";
                colormap2[58] = "ffffff";
                colormap2[59] = "ffffff";
                colormap2[60] = "ffffff";
                colormap2[61] = "ffffff";
                colormap2[62] = "ffffff";
                colormap2[63] = "ffffff";
                colormap2[64] = "ffffff";
                colormap2[65] = "ffffff";
                colormap2[66] = "ffffff";
                colormap2[67] = "ffffff";
                colormap2[68] = "ffffff";
                colormap2[69] = "ffffff";
                colormap2[70] = "ffffff";
                colormap2[71] = "ffffff";
                colormap2[72] = "ffffff";
                colormap2[73] = "ffffff";
                colormap2[74] = "ffffff";
                colormap2[75] = "ffffff";
                colormap2[76] = "fff5f6";
                colormap2[77] = "ffebeb";
                colormap2[78] = "ffe0e1";
                colormap2[79] = "ffd6d7";
                colormap2[80] = "ffcccd";
                colormap2[81] = "ffc2c2";
                colormap2[82] = "ffb8b8";
                colormap2[83] = "ffadae";
                colormap2[84] = "ffa3a4";
                colormap2[85] = "ff9999";
                colormap2[86] = "ff8f8f";
                colormap2[87] = "ff8585";
                colormap2[88] = "ff7a7b";
                colormap2[89] = "ff7071";
                colormap2[90] = "ff6666";
                colormap2[91] = "ff5c5c";
                colormap2[92] = "ff5252";
                colormap2[93] = "ff4748";
                colormap2[94] = "ff3d3d";
                colormap2[95] = "ff3333";
                colormap2[96] = "ff2929";
                colormap2[97] = "ff1f1f";
                colormap2[98] = "ff1414";
                colormap2[99] = "ff0a0a";
                colormap2[100] = "ff0000";
            }

            /// <summary>
            /// clmp 2 selects colormap2 and any other value selects colormap; layer picks the
            /// pointColors column, and only 0 exists. The steps run in order: colour indices and
            /// pointColors, then imgMap, then imgMap2, and finally the colours are handed to
            /// frmMain.
            /// </summary>
            public void GenerateBitmap(int clmp, float min, float max, float[] inputX, float[] inputY, float[] inputZ, int layer)
            {
                for (int i = 0; i < numControlPoints; i++)
                {
                    controlPoints[i, 0] = inputX[i];
                    controlPoints[i, 1] = inputY[i];
                    // Each value is scaled to a colour index from 0 to 100. It is first mapped to
                    // 0..255, then rescaled by 100/255. For example min 1, max 3 and value 2 give
                    // 127.5, then 50. The absolute value keeps points slightly below min from
                    // going negative. When every value is the same, min equals max and each point
                    // takes index 0.
                    controlPoints[i, 2] = max > min ? (Math.Abs(inputZ[i] - min) * 255.0f) / (max - min) : 0;
                    controlPoints[i, 2] = controlPoints[i, 2] * 100f / 255f;

                    // The System.Drawing colour is converted to a WPF colour because pointColors
                    // holds System.Windows.Media.Color values.
                    Color color;

                    if(clmp==2)
                        color = hexToRGB(colormap2[(int)controlPoints[i, 2]]);
                    else
                        color = hexToRGB(colormap[(int)controlPoints[i, 2]]);

                    frmInput.pointColors[i, layer] = System.Windows.Media.Color.FromArgb(
                            color.A, color.R, color.G, color.B);
                }

                // k walks the points in row-major order, one per pixel, so a 3 × 2 grid uses
                // points 0 to 5. width × height must not exceed numControlPoints.
                for (int k = 0, l = 0; l < height; l++)
                {
                    for (int p = 0; p < width; p++)
                    {
                        if(clmp==2)
                            imgMap.SetPixel(p, l, hexToRGB(colormap2[(int)controlPoints[k, 2]]));
                        else
                            imgMap.SetPixel(p, l, hexToRGB(colormap[(int)controlPoints[k, 2]]));
                        k++;
                    }
                }

                // i and j mark the bottom-right pixel of the current 20 × 20 block (19, 39, 59…).
                // When the scan reaches it, the block is painted and i moves 20 right; at the row
                // end i goes back to 19 and j moves 20 down. With width 3, blocks end at x = 19,
                // 39 and 59, and then at y = 39. Points are therefore taken in the same row-major
                // order as imgMap.
                for (int i = 19, j = 19, k = 0, l = 0; l < height*20; l++)
                {
                    for (int p = 0; p < width*20; p++)
                    {
                        if (p == i && l == j)
                        {
                            if (i == width * 20 - 1)
                            {
                                i = 19;
                                if (j == height * 20 - 1)
                                    j = 19;
                                else
                                    j = j + 20;
                            }
                            else
                                i = i + 20;

                            // The block is painted leftwards and upwards from the corner: n steps
                            // back in x and m steps back in y.
                            for (int n = 0; n < 20; n++)
                            {
                                for (int m = 0; m < 20; m++)
                                {
                                    if (clmp == 2)
                                        imgMap2.SetPixel(p - n, l - m, hexToRGB(colormap2[(int)controlPoints[k, 2]]));
                                    else
                                        imgMap2.SetPixel(p - n, l - m, hexToRGB(colormap[(int)controlPoints[k, 2]]));
                                }
                            }
                            k++;
                        }
                    }
                }

                // frmMain receives the same array reference.
                frmMain.pointColors = frmInput.pointColors;

            }

            /// <summary>
            /// Maps a wavelength between 350 and 780 to a colour with straight-line segments. For
            /// example 500 falls in the 490 to 509 segment: red 0, green 1, blue (510 − 500) / 20 =
            /// 0.5. Factor is 1 inside 420 to 700 and ramps from 0.3 to 1 at either end, so 500
            /// gives (0, 255, 128). Values outside 350 to 780 give black.
            /// </summary>
            public Color getColorFromValue(int Wavelength, float maxValue)
            {
                double Red, Blue, Green, Factor;
                double Gamma = 1.00, IntensityMax = 255.0;

                if ((Wavelength >= 350) & (Wavelength <= 439))
                {
                    Red = -(Wavelength - 440.0D) / (440.0D - 350.0D);
                    Green = 0.0D;
                    Blue = 1.0D;
                }
                else if ((Wavelength >= 440) & (Wavelength <= 489))
                {
                    Red = 0.0D;
                    Green = (Wavelength - 440.0D) / (490.0D - 440.0D);
                    Blue = 1.0D;
                }
                else if ((Wavelength >= 490) & (Wavelength <= 509))
                {
                    Red = 0.0D;
                    Green = 1.0D;
                    Blue = -(Wavelength - 510.0D) / (510.0D - 490.0D);
                }
                else if ((Wavelength >= 510) & (Wavelength <= 579))
                {
                    Red = (Wavelength - 510.0D) / (580.0D - 510.0D);
                    Green = 1.0D;
                    Blue = 0.0D;
                }
                else if ((Wavelength >= 580) & (Wavelength <= 644))
                {
                    Red = 1.0D;
                    Green = -(Wavelength - 645.0D) / (645.0D - 580.0D);
                    Blue = 0.0D;
                }
                else if ((Wavelength >= 645) & (Wavelength <= 780))
                {
                    Red = 1.0D;
                    Green = 0.0D;
                    Blue = 0.0D;
                }
                else
                {
                    Red = 0.0D;
                    Green = 0.0D;
                    Blue = 0.0D;
                };

                // At 350 the factor is 0.3, rising to 1 at 420. It falls from 1 at 700 to 0.3 at
                // 780.
                if ((Wavelength >= 350) & (Wavelength <= 419))
                    Factor = 0.3D + (0.7D * (Wavelength - 350.0D) / (420.0D - 350.0D));
                else if ((Wavelength >= 420) & (Wavelength <= 700))
                    Factor = 1.0D;
                else if ((Wavelength >= 701) & (Wavelength <= 780))
                    Factor = 0.3D + (0.7D * (780.0D - Wavelength) / (780.0D - 700.0D));
                else
                    Factor = 0.0D;

                int pR = factorAdjust(Red, Factor, IntensityMax, Gamma);
                int pG = factorAdjust(Green, Factor, IntensityMax, Gamma);
                int pB = factorAdjust(Blue, Factor, IntensityMax, Gamma);

                return Color.FromArgb(pR, pG, pB);

            }

            /// <summary>
            /// Parses two hex characters at a fixed offset: for "1A2B3C", hexToR gives 26, hexToG
            /// 43 and hexToB 60. The string needs at least six characters.
            /// </summary>
            public int hexToR(String h)
            {
                return Int32.Parse((h.Substring(0, 2)), System.Globalization.NumberStyles.HexNumber);
            }//hexToR
            public int hexToG(String h)
            {
                return Int32.Parse((h.Substring(2, 2)), System.Globalization.NumberStyles.HexNumber);
            }//hexToG
            public int hexToB(String h)
            {
                return Int32.Parse((h.Substring(4, 2)), System.Globalization.NumberStyles.HexNumber);
            }//hexToB

            /// <summary>
            /// Color.FromArgb with three components produces a fully opaque colour.
            /// </summary>
            public Color hexToRGB(String hex)
            {
                int r, g, b;
                r = hexToR(hex);
                g = hexToG(hex);
                b = hexToB(hex);
                return Color.FromArgb(r, g, b);
            }//hexToRGB

            /// <summary>
            /// Returns 0 for a zero channel; otherwise it returns IntensityMax × (Color × Factor)
            /// raised to Gamma, rounded. With gamma 1, 0.5 × 1 × 255 = 127.5 rounds to 128, because
            /// Math.Round rounds halves to even.
            /// </summary>
            int factorAdjust(double Color, double Factor, double IntensityMax, double Gamma)
            {
                if (Color == 0.0)
                    return 0;
                else
                    return (int)Math.Round(IntensityMax * Math.Pow(Color * Factor, Gamma));
            }

            /// <summary>
            /// Writes two labelled PNGs to the same folder. The first is imgMap scaled up 20 times
            /// with bilinear smoothing, saved under fileName. The second is the block image
            /// imgMap2, saved with an "orig_" prefix. Both are the same size, so one ImageLabeled
            /// is reused after re-initialising it.
            /// </summary>
            public void writeBitmap()
            {
                // The enlarged copy is owned here and disposed once the labelled graph has been
                // built from it.
                Bitmap src = (Bitmap)EnlargeImage(imgMap, 20);

                // The scaled image is width × 20 by height × 20, matching imgMap2, and the x and y
                // steps from the last results file are passed with it.
                ImageLabeled im = new ImageLabeled(frmInput.xSlice, frmInput.ySlice, width * 20, height * 20);
                im.InitializeGraph();
                im.CreateGraph(src);
                src.Dispose();
                Bitmap b = im.GetGraph();
                b.Save(Path.GetFullPath(path) + fileName, ImageFormat.Png);
                b.Dispose();

                // InitializeGraph is called again before drawing the second image on the same
                // ImageLabeled.
                im.InitializeGraph();
                im.CreateGraph(imgMap2);
                Bitmap b2 = im.GetGraph();
                b2.Save(Path.GetFullPath(path)+"orig_"+fileName, ImageFormat.Png);
                b2.Dispose();
            }

            /// <summary>
            /// Needs unsafe code enabled. For each byte of each inner pixel it takes the largest
            /// absolute difference across four directions (two diagonals, vertical, horizontal),
            /// read from an unchanged clone. The original byte is raised to that value when it is
            /// above nThreshold and larger than the byte. The one-pixel border is skipped, and the
            /// modified input bitmap is returned.
            /// </summary>
            public unsafe Bitmap EdgeEnhance(Bitmap b, byte nThreshold)
            {
                Bitmap b2 = (Bitmap)b.Clone();
                BitmapData bmData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                BitmapData bmData2 = b2.LockBits(new Rectangle(0, 0, b.Width, b.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

                int stride = bmData.Stride;
                IntPtr Scan0 = bmData.Scan0;
                IntPtr Scan02 = bmData2.Scan0;

                byte* p = (byte*)(void*)Scan0;
                byte* p2 = (byte*)(void*)Scan02;

                // nOffset is the padding at the end of each locked row; it is skipped together
                // with the last pixel when the pointers move to the next row.
                int nOffset = stride - b.Width * 3;
                int nWidth = b.Width * 3;
                int nPixel = 0, nPixel2 = 0;
                p += stride;
                p2 += stride;

                // Both pointers start one row down and skip the first pixel of each row, so only
                // inner pixels are read and written.
                for (int y = 1; y < b.Height - 1; ++y)
                {
                    p += 3;
                    p2 += 3;
                    for (int x = 3; x < nWidth - 3; ++x)
                    {
                        nPixel2 = Math.Abs(*((p2 - stride) + 3) - *((p2 + stride) - 3));
                        nPixel = Math.Abs(*((p2 + stride) + 3) - *((p2 - stride) - 3));
                        if (nPixel > nPixel2)
                            nPixel2 = nPixel;
                        nPixel = Math.Abs(*(p2 - stride) - *(p2 + stride));
                        if (nPixel > nPixel2)
                            nPixel2 = nPixel;
                        nPixel = Math.Abs(*(p2 + 3) - *(p2 - 3));
                        if (nPixel > nPixel2)
                            nPixel2 = nPixel;

                        if (nPixel2 > nThreshold && nPixel2 > *p)
                            *p = (byte)Math.Max(*p, nPixel2);
                        p++;
                        p2++;
                    }
                    p += nOffset + 3;
                    p2 += nOffset + 3;
                }

                b.UnlockBits(bmData);
                b2.UnlockBits(bmData2);
                return b;

            }

            /// <summary>
            /// Returns the one-pixel-per-cell image, or a new blank bitmap of the same size if it
            /// is null.
            /// </summary>
            public Bitmap getBitmap()
            {
                if (imgMap != null)
                    return imgMap;
                else
                    return new Bitmap(width, height, PixelFormat.Format32bppRgb);
            }

            /// <summary>
            /// Draws the image into a new bitmap scale times larger in each direction, so a 3 × 2
            /// image at scale 20 becomes 60 × 40. The caller owns the result and must dispose it.
            /// </summary>
            public Image EnlargeImage(Image original, int scale)
            {
                Bitmap previewImage = new Bitmap(original.Width * scale, original.Height * scale);

                using (Graphics gr = Graphics.FromImage(previewImage))
                {
                    gr.SmoothingMode = SmoothingMode.AntiAlias;
                    // Bilinear interpolation blends neighbouring cells, which gives the smoothed
                    // look of the main PNG compared with the blocky "orig_" one.
                    gr.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    gr.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    gr.DrawImage(original, new Rectangle(Point.Empty, previewImage.Size)); // draw picture
                }

                return previewImage;
            }

            /// <summary>
            /// Applies a 3 × 3 kernel with Matrix[a, b] weighting the pixel at (x + a, y + b). The
            /// weighted sum is divided by Factor, Offset is added, and each channel is clamped to 0
            /// to 255 before being written at the centre pixel of a copy. Reading from the source
            /// and writing to the copy keeps new values out of later sums, and the outer border
            /// keeps its original pixels.
            /// </summary>
            public Bitmap Convolution3x3(Bitmap b, ConvolutionMatrix m)
            {
                Bitmap b2 = (Bitmap)b.Clone();

                Color[,] p = new Color[3, 3];
                

                int R, G, B, A;

                // x and y are the top-left corner of the window, so they stop two pixels short of
                // each edge.
                for (int y = 0; y < b.Height - 2; ++y)
                {
                    for (int x = 0; x < b.Width - 2; ++x)
                    {
                        p[0, 0] = b.GetPixel(x, y);
                        p[0, 1] = b.GetPixel(x, y + 1);
                        p[0, 2] = b.GetPixel(x, y + 2);
                        p[1, 0] = b.GetPixel(x + 1, y);
                        p[1, 1] = b.GetPixel(x + 1, y + 1);
                        p[1, 2] = b.GetPixel(x + 1, y + 2);
                        p[2, 0] = b.GetPixel(x + 2, y);
                        p[2, 1] = b.GetPixel(x + 2, y + 1);
                        p[2, 2] = b.GetPixel(x + 2, y + 2);

                        // Alpha is copied from the centre pixel instead of being convolved.
                        A = p[1, 1].A;

                        R = (int)
                            ((p[0, 0].R * m.Matrix[0, 0] + p[1, 0].R * m.Matrix[1, 0] + p[2, 0].R * m.Matrix[2, 0] +
                             p[0, 1].R * m.Matrix[0, 1] + p[1, 1].R * m.Matrix[1, 1] + p[2, 1].R * m.Matrix[2, 1] +
                             p[0, 2].R * m.Matrix[0, 2] + p[1, 2].R * m.Matrix[1, 2] + p[2, 2].R * m.Matrix[2, 2]) / m.Factor +
                             m.Offset
                             );
                        if (R < 0)
                        {
                            R = 0;
                        }
                        else if (R > 255)
                        {
                            R = 255;
                        }

                        G = (int)
                            ((p[0, 0].G * m.Matrix[0, 0] + p[1, 0].G * m.Matrix[1, 0] + p[2, 0].G * m.Matrix[2, 0] +
                             p[0, 1].G * m.Matrix[0, 1] + p[1, 1].G * m.Matrix[1, 1] + p[2, 1].G * m.Matrix[2, 1] +
                             p[0, 2].G * m.Matrix[0, 2] + p[1, 2].G * m.Matrix[1, 2] + p[2, 2].G * m.Matrix[2, 2]) / m.Factor +
                             m.Offset
                             );
                        if (G < 0)
                        {
                            G = 0;
                        }
                        else if (G > 255)
                        {
                            G = 255;
                        }

                        B = (int)
                            ((p[0, 0].B * m.Matrix[0, 0] + p[1, 0].B * m.Matrix[1, 0] + p[2, 0].B * m.Matrix[2, 0] +
                             p[0, 1].B * m.Matrix[0, 1] + p[1, 1].B * m.Matrix[1, 1] + p[2, 1].B * m.Matrix[2, 1] +
                             p[0, 2].B * m.Matrix[0, 2] + p[1, 2].B * m.Matrix[1, 2] + p[2, 2].B * m.Matrix[2, 2]) / m.Factor +
                             m.Offset
                             );
                        if (B < 0)
                        {
                            B = 0;
                        }
                        else if (B > 255)
                        {
                            B = 255;
                        }


                        b2.SetPixel(x + 1, y + 1, Color.FromArgb(A, R, G, B));
                    }

                }

                return b2;
            }

            /// <summary>
            /// The corners are 0, the four edge neighbours −2 and the centre weight, so the kernel
            /// sums to weight − 8, which is also the Factor. A flat area therefore keeps its value
            /// plus the Offset of 1: with weight 11 and every channel 100, (1100 − 800) / 3 = 100,
            /// then 101.
            /// </summary>
            public Bitmap ApplySharpen(double weight, Bitmap img)
            {
                ConvolutionMatrix m = new ConvolutionMatrix(3);
                m.SetAll(1);
                m.Matrix[0, 0] = 0;
                m.Matrix[1, 0] = -2;
                m.Matrix[2, 0] = 0;
                m.Matrix[0, 1] = -2;
                m.Matrix[1, 1] = weight;
                m.Matrix[2, 1] = -2;
                m.Matrix[0, 2] = 0;
                m.Matrix[1, 2] = -2;
                m.Matrix[2, 2] = 0;
                // A weight of 8 makes Factor 0, and the division in Convolution3x3 then leaves the
                // double result non-finite.
                m.Factor = weight - 8;

                img = Convolution3x3(img, m);
                return img;
            }
        }

        /// <summary>
        /// Weights and scaling for Convolution3x3: each sum is divided by Factor and then Offset is
        /// added.
        /// </summary>
        public class ConvolutionMatrix
        {
            public double[,] Matrix;
            public int MatrixSize = 3;
            public double Factor = 1;
            /// <summary>
            /// The default Offset of 1 is added to every channel of every convolved pixel unless
            /// the caller changes it.
            /// </summary>
            public double Offset = 1;

            /// <summary>
            /// MatrixSize is fixed at 3 whatever size is passed, and SetAll and Convolution3x3
            /// index a 3 × 3 grid, so size must be at least 3.
            /// </summary>
            public ConvolutionMatrix(int size)
            {
                MatrixSize = 3;
                Matrix = new double[size, size];
            }

            public void SetAll(double value)
            {
                for (int x = 0; x < MatrixSize; ++x)
                    for (int y = 0; y < MatrixSize; ++y)
                        Matrix[x, y] = value;
            }
        }
        
        
	}

    
}
