/*
 * Stand-in for Microsoft SQL Server (the ERP's database server): one open catalog data file. The
 * statements run through the SQL Server Compact stand-in (System.Data.SqlServerCe, SQLite
 * underneath), which translates the dialect both share and gives each result column its .NET
 * type; here that becomes the column's SQL Server type (a numeric column takes the scale its
 * values carry, which is the declared one).
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace ErpServer
{
    class Depo
    {
        readonly SqlCeConnection baglanti;

        public static void Olustur(string dosya)
        {
            using (SqlCeEngine e = new SqlCeEngine("Data Source=" + dosya))
                e.CreateDatabase();
        }

        public Depo(string dosya)
        {
            baglanti = new SqlCeConnection("Data Source=" + dosya);
            baglanti.Open();
        }

        SqlCeCommand Hazirla(string sql, List<Parametre> prm)
        {
            SqlCeCommand k = new SqlCeCommand(sql, baglanti);
            foreach (Parametre p in prm)
                if (p.Ad != "")
                    k.Parameters.Add(p.Ad, p.Deger);
            return k;
        }

        public SonucKumesi Sorgu(string sql, List<Parametre> prm)
        {
            SonucKumesi s = new SonucKumesi();
            using (SqlCeCommand k = Hazirla(sql, prm))
            using (SqlCeDataReader r = k.ExecuteReader())
            {
                bool[] olcekBul = new bool[r.FieldCount];
                for (int i = 0; i < r.FieldCount; i++)
                {
                    Kolon c = Kolon.NetTipi(r.GetName(i), r.GetFieldType(i));
                    olcekBul[i] = c.Tur == KolonTuru.Decimal;
                    s.Kolonlar.Add(c);
                }
                while (r.Read())
                {
                    object[] v = new object[r.FieldCount];
                    r.GetValues(v);
                    s.Satirlar.Add(v);
                }
                s.Duzenle(olcekBul);
            }
            return s;
        }

        public int Komut(string sql, List<Parametre> prm)
        {
            using (SqlCeCommand k = Hazirla(sql, prm))
                return k.ExecuteNonQuery();
        }

        public void IslemBaslat()
        {
            Komut("BEGIN TRANSACTION", new List<Parametre>());
        }

        public void IslemBitir(bool onayla)
        {
            Komut(onayla ? "COMMIT" : "ROLLBACK", new List<Parametre>());
        }

        public void Kapat()
        {
            baglanti.Dispose();
        }
    }
}
