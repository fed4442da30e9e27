/*
 * Stores a revision string in Veri.mobileRevision, then runs the NMain form until it closes,
 * unless it closed itself while being built.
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
            NMain nMain = new NMain();
            // NMain closes (and so disposes) itself while being built when the local database
            // check fails or no user signs in; then there is nothing to run.
            if (!nMain.IsDisposed)
            {
                Application.Run(nMain);
            }
        } //Main
        
    } //Program
}
