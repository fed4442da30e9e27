/*
 * Stores a revision string in Veri.mobileRevision, then runs the NMain form until it closes.
 */
using System;
using System.Windows.Forms;


namespace ObtaRio
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            // Set before Application.Run, which blocks until NMain closes.
            Veri.mobileRevision = "220607:1020"; 
            Application.Run(new NMain());
        } //Main
        
    } //Program
}
