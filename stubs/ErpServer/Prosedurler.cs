/*
 * Stand-in for Microsoft SQL Server (the ERP's database server): the ERP's stored procedures that
 * the programs call, computed here from the catalog's tables. INSERT_SCRIPT_HAZIRLA and
 * UPDATE_SCRIPT_HAZIRLA turn a query's rows into SQL text for the handheld's local database,
 * RAP_SIPARIS_LISTESI / RAP_SIPARIS_KALEM_LISTESI list open orders and their lines,
 * STOK_HIZLI_FIYAT_FIYATI_DEGISENLER lists items whose price changed (from the change log), and
 * YENI_STOK_KARTI opens a stock card (stock, unit, barcode) with new ids.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ErpServer
{
    class Prosedurler
    {
        /// The ERP's own procedures; YENI_STOK_KARTI exists only once a program has created it.
        public static readonly string[] Hazir = { "INSERT_SCRIPT_HAZIRLA", "UPDATE_SCRIPT_HAZIRLA", "RAP_SIPARIS_LISTESI", "RAP_SIPARIS_KALEM_LISTESI", "STOK_HIZLI_FIYAT_FIYATI_DEGISENLER" };
        public const string YeniStokKarti = "YENI_STOK_KARTI";

        static readonly Dictionary<string, string[]> parametreler = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "INSERT_SCRIPT_HAZIRLA", new[] { "@SQL", "@KAYIT_SAYISI" } },
            { "UPDATE_SCRIPT_HAZIRLA", new[] { "@SQL", "@TABLO", "@ALAN" } },
            { "RAP_SIPARIS_LISTESI", new[] { "@FisTuru", "@Cariler", "@Donustu" } },
            { "RAP_SIPARIS_KALEM_LISTESI", new[] { "@FisTuru", "@Cariler", "@Donustu" } },
            { "STOK_HIZLI_FIYAT_FIYATI_DEGISENLER", new[] { "@Tarih1", "@Tarih2", "@StokFiyatAd", "@Filtre" } },
            { YeniStokKarti, new[] { "@BARKOD", "@AD", "@STOK_VERGI", "@STOK_BIRIM" } },
        };

        readonly Motor motor;

        public Prosedurler(Motor motor)
        {
            this.motor = motor;
        }

        public List<SonucKumesi> Calistir(Baglam b, string ad, List<Parametre> prm)
        {
            string[] adlar;
            if (!parametreler.TryGetValue(ad, out adlar))
                throw new SqlHatasi(2812, "Could not find stored procedure '" + ad + "'.");
            Dictionary<string, object> p = Eslestir(ad, adlar, prm);
            switch (ad.ToUpperInvariant())
            {
                case "INSERT_SCRIPT_HAZIRLA": return Tek(InsertScript(b, Metin(p["@SQL"]), Sayi(p["@KAYIT_SAYISI"])));
                case "UPDATE_SCRIPT_HAZIRLA": return Tek(UpdateScript(b, Metin(p["@SQL"]), Metin(p["@TABLO"]), Metin(p["@ALAN"])));
                case "RAP_SIPARIS_LISTESI": return Tek(SiparisListesi(b, Sayi(p["@FisTuru"]), Metin(p["@Cariler"]), Sayi(p["@Donustu"])));
                case "RAP_SIPARIS_KALEM_LISTESI": return Tek(SiparisKalemListesi(b, Sayi(p["@FisTuru"]), Metin(p["@Cariler"]), Sayi(p["@Donustu"])));
                case "STOK_HIZLI_FIYAT_FIYATI_DEGISENLER": return Tek(FiyatiDegisenler(b, Tarih(p["@Tarih1"]), Tarih(p["@Tarih2"]), Sayi(p["@StokFiyatAd"])));
                default: return Tek(YeniStok(b, Metin(p["@BARKOD"]), Metin(p["@AD"]), Sayi(p["@STOK_VERGI"]), Sayi(p["@STOK_BIRIM"])));
            }
        }

        static List<SonucKumesi> Tek(SonucKumesi k)
        {
            return new List<SonucKumesi> { k };
        }

        /// Positional arguments take the procedure's parameters in order; named ones match by name.
        static Dictionary<string, object> Eslestir(string ad, string[] adlar, List<Parametre> prm)
        {
            Dictionary<string, object> p = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < prm.Count; i++)
            {
                string pad = prm[i].Ad;
                // A positional argument after a named one is still bound by its position, and a
                // name given twice keeps its last value; SQL Server rejects both with an error.
                if (pad == "")
                {
                    if (i >= adlar.Length)
                        throw new SqlHatasi(8144, "Procedure or function " + ad + " has too many arguments specified.");
                    pad = adlar[i];
                }
                if (!adlar.Contains(pad, StringComparer.OrdinalIgnoreCase))
                    throw new SqlHatasi(8145, pad + " is not a parameter for procedure " + ad + ".");
                p[pad] = prm[i].Deger;
            }
            foreach (string a in adlar)
                if (!p.ContainsKey(a))
                    throw new SqlHatasi(201, "Procedure or function '" + ad + "' expects parameter '" + a + "', which was not supplied.");
            return p;
        }

        static string Metin(object v)
        {
            return v == null || v is DBNull ? null : Kolon.Metin(v);
        }

        static int Sayi(object v)
        {
            if (v == null || v is DBNull)
                return 0;
            try
            {
                // A text value is parsed as a decimal first, so '12.5' becomes an int here instead
                // of failing as SQL Server's varchar-to-int conversion does. Decimals are rounded
                // half to even (12.5 gives 12, 13.5 gives 14), while SQL Server truncates them
                // (13.5 gives 13).
                return Convert.ToInt32(v is string ? decimal.Parse(((string)v).Trim(), CultureInfo.InvariantCulture) : v, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                throw new SqlHatasi(8114, "Error converting data type varchar to int.");
            }
        }

        static DateTime Tarih(object v)
        {
            DateTime t;
            if (v == null || v is DBNull || !DateTime.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out t))
                throw new SqlHatasi(241, "Conversion failed when converting date and/or time from character string.");
            return t;
        }

        static List<Parametre> P(params object[] adDeger)
        {
            List<Parametre> l = new List<Parametre>();
            for (int i = 0; i < adDeger.Length; i += 2)
                l.Add(new Parametre((string)adDeger[i], adDeger[i + 1] ?? DBNull.Value));
            return l;
        }

        SonucKumesi Sorgu(Baglam b, string sql, List<Parametre> prm)
        {
            return b.Depo.Sorgu(motor.Cevir(b, sql), prm);
        }

        /// Ids as comma-separated text ("12" or "12,15"), kept to numbers only.
        static string IdListesi(string metin)
        {
            List<string> l = new List<string>();
            foreach (string s in (metin ?? "").Split(','))
            {
                int i;
                if (int.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
                    l.Add(i.ToString(CultureInfo.InvariantCulture));
            }
            return l.Count == 0 ? "NULL" : string.Join(",", l.ToArray());
        }

        static decimal Ondalik(object v)
        {
            return v == null || v is DBNull ? 0m : Convert.ToDecimal(v, CultureInfo.InvariantCulture);
        }

        #region INSERT_SCRIPT_HAZIRLA / UPDATE_SCRIPT_HAZIRLA
        /// A value as a literal the local database takes: NULL, invariant numbers (with the
        /// column's scale), bits as 0/1, dates 'yyyy-MM-dd HH:mm:ss', text N'..' with ' doubled.
        static string Literal(Kolon k, object v)
        {
            if (v == null || v is DBNull)
                return "NULL";
            if (v is bool)
                return (bool)v ? "1" : "0";
            if (v is DateTime)
                return "'" + ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            if (k.Tur == KolonTuru.Decimal)
                return Convert.ToDecimal(v, CultureInfo.InvariantCulture).ToString("F" + k.Olcek, CultureInfo.InvariantCulture);
            if (v is int || v is long)
                return Convert.ToString(v, CultureInfo.InvariantCulture);
            return "N'" + Kolon.Metin(v).Replace("'", "''") + "'";
        }

        static SonucKumesi MetinKumesi(List<string> satirlar)
        {
            SonucKumesi k = new SonucKumesi();
            k.Kolonlar.Add(new Kolon("SCRIPT", KolonTuru.Metin, 0xFFFF));
            foreach (string s in satirlar)
                k.Satirlar.Add(new object[] { s });
            return k;
        }

        /// Each result row holds up to kayitSayisi tuples: "(1,N'a',2.00),(2,N'b',3.00),".
        SonucKumesi InsertScript(Baglam b, string sql, int kayitSayisi)
        {
            if (kayitSayisi < 1)
                kayitSayisi = 1;
            SonucKumesi k = Sorgu(b, sql, new List<Parametre>());
            List<string> satirlar = new List<string>();
            StringBuilder sb = new StringBuilder();
            int adet = 0;
            foreach (object[] r in k.Satirlar)
            {
                sb.Append('(');
                for (int i = 0; i < r.Length; i++)
                {
                    if (i > 0) sb.Append(',');
                    sb.Append(Literal(k.Kolonlar[i], r[i]));
                }
                sb.Append("),");
                if (++adet == kayitSayisi)
                {
                    satirlar.Add(sb.ToString());
                    sb.Clear();
                    adet = 0;
                }
            }
            if (adet > 0)
                satirlar.Add(sb.ToString());
            return MetinKumesi(satirlar);
        }

        /// One "UPDATE table SET c=v,... WHERE key=v" per row.
        SonucKumesi UpdateScript(Baglam b, string sql, string tablo, string alan)
        {
            SonucKumesi k = Sorgu(b, sql, new List<Parametre>());
            int anahtar = k.Kolonlar.FindIndex(c => c.Ad.Equals(alan, StringComparison.OrdinalIgnoreCase));
            if (anahtar < 0)
                throw new SqlHatasi(207, "Invalid column name '" + alan + "'.");
            List<string> satirlar = new List<string>();
            foreach (object[] r in k.Satirlar)
            {
                StringBuilder sb = new StringBuilder("UPDATE " + tablo + " SET ");
                bool ilk = true;
                for (int i = 0; i < r.Length; i++)
                {
                    if (i == anahtar) continue;
                    if (!ilk) sb.Append(',');
                    sb.Append(k.Kolonlar[i].Ad).Append('=').Append(Literal(k.Kolonlar[i], r[i]));
                    ilk = false;
                }
                sb.Append(" WHERE ").Append(k.Kolonlar[anahtar].Ad).Append('=').Append(Literal(k.Kolonlar[anahtar], r[anahtar]));
                satirlar.Add(sb.ToString());
            }
            return MetinKumesi(satirlar);
        }
        #endregion

        #region Orders
        /// Orders of the given type and suppliers; with Donustu 0 only those with a line still open.
        SonucKumesi SiparisListesi(Baglam b, int fisTuru, string cariler, int donustu)
        {
            SonucKumesi s = Sorgu(b, "SELECT C.AD, S.ID, S.SIPARIS_TARIH, S.BELGENO, S.GENELTOPLAM FROM SIPARIS S INNER JOIN CARI C ON C.ID=S.CARI WHERE S.FIS_TURU=@FisTuru AND S.DONUSTU=@Donustu AND S.CARI IN (" + IdListesi(cariler) + ") ORDER BY S.SIPARIS_TARIH, S.ID",
                P("@FisTuru", fisTuru, "@Donustu", donustu != 0));
            SonucKumesi k = new SonucKumesi();
            k.Kolonlar.Add(new Kolon("AD", KolonTuru.Metin, 300));
            k.Kolonlar.Add(new Kolon("ID", KolonTuru.Int, 4));
            k.Kolonlar.Add(new Kolon("SIPARIS_TARIH", KolonTuru.DateTime, 8));
            k.Kolonlar.Add(new Kolon("BELGENO", KolonTuru.Metin, 100));
            k.Kolonlar.Add(Kolon.Ondalik("GENELTOPLAM", 18, 2));
            HashSet<int> acik = new HashSet<int>(Kalemler(b, fisTuru, cariler, donustu).Select(r => Convert.ToInt32(r[1])));
            foreach (object[] r in s.Satirlar)
                if (donustu != 0 || acik.Contains(Convert.ToInt32(r[1])))
                    k.Satirlar.Add(r);
            return k;
        }

        /// Lines of those orders: ID, SIPARIS, BARKOD (first barcode of the line's unit), STOK_AD,
        /// KALAN (still to deliver), TESLIM (0, filled in by the handheld).
        List<object[]> Kalemler(Baglam b, int fisTuru, string cariler, int donustu)
        {
            SonucKumesi s = Sorgu(b, "SELECT D.ID, D.SIPARIS, B.BARKOD, ST.AD, D.MIKTAR, D.TESLIM_MIKTAR FROM SIPARIS_DETAY D INNER JOIN SIPARIS S ON S.ID=D.SIPARIS LEFT JOIN STOK ST ON ST.ID=D.STOK LEFT JOIN STOK_BARKOD B ON B.STOK_STOK_BIRIM=D.STOK_STOK_BIRIM WHERE S.FIS_TURU=@FisTuru AND S.DONUSTU=@Donustu AND S.CARI IN (" + IdListesi(cariler) + ") ORDER BY D.SIPARIS, D.ID, B.ID",
                P("@FisTuru", fisTuru, "@Donustu", donustu != 0));
            List<object[]> l = new List<object[]>();
            HashSet<int> gorulen = new HashSet<int>();
            foreach (object[] r in s.Satirlar)
            {
                int id = Convert.ToInt32(r[0]);
                if (!gorulen.Add(id))
                    continue;
                decimal kalan = Ondalik(r[4]) - Ondalik(r[5]);
                if (donustu == 0 && kalan <= 0)
                    continue;
                l.Add(new object[] { id, Convert.ToInt32(r[1]), r[2], r[3], kalan, 0m });
            }
            return l;
        }

        SonucKumesi SiparisKalemListesi(Baglam b, int fisTuru, string cariler, int donustu)
        {
            SonucKumesi k = new SonucKumesi();
            k.Kolonlar.Add(new Kolon("ID", KolonTuru.Int, 4));
            k.Kolonlar.Add(new Kolon("SIPARIS", KolonTuru.Int, 4));
            k.Kolonlar.Add(new Kolon("BARKOD", KolonTuru.Metin, 40));
            k.Kolonlar.Add(new Kolon("STOK_AD", KolonTuru.Metin, 200));
            k.Kolonlar.Add(Kolon.Ondalik("KALAN", 18, 8));
            k.Kolonlar.Add(Kolon.Ondalik("TESLIM", 18, 8));
            k.Satirlar.AddRange(Kalemler(b, fisTuru, cariler, donustu));
            return k;
        }
        #endregion

        /// Prices of one price list that the change log shows changed between the two dates: the
        /// stock (ID), a barcode of the unit, the unit's name, the stock's name and the price. The
        /// fourth argument (@Filtre; the handheld passes '') takes no part.
        SonucKumesi FiyatiDegisenler(Baglam b, DateTime bas, DateTime son, int stokFiyatAd)
        {
            SonucKumesi q = Sorgu(b, "SELECT SEQUNCES, TARIH FROM SEQUNCES_DEGISIKLIK WHERE TABLO='STOK_STOK_BIRIM_FIYAT' ORDER BY ID", new List<Parametre>());
            List<string> idler = new List<string>();
            foreach (object[] r in q.Satirlar)
            {
                if (r[0] is DBNull || r[1] is DBNull)
                    continue;
                DateTime t = Convert.ToDateTime(r[1], CultureInfo.InvariantCulture);
                string id = Convert.ToInt32(r[0]).ToString(CultureInfo.InvariantCulture);
                if (t >= bas && t <= son && !idler.Contains(id))
                    idler.Add(id);
            }
            SonucKumesi k = new SonucKumesi();
            k.Kolonlar.Add(new Kolon("ID", KolonTuru.Int, 4));
            k.Kolonlar.Add(new Kolon("BARKOD", KolonTuru.Metin, 40));
            k.Kolonlar.Add(new Kolon("STOK_BIRIM", KolonTuru.Metin, 100));
            k.Kolonlar.Add(new Kolon("AD", KolonTuru.Metin, 200));
            k.Kolonlar.Add(Kolon.Ondalik("FIYAT", 18, 8));
            if (idler.Count == 0)
                return k;
            SonucKumesi s = Sorgu(b, "SELECT F.ID, SSB.STOK, B.BARKOD, SB.AD, S.AD, F.FIYAT FROM STOK_STOK_BIRIM_FIYAT F INNER JOIN STOK_STOK_BIRIM SSB ON SSB.ID=F.STOK_STOK_BIRIM INNER JOIN STOK S ON S.ID=SSB.STOK INNER JOIN STOK_BIRIM SB ON SB.ID=SSB.STOK_BIRIM LEFT JOIN STOK_BARKOD B ON B.STOK_STOK_BIRIM=SSB.ID WHERE F.STOK_FIYAT_AD=@StokFiyatAd AND F.ID IN (" + string.Join(",", idler.ToArray()) + ") ORDER BY S.AD, F.ID, B.ID",
                P("@StokFiyatAd", stokFiyatAd));
            HashSet<int> gorulen = new HashSet<int>();
            foreach (object[] r in s.Satirlar)
                if (gorulen.Add(Convert.ToInt32(r[0])))
                    k.Satirlar.Add(new object[] { Convert.ToInt32(r[1]), r[2], r[3], r[4], Ondalik(r[5]) });
            return k;
        }

        /// A new id from SEQUNCES (unique across tables).
        int YeniId(Baglam b, string tablo)
        {
            b.Depo.Komut(motor.Cevir(b, "INSERT INTO SEQUNCES (TABLO,TARIH) VALUES (@TABLO,GETDATE())"), P("@TABLO", tablo));
            return Convert.ToInt32(Sorgu(b, "SELECT MAX(ID) FROM SEQUNCES", new List<Parametre>()).Satirlar[0][0]);
        }

        void Kaydet(Baglam b, string sql, List<Parametre> prm)
        {
            b.Depo.Komut(motor.Cevir(b, sql), prm);
        }

        /// Stock card with one unit (CARPAN 1, default) and one barcode; each insert is logged.
        SonucKumesi YeniStok(Baglam b, string barkod, string ad, int stokVergi, int stokBirim)
        {
            bool kendiIslemi = b.IslemNo == 0;
            if (kendiIslemi)
                b.Depo.IslemBaslat();
            try
            {
                int stok = YeniId(b, "STOK");
                int ssb = YeniId(b, "STOK_STOK_BIRIM");
                int brk = YeniId(b, "STOK_BARKOD");
                Kaydet(b, "INSERT INTO STOK (ID,KOD,AD,STOK_VERGI,OTV_ORAN,OTV_TUTAR,TEVKIF,ISKONTO_TUTAR,SERINO_ZORUNLU,SON_ALIS_FIYAT,AKTIF) VALUES (@ID,@KOD,@AD,@STOK_VERGI,0,0,0,0,0,0,1)",
                    P("@ID", stok, "@KOD", "STK-" + stok.ToString(CultureInfo.InvariantCulture), "@AD", ad, "@STOK_VERGI", stokVergi));
                Kaydet(b, "INSERT INTO STOK_STOK_BIRIM (ID,STOK,STOK_BIRIM,CARPAN,VARSAYILAN) VALUES (@ID,@STOK,@STOK_BIRIM,1,1)",
                    P("@ID", ssb, "@STOK", stok, "@STOK_BIRIM", stokBirim));
                Kaydet(b, "INSERT INTO STOK_BARKOD (ID,STOK_STOK_BIRIM,BARKOD) VALUES (@ID,@SSB,@BARKOD)",
                    P("@ID", brk, "@SSB", ssb, "@BARKOD", barkod));
                foreach (object[] log in new[] { new object[] { stok, "STOK" }, new object[] { ssb, "STOK_STOK_BIRIM" }, new object[] { brk, "STOK_BARKOD" } })
                    Kaydet(b, "INSERT INTO SEQUNCES_DEGISIKLIK (KOD_PC,SEQUNCES,KULLANICI,ISLEM,TARIH,TABLO) VALUES (1,@ID,0,1,GETDATE(),@TABLO)",
                        P("@ID", log[0], "@TABLO", log[1]));
                if (kendiIslemi)
                    b.Depo.IslemBitir(true);
                SonucKumesi k = new SonucKumesi();
                k.Kolonlar.Add(new Kolon("STOK", KolonTuru.Int, 4));
                k.Kolonlar.Add(new Kolon("STOK_STOK_BIRIM", KolonTuru.Int, 4));
                k.Kolonlar.Add(new Kolon("STOK_BARKOD", KolonTuru.Int, 4));
                k.Satirlar.Add(new object[] { stok, ssb, brk });
                return k;
            }
            catch
            {
                if (kendiIslemi)
                    b.Depo.IslemBitir(false);
                throw;
            }
        }
    }
}
