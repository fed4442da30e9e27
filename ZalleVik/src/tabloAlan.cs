/*
 * One column's name, type text and extra clause; ozellik starts empty rather than null.
 */
namespace ZalleVik
{
    class tabloAlan
    {
        internal string alanAdi;
        internal string alanTipi;
        internal string ozellik;
        public tabloAlan()
        {
            ozellik = "";
        }

    }
}
