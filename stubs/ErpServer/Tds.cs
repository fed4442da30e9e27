/*
 * Stand-in for Microsoft SQL Server (the ERP's database server): the TDS 7.4 wire format, as much
 * of it as System.Data.SqlClient needs. TdsBaglanti reads and writes whole messages over the
 * packets of one client connection; TokenYazici builds the token stream of a reply (LOGINACK,
 * ENVCHANGE, COLMETADATA, ROW, DONE, ERROR, ...); TdsOkuyucu reads LOGIN7 and RPC requests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace ErpServer
{
    static class TdsPaket
    {
        public const byte SqlBatch = 1, Rpc = 3, Yanit = 4, Tm = 14, Login7 = 16, PreLogin = 18;
        public const byte Eom = 0x01, ResetConnection = 0x08, ResetConnectionSkipTran = 0x10;
    }

    /// One client connection: messages in, messages out, split into packets of the agreed size.
    class TdsBaglanti
    {
        readonly Stream akis;
        public int PaketBoyu = 4096;
        byte paketNo = 1;

        public TdsBaglanti(Stream akis)
        {
            this.akis = akis;
        }

        void TamOku(byte[] tampon, int adet)
        {
            int okunan = 0;
            while (okunan < adet)
            {
                int n = akis.Read(tampon, okunan, adet - okunan);
                if (n <= 0)
                    throw new EndOfStreamException();
                okunan += n;
            }
        }

        /// Reads packets up to the end-of-message bit; returns the message type and the status
        /// of its first packet (the reset-connection bits live there).
        public byte MesajOku(out byte[] veri, out byte durum)
        {
            MemoryStream ms = new MemoryStream();
            byte[] baslik = new byte[8];
            byte tip = 0;
            durum = 0;
            bool ilk = true;
            while (true)
            {
                TamOku(baslik, 8);
                int boy = (baslik[2] << 8) | baslik[3];
                if (boy < 8)
                    throw new InvalidDataException("TDS paket boyu hatalı");
                byte[] govde = new byte[boy - 8];
                TamOku(govde, govde.Length);
                ms.Write(govde, 0, govde.Length);
                if (ilk)
                {
                    tip = baslik[0];
                    durum = baslik[1];
                    ilk = false;
                }
                if ((baslik[1] & TdsPaket.Eom) != 0)
                    break;
            }
            veri = ms.ToArray();
            return tip;
        }

        public void MesajYaz(byte tip, byte[] veri)
        {
            int yer = 0;
            int enFazla = PaketBoyu - 8;
            do
            {
                int n = Math.Min(enFazla, veri.Length - yer);
                bool son = yer + n >= veri.Length;
                byte[] paket = new byte[n + 8];
                paket[0] = tip;
                paket[1] = (byte)(son ? TdsPaket.Eom : 0);
                paket[2] = (byte)((n + 8) >> 8);
                paket[3] = (byte)(n + 8);
                // Bytes 4–5 (SPID) and byte 7 (window) stay zero in every packet, whereas SQL
                // Server puts the session's process ID in the SPID field of the packets it sends.
                paket[6] = paketNo++;
                Buffer.BlockCopy(veri, yer, paket, 8, n);
                akis.Write(paket, 0, paket.Length);
                yer += n;
            } while (yer < veri.Length);
            akis.Flush();
        }
    }

    /// Little-endian reader over one request message.
    class TdsOkuyucu
    {
        readonly byte[] veri;
        public int Yer;

        public TdsOkuyucu(byte[] veri, int yer)
        {
            this.veri = veri;
            Yer = yer;
        }

        public bool Bitti { get { return Yer >= veri.Length; } }
        public byte Byte() { return veri[Yer++]; }
        public ushort UShort() { ushort v = BitConverter.ToUInt16(veri, Yer); Yer += 2; return v; }
        public int Int() { int v = BitConverter.ToInt32(veri, Yer); Yer += 4; return v; }
        public uint UInt() { uint v = BitConverter.ToUInt32(veri, Yer); Yer += 4; return v; }
        public long Long() { long v = BitConverter.ToInt64(veri, Yer); Yer += 8; return v; }
        public ulong ULong() { ulong v = BitConverter.ToUInt64(veri, Yer); Yer += 8; return v; }
        public byte[] Bytes(int n) { byte[] b = new byte[n]; Buffer.BlockCopy(veri, Yer, b, 0, n); Yer += n; return b; }
        public string Unicode(int karakter) { string s = Encoding.Unicode.GetString(veri, Yer, karakter * 2); Yer += karakter * 2; return s; }
        public string BVarChar() { return Unicode(Byte()); }

        /// PLP value (nvarchar(max) and the like): total length, then chunks up to a zero chunk.
        public byte[] Plp()
        {
            ulong toplam = ULong();
            if (toplam == 0xFFFFFFFFFFFFFFFF)
                return null;
            MemoryStream ms = new MemoryStream();
            while (true)
            {
                uint parca = UInt();
                if (parca == 0)
                    break;
                ms.Write(veri, Yer, (int)parca);
                Yer += (int)parca;
            }
            return ms.ToArray();
        }

        /// Skips ALL_HEADERS at the start of SQL batch, RPC and transaction requests.
        public void TumBasliklariAtla()
        {
            // The headers are stepped over without being read, so their transaction descriptor and
            // outstanding request count have no effect here, whereas SQL Server reads them.
            int boy = BitConverter.ToInt32(veri, Yer);
            if (boy >= 4 && boy <= veri.Length - Yer)
                Yer += boy;
        }
    }

    /// Builds the token stream of one reply message.
    class TokenYazici
    {
        readonly MemoryStream ms = new MemoryStream();
        /// <summary>
        /// This one fixed collation goes to every nvarchar column and to the collation ENVCHANGE,
        /// whereas SQL Server sends the collation of the database or of each column.
        /// </summary>
        public static readonly byte[] Harmanlama = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        public byte[] Bayt() { return ms.ToArray(); }
        public bool Bos { get { return ms.Length == 0; } }

        public void Byte(byte b) { ms.WriteByte(b); }
        public void UShort(int v) { Byte((byte)v); Byte((byte)(v >> 8)); }
        public void Int(int v) { byte[] b = BitConverter.GetBytes(v); ms.Write(b, 0, 4); }
        public void Long(long v) { byte[] b = BitConverter.GetBytes(v); ms.Write(b, 0, 8); }
        public void Bytes(byte[] b) { ms.Write(b, 0, b.Length); }
        public void BVarChar(string s) { s = s ?? ""; Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void USVarChar(string s) { s = s ?? ""; UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        /// A token whose body starts with its own USHORT length.
        void Uzunluklu(byte token, Action<TokenYazici> govde)
        {
            TokenYazici ic = new TokenYazici();
            govde(ic);
            byte[] b = ic.Bayt();
            Byte(token);
            UShort(b.Length);
            Bytes(b);
        }

        public void EnvChangeMetin(byte tip, string yeni, string eski)
        {
            Uzunluklu(0xE3, t => { t.Byte(tip); t.BVarChar(yeni); t.BVarChar(eski); });
        }

        public void EnvChangeHarmanlama()
        {
            Uzunluklu(0xE3, t => { t.Byte(7); t.Byte((byte)Harmanlama.Length); t.Bytes(Harmanlama); t.Byte(0); });
        }

        /// Begin (8), commit (9) or rollback (10) of a transaction, with its 8-byte descriptor.
        public void EnvChangeIslem(byte tip, long yeni, long eski)
        {
            Uzunluklu(0xE3, t =>
            {
                t.Byte(tip);
                if (yeni == 0) t.Byte(0); else { t.Byte(8); t.Long(yeni); }
                if (eski == 0) t.Byte(0); else { t.Byte(8); t.Long(eski); }
            });
        }

        public void LoginAck(string program)
        {
            Uzunluklu(0xAD, t =>
            {
                t.Byte(1);
                t.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                t.BVarChar(program);
                // The server version after the program name is a fixed value here, whereas SQL
                // Server reports its own build.
                t.Bytes(new byte[] { 12, 0, 0x0F, 0xA0 });
            });
        }

        public void Mesaj(bool hata, int numara, byte sinif, string metin, string sunucu, string prosedur)
        {
            Uzunluklu(hata ? (byte)0xAA : (byte)0xAB, t =>
            {
                t.Int(numara);
                // State and line number are always sent as 1, whereas SQL Server sends the real
                // state of the error and the line of the batch or procedure it came from.
                t.Byte(1);
                t.Byte(sinif);
                t.USVarChar(metin);
                t.BVarChar(sunucu);
                t.BVarChar(prosedur);
                t.Int(1);
            });
        }

        public const int DoneMore = 0x1, DoneError = 0x2, DoneCount = 0x10;
        public const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;

        public void Bitti(byte token, int durum, int komut, long satir)
        {
            Byte(token);
            UShort(durum);
            UShort(komut);
            Long(satir);
        }

        public void ReturnStatus(int deger)
        {
            Byte(0x79);
            Int(deger);
        }

        public void KolonBilgisi(List<Kolon> kolonlar)
        {
            Byte(0x81);
            UShort(kolonlar.Count);
            foreach (Kolon k in kolonlar)
            {
                Int(0);
                // Every column is flagged only as nullable, whereas SQL Server sets the nullable,
                // identity, updateable and other flags per column from its definition.
                UShort(0x0001);
                TipBilgisi(k);
                BVarChar(k.Ad);
            }
        }

        void TipBilgisi(Kolon k)
        {
            switch (k.Tur)
            {
                case KolonTuru.Int: Byte(0x26); Byte((byte)k.Boy); break;
                case KolonTuru.Bit: Byte(0x68); Byte(1); break;
                // Every numeric column is sent with the largest length, 17, whatever its
                // precision, whereas SQL Server uses 5, 9, 13 or 17 bytes by precision; Ondalik
                // below writes the same 17-byte form for each value.
                case KolonTuru.Decimal: Byte(0x6C); Byte(17); Byte(k.Hassasiyet); Byte(k.Olcek); break;
                case KolonTuru.DateTime: Byte(0x6F); Byte(8); break;
                default:
                    Byte(0xE7);
                    UShort(k.Boy);
                    Bytes(Harmanlama);
                    break;
            }
        }

        public void Satir(List<Kolon> kolonlar, object[] degerler)
        {
            Byte(0xD1);
            for (int i = 0; i < kolonlar.Count; i++)
                Deger(kolonlar[i], degerler[i]);
        }

        void Deger(Kolon k, object v)
        {
            bool bos = v == null || v is DBNull;
            switch (k.Tur)
            {
                case KolonTuru.Int:
                    if (bos) { Byte(0); break; }
                    Byte((byte)k.Boy);
                    long l = Convert.ToInt64(v, System.Globalization.CultureInfo.InvariantCulture);
                    if (k.Boy == 4) Int((int)l);
                    else Long(l);
                    break;
                case KolonTuru.Bit:
                    if (bos) { Byte(0); break; }
                    Byte(1);
                    Byte((byte)(Convert.ToBoolean(v, System.Globalization.CultureInfo.InvariantCulture) ? 1 : 0));
                    break;
                case KolonTuru.Decimal:
                    if (bos) { Byte(0); break; }
                    Ondalik(Convert.ToDecimal(v, System.Globalization.CultureInfo.InvariantCulture), k.Olcek);
                    break;
                case KolonTuru.DateTime:
                    if (bos) { Byte(0); break; }
                    DateTime t = Convert.ToDateTime(v, System.Globalization.CultureInfo.InvariantCulture);
                    DateTime taban = new DateTime(1900, 1, 1);
                    int gun = (int)(t.Date - taban).TotalDays;
                    uint tik = (uint)Math.Round((t - t.Date).Ticks / (TimeSpan.TicksPerSecond / 300.0));
                    if (tik >= 300u * 86400u) { tik = 0; gun++; }
                    Byte(8);
                    Int(gun);
                    Int((int)tik);
                    break;
                default:
                    string s = bos ? null : Kolon.Metin(v);
                    if (k.Boy == 0xFFFF)
                    {
                        if (s == null) { Long(-1); break; }
                        byte[] b = Encoding.Unicode.GetBytes(s);
                        Long(b.Length);
                        if (b.Length > 0) { Int(b.Length); Bytes(b); }
                        Int(0);
                    }
                    else
                    {
                        if (s == null) { UShort(0xFFFF); break; }
                        byte[] b = Encoding.Unicode.GetBytes(s);
                        UShort(b.Length);
                        Bytes(b);
                    }
                    break;
            }
        }

        /// numeric(p,s) value: length, sign, then the unscaled magnitude in 16 bytes.
        void Ondalik(decimal d, byte olcek)
        {
            decimal mutlak = Math.Abs(Math.Round(d, olcek, MidpointRounding.AwayFromZero));
            for (int i = 0; i < olcek; i++)
                mutlak *= 10;
            int[] bitler = decimal.GetBits(decimal.Truncate(mutlak));
            Byte(17);
            Byte((byte)(d >= 0 ? 1 : 0));
            Int(bitler[0]);
            Int(bitler[1]);
            Int(bitler[2]);
            Int(0);
        }
    }
}
