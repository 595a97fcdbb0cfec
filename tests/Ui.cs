using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace _2dInv.Tests
{
    // Opens the main window as the start does, in a fresh working directory, and closes it after.
    public abstract class Ui : IDisposable
    {
        protected readonly frmMain main;
        protected readonly string dir;

        protected Ui()
        {
            dir = Path.Combine(Path.GetTempPath(), "2dinv-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(dir);
            main = new frmMain();
            main.Show();
            Pump();
        }

        public virtual void Dispose()
        {
            if (!main.IsDisposed)
                main.Close();
            Pump();
        }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        public static void Pump()
        {
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // Pumps the UI thread until done() or the time is out.
        public static void Until(Func<bool> done, int seconds = 60)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed.TotalSeconds < seconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        public static string Data(string name)
        {
            return Path.Combine(Application.StartupPath, "data", name);
        }

        // A file in the images folder beside the program.
        public static string Images(string name)
        {
            return Path.Combine(Application.StartupPath, "images", name);
        }

        protected frmInput Input()
        {
            main.InputData();
            Pump();
            return (frmInput)main.GetMdiChild(typeof(frmInput), false);
        }

        // Loads a file as the menu's open dialog does, through the filter that the menu item sets.
        protected void Load(string filter, string file)
        {
            OpenFileDialog dialog = Get<OpenFileDialog>(main, "openFileDialog");
            dialog.Filter = filter;
            dialog.FileName = file;
            Call(main, "openFileDialog_FileOk", dialog, new System.ComponentModel.CancelEventArgs());
            Pump();
        }
    }
}
