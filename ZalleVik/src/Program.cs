/*
 * Sets the shared folder and file paths in Genel, starts the day's log and runs the main window.
 * The static flags hold the answers NYeniData leaves for its caller.
 */
using System;
using System.Windows.Forms;

namespace ZalleVik {
    static class Program {
        public static bool cevap;
        public static bool yeniOlustur;
        public static bool wifiSetGonder;

        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Genel.pathIn = Application.StartupPath + "\\Input";
            Genel.pathOut = Application.StartupPath + "\\Output";
            Genel.pathLog = Application.StartupPath + "\\Log";
            Genel.PathApp = Application.StartupPath;
            Genel.CEDataFile = Genel.pathOut + "\\ERP12.SDF";
            Genel.CEWifiFile = Genel.pathOut + "\\Sunucu.Xml";
            Genel.klasorOlustur();
            // "L" is not a date format specifier, so the name is an L followed by the date, which
            // gives one log file per day.
            Genel.logFile = Genel.pathLog + "\\" + DateTime.Now.ToString("Lyyyy-MM-dd") + ".htm";
            Genel.logEkle("Program Açılış");
            Application.Run(new NMain());
        }
    }

    /// <summary>
    /// Holds one file entry with its desktop path, its device path and flags named for starting it
    /// and making a shortcut. DosyaCE is never set by either constructor.
    /// </summary>
    class kurDosya {
        public kurDosya() { }
        public kurDosya(string dosya, string yol, string yolCE, bool baslat, bool kisayol) {
            Dosya = dosya;
            Yol = yol;
            YolCE = yolCE;
            Baslat = baslat;
            KisaYol = kisayol;
        }
        public string Dosya { get; set; }
        public string Yol { get; set; }
        public string YolCE { get; set; }
        public string DosyaCE { get; set; }
        public bool Baslat { get; set; }
        public bool KisaYol { get; set; }
    }
}
