/*
 * Stand-in for Microsoft SQL Server (the ERP's database server): what a statement gives back
 * (result set with typed columns, row count, catalog change or error) and the typed parameters
 * that RPC requests carry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ErpServer
{
    enum KolonTuru { Int, Bit, Decimal, DateTime, Metin }

    /// A result column with SQL Server's type: int/bigint, bit, numeric(p,s), datetime,
    /// nvarchar(n|max).
    class Kolon
    {
        public string Ad;
        public KolonTuru Tur;
        public int Boy;
        public byte Hassasiyet, Olcek;

        public Kolon(string ad, KolonTuru tur, int boy)
        {
            Ad = ad;
            Tur = tur;
            Boy = boy;
        }

        public static Kolon Ondalik(string ad, int hassasiyet, int olcek)
        {
            Kolon k = new Kolon(ad, KolonTuru.Decimal, 17);
            k.Hassasiyet = (byte)Math.Max(1, Math.Min(38, hassasiyet));
            k.Olcek = (byte)Math.Max(0, Math.Min(Math.Min(28, (int)k.Hassasiyet), olcek));
            return k;
        }

        /// The column for the .NET type a value comes back as from the compact stand-in.
        public static Kolon NetTipi(string ad, Type tip)
        {
            if (tip == typeof(int)) return new Kolon(ad, KolonTuru.Int, 4);
            if (tip == typeof(long)) return new Kolon(ad, KolonTuru.Int, 8);
            if (tip == typeof(bool)) return new Kolon(ad, KolonTuru.Bit, 1);
            if (tip == typeof(decimal)) return Ondalik(ad, 38, 8);
            if (tip == typeof(DateTime)) return new Kolon(ad, KolonTuru.DateTime, 8);
            return new Kolon(ad, KolonTuru.Metin, 8000);
        }

        public static string Metin(object v)
        {
            if (v is DateTime)
                return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }
    }

    class SonucKumesi
    {
        public List<Kolon> Kolonlar = new List<Kolon>();
        public List<object[]> Satirlar = new List<object[]>();

        /// Text columns that hold longer values than nvarchar(4000) become nvarchar(max); a numeric
        /// column without a declared type takes the largest scale of its values.
        public void Duzenle(bool[] olcekBul)
        {
            for (int i = 0; i < Kolonlar.Count; i++)
            {
                Kolon k = Kolonlar[i];
                if (k.Tur == KolonTuru.Metin && k.Boy != 0xFFFF)
                {
                    foreach (object[] r in Satirlar)
                        if (r[i] != null && !(r[i] is DBNull) && Metin(r[i]).Length > 4000)
                            k.Boy = 0xFFFF;
                }
                if (k.Tur == KolonTuru.Decimal && olcekBul != null && olcekBul[i])
                {
                    int olcek = 0;
                    foreach (object[] r in Satirlar)
                        if (r[i] is decimal)
                            olcek = Math.Max(olcek, (decimal.GetBits((decimal)r[i])[3] >> 16) & 0xFF);
                    if (Satirlar.Count > 0)
                        Kolonlar[i] = Ondalik(k.Ad, 38, olcek);
                }
            }
        }

        static Kolon Ondalik(string ad, int p, int s) { return Kolon.Ondalik(ad, p, s); }
        static string Metin(object v) { return Kolon.Metin(v); }
    }

    class SqlHatasi : Exception
    {
        public int Numara;
        public string Prosedur;

        public SqlHatasi(int numara, string mesaj) : base(mesaj)
        {
            Numara = numara;
        }
    }

    /// What one statement gave: a result set, a row count, or an error.
    class Sonuc
    {
        public SonucKumesi Kume;
        public long Etkilenen = -1;
        public int Komut;
        public SqlHatasi Hata;
    }

    /// One RPC parameter: name (with @, or empty when positional) and its value as .NET object.
    class Parametre
    {
        public string Ad;
        public object Deger;

        public Parametre(string ad, object deger)
        {
            Ad = ad;
            Deger = deger;
        }

        public static Parametre Oku(TdsOkuyucu r)
        {
            string ad = r.BVarChar();
            // The status flags of the parameter are read and dropped, so a parameter sent by
            // reference is handled as input only, and no RETURNVALUE comes back for it as SQL
            // Server would send.
            r.Byte();
            byte tip = r.Byte();
            object deger = DBNull.Value;
            switch (tip)
            {
                case 0x26: case 0x68: case 0x6F:
                    {
                        r.Byte();
                        int n = r.Byte();
                        if (n == 0) break;
                        if (tip == 0x26) deger = n == 4 ? (object)r.Int() : r.Long();
                        else if (tip == 0x68) deger = r.Byte() != 0;
                        else deger = TarihSaat(r.Int(), r.UInt());
                        break;
                    }
                case 0x6C:
                    {
                        r.Byte();
                        r.Byte();
                        int olcek = r.Byte();
                        int n = r.Byte();
                        if (n == 0) break;
                        bool pozitif = r.Byte() == 1;
                        byte[] b = r.Bytes(n - 1);
                        byte[] on6 = new byte[16];
                        Buffer.BlockCopy(b, 0, on6, 0, Math.Min(16, b.Length));
                        decimal d = new decimal(BitConverter.ToInt32(on6, 0), BitConverter.ToInt32(on6, 4), BitConverter.ToInt32(on6, 8), !pozitif, (byte)olcek);
                        deger = d;
                        break;
                    }
                case 0xE7:
                    {
                        int enFazla = r.UShort();
                        r.Bytes(5);
                        byte[] b;
                        if (enFazla == 0xFFFF)
                            b = r.Plp();
                        else
                        {
                            int n = r.UShort();
                            b = n == 0xFFFF ? null : r.Bytes(n);
                        }
                        if (b == null) break;
                        deger = Encoding.Unicode.GetString(b);
                        break;
                    }
                default:
                    // Only int/bigint, bit, datetime, numeric and nvarchar parameters are read
                    // here; any other type fails with this error, whereas SQL Server accepts the
                    // other TDS parameter types as well.
                    throw new SqlHatasi(8016, "The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Parameter type 0x" + tip.ToString("X2") + " is not supported.");
            }
            return new Parametre(ad, deger);
        }

        static DateTime TarihSaat(int gun, uint tik)
        {
            return new DateTime(1900, 1, 1).AddDays(gun).AddTicks((long)Math.Round(tik * (TimeSpan.TicksPerSecond / 300.0)));
        }
    }
}
