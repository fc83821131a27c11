/*
 * Starts the application with visual styles on, then runs the message loop with Form1 as the main
 * window.
 */
using System;
using System.Windows.Forms;

namespace BradeTec
{
    internal static class Program
    {
        /// <summary>Hlavní vstupní bod aplikace.</summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Form1());
        }
    }
}
