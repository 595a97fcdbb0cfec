/*
 * Starts the application by running the Windows Forms message loop on frmMain.
 */
using System;
using System.Windows.Forms;

namespace _2dInv
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmMain());
        }
    }
}
