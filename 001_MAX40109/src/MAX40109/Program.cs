/*
 * Runs the main form's message loop on a single-threaded-apartment thread.
 */
using System;
using System.Windows.Forms;

namespace MAX40109
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new FormMax40109());
        }
    }
}
