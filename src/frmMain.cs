/*
 * Main MDI window of the 2D inversion program. The Insert Data item opens or activates a single
 * input child. Load Data and Load Inverse Results share one OpenFileDialog, and its Filter text
 * decides in FileOk what happens. A .in file is parsed into the input child's controls by
 * ReadData, while a .dat results file is handed to a short-lived input form's imageResults. Load
 * fills a 101-entry hex colour table, which hexToRGB turns into colours. Static fields hold values
 * that other forms read without a reference to this window, and closing stops any running solver
 * before deleting the images folder's files.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Media;

namespace _2dInv
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so one value for the whole process. FileOk stores the chosen results path here
        /// before calling imageResults.
        /// </summary>
        public static string outFilename="";
        public frmMain()
        {
            // Set before InitializeComponent so that number parsing and formatting on this thread
            // use en-US rules, with '.' as the decimal separator, whatever the machine's culture.
            // It applies to the current thread only.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            InitializeComponent();


            // Directory.GetFiles throws DirectoryNotFoundException when the images folder is
            // missing under the startup path, so construction fails in that case.
            string[] images = Directory.GetFiles(System.Windows.Forms.Application.StartupPath + "/images");
            
        }

        private void barButtonItemExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs when the form first loads, so colormap entries stay null until then and any code
        /// reading them earlier gets null.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            barStaticItemStatus.Caption = "System started";

            // Fills all 101 slots, indices 0 to 100, of the array declared with length 101. Each
            // entry is six hex digits in RRGGBB order with no '#' prefix, the layout hexToR,
            // hexToG and hexToB read by fixed position.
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
        }

        /// <summary>
        /// These statics are shared by every instance and by other forms. Unless other code assigns
        /// them, they keep these defaults, and vMin and vMax start at 0.
        /// </summary>
        public static float xyzRatio = 1;
        public static float pixelSize = 1;
        public static int gridRes = 2;
        public static string[] depths;
        public static int inLayers;
        /// <summary>
        /// Uses the WPF System.Windows.Media.Color, a different type from the System.Drawing.Color
        /// that hexToRGB returns, so values must be converted between the two.
        /// </summary>
        public static System.Windows.Media.Color[,] pointColors;
        public static int parameters;

        public static float vMin;
        public static float vMax;

        /// <summary>
        /// Instance field, filled in frmMain_Load; its length of 101 must match the highest index
        /// written there, which is 100.
        /// </summary>
        public String[] colormap = new String[101];    
        /// <summary>
        /// Scans the current MDI children and returns the first whose runtime type equals formType
        /// exactly, so a subclass does not match. Returns null when no child matches.
        /// </summary>
        public Form GetMdiChild(Type formType, bool createIfNull)
        {
            foreach (Form f in this.MdiChildren)
                if (f.GetType() == formType)
                    return f;
            return null;
        }

        /// <summary>
        /// Keeps at most one input child open through this path: it creates and shows one if none
        /// exists, otherwise it brings the existing one to the front.
        /// </summary>
        public void InputData()
        {
            frmInput mdiChildForm = (frmInput)GetMdiChild(typeof(frmInput), false);
            if (mdiChildForm == null)
            {
                frmInput childForm = new frmInput();
                childForm.MdiParent = this;
                childForm.Show();
            }
            else
            {
                mdiChildForm.Activate();
            }
        }

        private void barButtonItemInputData_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            InputData();
            // Hides the panel with the start picture so the MDI child is not covered.
            MainPanel.Visible = false;
        }

        /// <summary>
        /// The Filter is set before ShowDialog because openFileDialog_FileOk tells the two menu
        /// items apart only by comparing this exact text. The two Filter strings must stay
        /// different and match the comparison there. The dialog result is not checked here, since
        /// FileOk is raised only when the user confirms a file.
        /// </summary>
        private void barButtonItemLoadData_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            openFileDialog.Filter = "DC_ERTINV File|*.in";
            openFileDialog.ShowDialog();
        }

        private void openFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            // Looked up first because only the .in branch reuses an existing input child.
            frmInput mdiChildForm = (frmInput)GetMdiChild(typeof(frmInput), false);

            if (openFileDialog.Filter == "DC_ERTINV File|*.in")
            {                
            // The new child is shown before ReadData so its controls exist when values are written
            // into them.
            if (mdiChildForm == null)
            {
                frmInput childForm = new frmInput();
                childForm.MdiParent = this;
                childForm.Show();
                
                ReadData(childForm);
            }
            else
            {
                mdiChildForm.Activate();
                ReadData(mdiChildForm);
            }
            }
            else
            {
                // Results branch: a new input form is created only to call imageResults and is
                // closed afterwards without ever being shown. outFilename is set first.
                frmInput childForm = new frmInput();
                childForm.MdiParent = this;
                outFilename = openFileDialog.FileName;           
                childForm.imageResults(outFilename);
                childForm.Close();
            }
            // Reached only if the branch above did not throw. An exception from ReadData or
            // imageResults leaves the handler, so the status text and panel stay unchanged.
            barStaticItemStatus.Caption = "Data loaded successfully.";
            barStaticItemStatus.Refresh();
            MainPanel.Visible = false;
        }

        /// <summary>
        /// Reads the file chosen in openFileDialog, so it must run after the dialog has been
        /// confirmed. Each line that exactly matches a known marker means its value is on the next
        /// line or lines. Unmatched lines are skipped, and the reader is disposed when the loop
        /// ends.
        /// </summary>
        public void ReadData(frmInput frm)
        {
            String oneline = "";
            using (StreamReader OpenFile = new StreamReader(openFileDialog.FileName))
            while ((oneline = OpenFile.ReadLine()) != null)
            {
                if (oneline.Equals("$Data_type(1=normal_apres,2=normal_resist,3=RESCAN,4=ABEM,5=STING_3d)"))
                {
                    // The file stores 1-based choices and the combo box is 0-based, so a value of
                    // 3 selects index 2.
                    frm.comboBoxDT.SelectedIndex = Convert.ToInt32(OpenFile.ReadLine()) - 1;
                }
                else if (oneline.Equals("$number_of_files_Input_data_file_ARRAY_type_(1=4_electrode,2=3_electrode,3=2_electrode)"))
                {
                    // The count line is kept as text, then that many lines follow, each holding a
                    // file name and an array type separated by one space. For example, "data1.dat
                    // 1" sets textBoxInputFile1 to data1.dat and comboBoxEA1 to index 0.
                    frm.comboBoxNF.Text = OpenFile.ReadLine();
                    String[] fileAndArray = OpenFile.ReadLine().Split(' ');
                    // Counts 5, 4, 3 and 2 read that many lines. Any other text falls to the last
                    // branch, which uses only the line already read.
                    if (frm.comboBoxNF.Text == "5")
                    {
                        frm.textBoxInputFile1.Text = fileAndArray[0];
                        frm.comboBoxEA1.SelectedIndex = Convert.ToInt32(fileAndArray[1]) - 1;

                        fileAndArray = OpenFile.ReadLine().Split(' ');
                        frm.textBoxInputFile2.Text = fileAndArray[0];
                        frm.comboBoxEA2.SelectedIndex = Convert.ToInt32(fileAndArray[1]) - 1;

                        fileAndArray = OpenFile.ReadLine().Split(' ');
                        frm.textBoxInputFile3.Text = fileAndArray[0];
                        frm.comboBoxEA3.SelectedIndex = Convert.ToInt32(fileAndArray[1]) - 1;

                        fileAndArray = OpenFile.ReadLine().Split(' ');
                        frm.textBoxInputFile4.Text = fileAndArray[0];
                        frm.comboBoxEA4.SelectedIndex = Convert.ToInt32(fileAndArray[1]) - 1;

                        fileAndArray = OpenFile.ReadLine().Split(' ');
                        frm.textBoxInputFile5.Text = fileAndArray[0];
                        frm.comboBoxEA5.SelectedIndex = Convert.ToInt32(fileAndArray[1]) - 1;
                    }
                    else if (frm.comboBoxNF.Text == "4")
                    {
                        frm.textBoxInputFile1.Text = fileAndArray[0];
                        frm.comboBoxEA1.SelectedIndex = Convert.ToInt32(fileAndArray[1]) - 1;

                        fileAndArray = OpenFile.ReadLine().Split(' ');
                        frm.textBoxInputFile2.Text = fileAndArray[0];
                        frm.comboBoxEA2.SelectedIndex = Convert.ToInt32(fileAndArray[1]) - 1;

                        fileAndArray = OpenFile.ReadLine().Split(' ');
                        frm.textBoxInputFile3.Text = fileAndArray[0];
                        frm.comboBoxEA3.SelectedIndex = Convert.ToInt32(fileAndArray[1]) - 1;

                        fileAndArray = OpenFile.ReadLine().Split(' ');
                        frm.textBoxInputFile4.Text = fileAndArray[0];
                        frm.comboBoxEA4.SelectedIndex = Convert.ToInt32(fileAndArray[1]) - 1;
                    }
                    else if (frm.comboBoxNF.Text == "3")
                    {
                        frm.textBoxInputFile1.Text = fileAndArray[0];
                        frm.comboBoxEA1.SelectedIndex = Convert.ToInt32(fileAndArray[1]) - 1;

                        fileAndArray = OpenFile.ReadLine().Split(' ');
                        frm.textBoxInputFile2.Text = fileAndArray[0];
                        frm.comboBoxEA2.SelectedIndex = Convert.ToInt32(fileAndArray[1]) - 1;

                        fileAndArray = OpenFile.ReadLine().Split(' ');
                        frm.textBoxInputFile3.Text = fileAndArray[0];
                        frm.comboBoxEA3.SelectedIndex = Convert.ToInt32(fileAndArray[1]) - 1;
                    }
                    else if (frm.comboBoxNF.Text == "2")
                    {
                        frm.textBoxInputFile1.Text = fileAndArray[0];
                        frm.comboBoxEA1.SelectedIndex = Convert.ToInt32(fileAndArray[1]) - 1;

                        fileAndArray = OpenFile.ReadLine().Split(' ');
                        frm.textBoxInputFile2.Text = fileAndArray[0];
                        frm.comboBoxEA2.SelectedIndex = Convert.ToInt32(fileAndArray[1]) - 1;
                    }
                    else
                    {
                        frm.textBoxInputFile1.Text = fileAndArray[0];
                        frm.comboBoxEA1.SelectedIndex = Convert.ToInt32(fileAndArray[1]) - 1;
                    }
                }
                else if (oneline.Equals("$Inversion_results_file"))
                {
                    frm.textBoxOutputFile.Text = OpenFile.ReadLine();
                }
                else if (oneline.Equals("$Max_iterations"))
                {
                    frm.textBoxMaxNoIterations.Text = OpenFile.ReadLine();
                }
                else if (oneline.Equals("$Lagrangian"))
                {
                    frm.textBoxLagranianMultiplier.Text = OpenFile.ReadLine();
                }
                else if (oneline.Equals("$Inv_type(1=dx_smth,2=mod_smth,3=dx_smth+EW,4=mod_smth+EW,5=dif_inv1,6=dif_inv2)"))
                {
                    frm.comboBoxEditInvType.SelectedIndex = Convert.ToInt32(OpenFile.ReadLine()) - 1;
                }
                else if (oneline.Equals("$MAX_N(Surface,Borehole)"))
                {
                    // A single line with two comma-separated values, surface first and borehole
                    // second, such as "8,6".
                    string[] s = OpenFile.ReadLine().Split(',');
                    frm.textBoxSurf.Text = s[0];
                    frm.textBoxBor.Text = s[1];
                }
                else if (oneline.Equals("$%Conv_rate,div_flag_ask(y=0,n=1),%data_error,%underdetemined,inhole_data(1=include,0=reject,0.xx=wt.ratio)"))
                {
                    // Five comma-separated fields on one line. For "5,0,3,10,1", conv is 5,
                    // checkEditDiv is checked because the second field is "0", data error is 3,
                    // und is 10 and hole is 1. Any second field other than exactly "0" unchecks
                    // the box.
                    string[] s = OpenFile.ReadLine().Split(',');
                    frm.textBoxConv.Text = s[0];
                    if (s[1].Equals("0"))
                    {
                        frm.checkEditDiv.Checked = true;
                    }
                    else
                    {
                        frm.checkEditDiv.Checked = false;
                    }
                    frm.textBoxDataError.Text = s[2];
                    frm.textBoxUnd.Text = s[3];
                    frm.textBoxHole.Text = s[4];
                }
                else if (oneline.Equals("$USE_REFERENCE_MODEL(No=0,Yes=1,Frwrd_model_only=2)"))
                {
                    // Unlike the other combo values, this one is read unchanged: the file's
                    // 0-based value is the index, so 2 selects index 2. The next line always goes
                    // to textBoxRM.
                    frm.comboBoxEditUseRefModel.SelectedIndex = Convert.ToInt32(OpenFile.ReadLine());
                    frm.textBoxRM.Text = OpenFile.ReadLine();
                }
                else if (oneline.Equals("$FIND_OPTIMUM_ARRAY_ONLY(No=0,Yes=1)"))
                {
                    string oString = OpenFile.ReadLine();
                    // Only exactly "0" unchecks; any other text, including "1", checks the box.
                    if (oString.Equals("0"))
                    {
                        frm.checkEditFOA.Checked = false;
                    }
                    else
                    {
                        frm.checkEditFOA.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Shuts down in order. First the running solver is signalled and its thread ended, then
        /// the child windows close, and last the temporary images are removed. A box of the input
        /// window that fails validation does not keep the program open.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = false;
            frmInput mdiChildForm = (frmInput)GetMdiChild(typeof(frmInput), false);

            if (mdiChildForm != null)
            {
                // The flag lets the solver loop stop on its own, and the 500 ms sleep gives it
                // time to see the flag before Abort ends the thread regardless.
                if (mdiChildForm.proc != null)
                {
                    mdiChildForm.flagStop = true;
                    Thread.Sleep(500);
                    mdiChildForm.runProcess.Abort();
                }
                // Every process named DC_ERTINV is killed, including ones this window did not
                // start. A process that has just ended, or that this user may not touch, is skipped.
                Process[] processes = Process.GetProcesses();
                foreach (Process proc in processes)
                {
                    try
                    {
                        if (proc.ProcessName == "DC_ERTINV")
                            proc.Kill();
                    }
                    catch (InvalidOperationException) { }
                    catch (Win32Exception) { }
                }
            }

            foreach (Form f in this.MdiChildren)
            {
                f.Close();
            }
            // Deletes only the files directly in the images folder, not subfolders. GetFiles
            // throws if the folder is missing, and Delete throws IOException for a file still open
            // elsewhere, which would escape this handler.
            DirectoryInfo dir = new DirectoryInfo(System.Windows.Forms.Application.StartupPath + "/images");
            FileInfo[] fl = dir.GetFiles();
            foreach (FileInfo f in fl)
            {
                f.Delete();
            }
        }

        /// <summary>
        /// The three helpers read fixed two-character slices at positions 0, 2 and 4 as hex, so the
        /// input must have at least six characters and no '#' prefix. A value like "#FF0000" would
        /// put "#F" in the red slice and throw FormatException.
        /// </summary>
        public int hexToR(String h)
        {
            return int.Parse(h.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        }

        public int hexToG(String h)
        {
            return int.Parse(h.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        }

        public int hexToB(String h)
        {
            return int.Parse(h.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// Example: "FF0000" gives red 255, green 0 and blue 0. Color.FromArgb with three arguments
        /// sets alpha to 255.
        /// </summary>
        public System.Drawing.Color hexToRGB(String hex)
        {
            int red = hexToR(hex);
            int green = hexToG(hex);
            int blue = hexToB(hex);
            return System.Drawing.Color.FromArgb(red, green, blue);
        }

        private void barButtonItemInfResults_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A different Filter from Load Data, so openFileDialog_FileOk takes its results branch
            // for files chosen from here.
            openFileDialog.Filter = "DC_ERTINV Results File|*.dat";
            openFileDialog.ShowDialog();
        }

    }
}
