/*
 * Starts the program by showing the Register dialog modally; Main returns when it closes.
 */
using System;
using System.Windows.Forms;

namespace RelayTimer
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            new Register().ShowDialog();
        }
    }
}
