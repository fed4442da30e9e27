/*
 * Pairs a table name with a record ID, both kept as strings.
 */
namespace ZalleVik
{
    class DataKayit
    {
        internal string Tablo;
        internal string Id;
        public DataKayit(string tablo, string id)
        {
            this.Tablo = tablo;
            this.Id = id;
        }

    }
}
