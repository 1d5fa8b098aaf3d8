/*
 * Runs the main window on an STA thread until it is closed.
 */
using System;
using System.Windows.Forms;

namespace SpinlyzerData
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
