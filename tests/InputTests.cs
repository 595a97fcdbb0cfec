/*
 * Drives an frmInput made by the Ui base class through its public controls and through private
 * handlers named by string in Call and Get. It covers rows that show or hide with the file count
 * and the reference-model choice, and the shared browse handlers, which fill the box chosen by a
 * flag. It also covers the checks run when a field is left, and a round trip in which Start writes
 * DC_ERTINV.in and Load Data reads it into a new window.
 */
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace _2dInv.Tests
{
    public class InputTests : Ui
    {
        /// <summary>
        /// Runs a Validating handler with fresh CancelEventArgs and reports whether it rejected the
        /// field by setting Cancel.
        /// </summary>
        private static bool Cancels(frmInput input, string handler)
        {
            CancelEventArgs e = new CancelEventArgs();
            Call(input, handler, input, e);
            return e.Cancel;
        }

        [Fact]
        public void NumberOfFilesShowsThatManyRowsAndClearsTheRest()
        {
            frmInput input = Input();
            Assert.False(input.textBoxInputFile2.Visible);

            // Index 2 means three files: rows 2 and 3 show with their browse buttons and EA boxes,
            // and rows 4 and 5 stay hidden.
            input.comboBoxNF.SelectedIndex = 2;
            Assert.True(input.textBoxInputFile2.Visible && input.textBoxInputFile3.Visible && input.comboBoxEA3.Visible);
            Assert.True(Get<Control>(input, "simpleButtonIF3").Visible);
            Assert.False(input.textBoxInputFile4.Visible || input.textBoxInputFile5.Visible);

            input.textBoxInputFile2.Text = "/data/b.D";
            // Setting Text selects the matching item too. Going back to one file hides row 2 and
            // empties the path typed there.
            input.comboBoxNF.Text = "1";
            Assert.False(input.textBoxInputFile2.Visible);
            Assert.Equal("", input.textBoxInputFile2.Text);
        }

        [Fact]
        public void ReferenceModelRowFollowsUseReferenceModel()
        {
            frmInput input = Input();
            Assert.False(input.textBoxRM.Visible);
            // Indexes 1 and 2 both show the reference-model row and keep its text between them;
            // only index 0 hides and clears it.
            input.comboBoxEditUseRefModel.SelectedIndex = 1;
            Assert.True(input.textBoxRM.Visible && Get<Control>(input, "simpleButtonRM").Visible);
            input.textBoxRM.Text = "/data/ref.mod";
            input.comboBoxEditUseRefModel.SelectedIndex = 2;
            Assert.True(input.textBoxRM.Visible);

            input.comboBoxEditUseRefModel.SelectedIndex = 0;
            Assert.False(input.textBoxRM.Visible);
            Assert.Equal("", input.textBoxRM.Text);
        }

        [Fact]
        public void EachBrowseFillsItsOwnBox()
        {
            frmInput input = Input();
            input.comboBoxNF.SelectedIndex = 4;
            OpenFileDialog open = Get<OpenFileDialog>(input, "openFileDialog");
            open.FileName = Data("b.D");
            // if3Click decides which box the shared FileOk handler fills, and the handler resets
            // it after use.
            input.if3Click = true;
            Call(input, "openFileDialog_FileOk", open, new CancelEventArgs());
            Assert.Equal(Data("b.D"), input.textBoxInputFile3.Text);
            Assert.Equal("", input.textBoxInputFile1.Text);
            Assert.False(input.if3Click);

            // lfClick sends the same dialog result to the reference-model box instead.
            input.lfClick = true;
            Call(input, "openFileDialog_FileOk", open, new CancelEventArgs());
            Assert.Equal(Data("b.D"), input.textBoxRM.Text);

            SaveFileDialog save = Get<SaveFileDialog>(input, "saveFileDialog");
            Assert.Equal("INF Files (*.inf)|*.inf", save.Filter);
            // The save dialog's FileOk copies the chosen name into the output box.
            save.FileName = Path.Combine(dir, "out.inf");
            Call(input, "saveFileDialog_FileOk", save, new CancelEventArgs());
            Assert.Equal(save.FileName, input.textBoxOutputFile.Text);
        }

        [Fact]
        public void FieldsAreCheckedWhenLeft()
        {
            frmInput input = Input();
            ErrorProvider errors = Get<ErrorProvider>(input, "errorProvider");

            // The key filter marks a letter Handled so it is not typed, and lets a digit through.
            KeyPressEventArgs letter = new KeyPressEventArgs('a'), digit = new KeyPressEventArgs('7');
            Call(input, "textBox_KeyPress", input.textBoxMaxNoIterations, letter);
            Call(input, "textBox_KeyPress", input.textBoxMaxNoIterations, digit);
            Assert.True(letter.Handled);
            Assert.False(digit.Handled);

            // -1 is refused with the float message, while 0.05 passes.
            input.textBoxLagranianMultiplier.Text = "-1";
            Assert.True(Cancels(input, "textBoxLagranianMultiplier_Validating"));
            Assert.Equal("Only float number is allowed", errors.GetError(input.textBoxLagranianMultiplier));
            input.textBoxLagranianMultiplier.Text = "0.05";
            Assert.False(Cancels(input, "textBoxLagranianMultiplier_Validating"));

            // A missing file is refused with its own message and an existing one passes; the
            // reference-model box is checked the same way.
            input.textBoxInputFile1.Text = Path.Combine(dir, "missing.D");
            Assert.True(Cancels(input, "textBoxInputFile_Validating"));
            Assert.Equal("The specified file does not exist", errors.GetError(input.textBoxInputFile1));
            input.textBoxInputFile1.Text = Data("a.D");
            Assert.False(Cancels(input, "textBoxInputFile_Validating"));

            input.textBoxRM.Text = Path.Combine(dir, "missing.mod");
            Assert.True(Cancels(input, "textBoxLF_Validating"));

            // Leaving the field empties an output file that exists and creates one that does not,
            // and neither case cancels.
            input.textBoxOutputFile.Text = Path.Combine(dir, "run.inf");
            File.WriteAllText(input.textBoxOutputFile.Text, "old results");
            Assert.False(Cancels(input, "textBoxOutputFile_Validating"));
            Assert.Equal("", File.ReadAllText(input.textBoxOutputFile.Text));
            input.textBoxOutputFile.Text = Path.Combine(dir, "new.inf");
            Assert.False(Cancels(input, "textBoxOutputFile_Validating"));
            Assert.True(File.Exists(input.textBoxOutputFile.Text));
        }

        [Fact]
        public void LoadDataReadsBackTheParameterFileThatStartWrites()
        {
            frmInput input = Input();
            // Every field gets a value other than its default, so each one read back shows it went
            // through the parameter file.
            input.comboBoxDT.SelectedIndex = 1;
            input.comboBoxNF.Text = "3";
            input.textBoxInputFile1.Text = Data("a.D");
            input.textBoxInputFile2.Text = Data("b.D");
            input.textBoxInputFile3.Text = Data("a.D");
            input.comboBoxEA2.SelectedIndex = 1;
            input.comboBoxEA3.SelectedIndex = 2;
            input.textBoxOutputFile.Text = Path.Combine(dir, "run.inf");
            input.textBoxMaxNoIterations.Text = "2";
            input.textBoxLagranianMultiplier.Text = "0.3";
            input.comboBoxEditInvType.SelectedIndex = 3;
            input.textBoxSurf.Text = "4";
            input.textBoxBor.Text = "2";
            input.textBoxConv.Text = "0.5";
            input.checkEditDiv.Checked = false;
            input.textBoxDataError.Text = "3";
            input.textBoxUnd.Text = "20";
            input.textBoxHole.Text = "1";
            input.comboBoxEditUseRefModel.SelectedIndex = 1;
            input.textBoxRM.Text = Data("b.D");
            input.checkEditFOA.Checked = true;
            Get<Button>(input, "simpleButtonStart").PerformClick();
            // Waits until the run's thread has ended, so the parameter file is written and the run
            // is over before the window closes.
            Until(() => input.procStop && input.runProcess != null && !input.runProcess.IsAlive);
            input.Close();
            Pump();

            // Load Data reads the parameter file into a new frmInput, not into the closed one.
            Load("DC_ERTINV File|*.in", Path.Combine(dir, "DC_ERTINV.in"));
            frmInput read = (frmInput)main.GetMdiChild(typeof(frmInput), false);
            Assert.NotSame(input, read);
            Assert.Equal(1, read.comboBoxDT.SelectedIndex);
            Assert.Equal("3", read.comboBoxNF.Text);
            // A file count of 3 read from the file also shows row 3.
            Assert.True(read.textBoxInputFile3.Visible);
            Assert.Equal(new[] { Data("a.D"), Data("b.D"), Data("a.D") }, new[] { read.textBoxInputFile1.Text, read.textBoxInputFile2.Text, read.textBoxInputFile3.Text });
            // EA1 was never set and reads back 0, next to 1 and 2 for the other rows.
            Assert.Equal(new[] { 0, 1, 2 }, new[] { read.comboBoxEA1.SelectedIndex, read.comboBoxEA2.SelectedIndex, read.comboBoxEA3.SelectedIndex });
            Assert.Equal(Path.Combine(dir, "run.inf"), read.textBoxOutputFile.Text);
            Assert.Equal("2", read.textBoxMaxNoIterations.Text);
            Assert.Equal("0.3", read.textBoxLagranianMultiplier.Text);
            Assert.Equal(3, read.comboBoxEditInvType.SelectedIndex);
            Assert.Equal("4,2", read.textBoxSurf.Text + "," + read.textBoxBor.Text);
            Assert.Equal("0.5,3,20,1", string.Join(",", read.textBoxConv.Text, read.textBoxDataError.Text, read.textBoxUnd.Text, read.textBoxHole.Text));
            Assert.False(read.checkEditDiv.Checked);
            Assert.Equal(1, read.comboBoxEditUseRefModel.SelectedIndex);
            Assert.True(read.textBoxRM.Visible);
            Assert.Equal(Data("b.D"), read.textBoxRM.Text);
            Assert.True(read.checkEditFOA.Checked);
            Assert.Equal("Data loaded successfully.", main.barStaticItemStatus.Caption);
        }
    }
}
