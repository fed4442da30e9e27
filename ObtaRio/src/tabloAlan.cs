/*
 * Plain data holder: three internal fields, with no behaviour beyond the constructor.
 */
using System.Windows.Forms;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using ObtaRio;

namespace ObtaRio  
{
    class tabloAlan
    {
        internal string alanAdi;
        internal string alanTipi;
        internal string ozellik;

        public tabloAlan()
        {
            // Only the attribute is initialised here; name and type stay null until assigned.
            ozellik = "";
        }
    }
}
