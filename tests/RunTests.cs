/*
 * Runs the DC_ERTINV solver through frmInput's Start button and checks the parameter file, output
 * files, status text, progress bar and button caption. It covers refusals before a run, a run that
 * yields no results, stopping with a second click, and closing the main window mid-run. The run
 * goes on in a thread (runProcess) around a solver process (proc), so the tests wait with Until
 * instead of returning at once.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace _2dInv.Tests
{
    public class RunTests : Ui
    {
        /// <summary>
        /// Fills only what a run needs: the first input file, an output file in the test folder and
        /// the iteration count.
        /// </summary>
        private frmInput Filled(string data, string iterations)
        {
            frmInput input = Input();
            input.textBoxInputFile1.Text = data;
            input.textBoxOutputFile.Text = Path.Combine(dir, "run.inf");
            input.textBoxMaxNoIterations.Text = iterations;
            return input;
        }

        private static Button Start(frmInput input)
        {
            return Get<Button>(input, "simpleButtonStart");
        }

        // Starts a 200-iteration run and returns the solver's process id once it has written.
        private int StartLongRun(frmInput input)
        {
            Start(input).PerformClick();
            // Waits for the first line in run.inf, so the solver process exists and has begun
            // writing before its id is read.
            Until(() => File.ReadAllLines(Path.Combine(dir, "run.inf")).Length > 0);
            return input.proc.Id;
        }

        private static void UntilEnded(frmInput input)
        {
            // runProcess stays null until a run starts, so this waits for a run to have begun and
            // then ended.
            Until(() => input.runProcess != null && !input.runProcess.IsAlive);
        }

        [Fact]
        public void StartRunsTheSolverAndShowsTheResult()
        {
            frmInput input = Filled(Data("a.D"), "3");
            Start(input).PerformClick();
            // The caption turns to Stop as soon as the click is handled, before the run ends.
            Assert.Equal("Stop 2D Inversion", Start(input).Text);
            UntilEnded(input);

            string[] parameters = File.ReadAllLines(Path.Combine(dir, "DC_ERTINV.in"));
            // The input line holds the path followed by 1 for the default EA choice.
            Assert.Contains(Data("a.D") + " 1", parameters);
            // The results name is the output name with .inf replaced by .dat.
            Assert.Contains(Path.Combine(dir, "run.dat"), parameters);
            // Three iterations leave three lines in run.inf.
            Assert.Equal(3, File.ReadAllLines(Path.Combine(dir, "run.inf")).Length);
            Assert.True(File.Exists(Path.Combine(dir, "run.dat")));
            Assert.Equal("DC_ERTINV process executed successfully.", main.barStaticItemStatus.Caption);
            Assert.Equal("Start 2D Inversion", Start(input).Text);
            Assert.Equal(main.progressBar.Maximum, main.progressBar.Value);
            Assert.Contains("Iteration 3 RMS", Get<RichTextBox>(input, "outputBox").Text);
            Assert.Single(main.MdiChildren.OfType<frmGraph>());
        }

        [Fact]
        public void StartRunsNothingOnAMissingFieldOrAnUnwritableParameterFile()
        {
            frmInput input = Filled("", "3");
            input.textBoxOutputFile.Text = "";
            Start(input).PerformClick();
            ErrorProvider errors = Get<ErrorProvider>(input, "errorProvider");
            // Only the input file is flagged, although the output box is empty too.
            Assert.Equal("Please select input file", errors.GetError(input.textBoxInputFile1));
            Assert.Equal("", errors.GetError(input.textBoxOutputFile));
            Assert.Null(input.runProcess);
            Assert.Equal("Start 2D Inversion", Start(input).Text);
            // No parameter file is written when a check fails.
            Assert.False(File.Exists(Path.Combine(dir, "DC_ERTINV.in")));

            // Pasted text passes the key filter but not the check.
            input = Filled(Data("a.D"), "abc");
            Start(input).PerformClick();
            Assert.Equal("Please insert max number of iterations", errors.GetError(input.textBoxMaxNoIterations));
            Assert.Null(input.runProcess);

            // The parameter file cannot be written: a folder stands in its place.
            input.textBoxMaxNoIterations.Text = "3";
            Directory.CreateDirectory(Path.Combine(dir, "DC_ERTINV.in"));
            Start(input).PerformClick();
            Assert.Null(input.runProcess);
            Assert.Equal("Start 2D Inversion", Start(input).Text);
            RichTextBox output = Get<RichTextBox>(input, "outputBox");
            Assert.True(output.Visible);
            // The write error shows in the output box, which is made visible, and no run starts.
            Assert.StartsWith("Exception: ", output.Text);
        }

        [Fact]
        public void RunWithoutResultsSaysItFailed()
        {
            string broken = Path.Combine(dir, "broken.D");
            File.WriteAllText(broken, "no numbers here\n");
            // A results file left by an earlier run does not count.
            File.WriteAllText(Path.Combine(dir, "run.dat"), "Iterations 3 RMS 1.5\n0 0.5 0.5 10\n1 0.5 0.5 20\n");
            frmInput input = Filled(broken, "3");
            Start(input).PerformClick();
            UntilEnded(input);
            Assert.Equal("DC_ERTINV process failed.", main.barStaticItemStatus.Caption);
            Assert.Empty(main.MdiChildren.OfType<frmGraph>());
        }

        [Fact]
        public void SecondClickStopsTheSolver()
        {
            frmInput input = Filled(Data("a.D"), "200");
            // A Stop at once, before the run has begun, is kept.
            Start(input).PerformClick();
            Start(input).PerformClick();
            UntilEnded(input);
            // The immediate stop leaves no results file.
            Assert.False(File.Exists(Path.Combine(dir, "run.dat")));

            int solver = StartLongRun(input);
            Start(input).PerformClick();
            UntilEnded(input);
            Assert.Equal("Start 2D Inversion", Start(input).Text);
            // The solver process itself is gone, not only the thread, and it stopped short of its
            // 200 iterations without leaving results.
            Assert.DoesNotContain(Process.GetProcesses(), p => p.Id == solver);
            Assert.True(File.ReadAllLines(Path.Combine(dir, "run.inf")).Length < 200);
            Assert.False(File.Exists(Path.Combine(dir, "run.dat")));
        }

        [Fact]
        public void ClosingTheMainWindowEndsARunningRun()
        {
            frmInput input = Filled(Data("a.D"), "200");
            int solver = StartLongRun(input);

            main.Close();
            Until(() => !input.runProcess.IsAlive);
            // Closing the main window ends the run's thread and disposes the form.
            Assert.True(main.IsDisposed);
            // The program's end closes the solver's output, and the solver stops.
            input.proc.Close();
            Until(() => Process.GetProcesses().All(p => p.Id != solver), 5);
        }
    }
}
