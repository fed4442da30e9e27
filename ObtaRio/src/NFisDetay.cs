/*
 * Edits one stock voucher line on a handheld form and keeps its totals current while the user
 * types. The constructor reads the shared row Veri.rFisDetay and fills the unit and price lists
 * from the database. It then fills the fields from the row. The FA flag stays false until that
 * loading is done, so change handlers do nothing during setup. After that, every edit of quantity,
 * price, discount, unit or the VAT-included box runs Hesapla, which recomputes the amounts into
 * fields and the totals label. Ekle writes those fields back into the same shared row, and the
 * form can only close through Ekle or the Kapat button.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;

namespace ObtaRio
{
    public class NFisDetay : Form
    {        
        /// <summary>
        /// Set true only at the end of a constructor; the change handlers return at once while it
        /// is false, so control events raised during InitializeComponent and BilgiYukle never run
        /// fiyatGoster or Hesapla.
        /// </summary>
        bool FA;
        DataTable tbBirim;
        DataTable tbFiyat;
        DataTable tbFiyatAd;
        /// <summary>
        /// The same row object as Veri.rFisDetay at construction; reads go through this field,
        /// while Ekle writes through Veri.rFisDetay.
        /// </summary>
        DataRow rFisDetay;
        int stokNo = 0;
        bool giris;
        bool iade;
        /// <summary>
        /// Multiplier of the price-list row the current price came from; price list values are
        /// divided by it to get a price for one base unit.
        /// </summary>
        decimal fiyatCarpan = 1;
        decimal miktar;
        decimal hMiktar;
        decimal IskontoDeger;
        decimal tutar;
        decimal tutarDahil;
        decimal fiyat;
        decimal fiyatDahil;
        decimal iskontoTutar;
        decimal kdvMatrah;
        decimal kdvOran;
        decimal kdvTutar;
        decimal netDahilTutar;
        /// <summary>
        /// Voucher-level discount: altIskStr is the raw text from the row, altIskDec the value
        /// parsed from it, altIskTutar the amount it removed in the last Hesapla.
        /// </summary>
        decimal altIskDec = 0;
        decimal altIskTutar = 0;
        string altIskStr = "";
        /// <summary>
        /// Set by a unit change so the next Hesapla rewrites txFiyat for the new unit; Hesapla
        /// clears it at the end, and while it is set txFiyat_TextChanged does not call Hesapla
        /// again.
        /// </summary>
        bool birimDegisti;
        string toplamMetin = "";
        /// <summary>
        /// Closing is cancelled unless this is true, so only btnKapat_Click and Ekle can close the
        /// form.
        /// </summary>
        bool formkapat = false;
        /// <summary>
        /// Selected price list id; 0 from the caller falls back to Veri.kullaniciFiyatAd.
        /// </summary>
        public long stokFiyatAd = 0;
        /// <summary>
        /// Last text box that got focus, so btnKlyD can give focus back after toggling the input
        /// panel.
        /// </summary>
        object oDKonum;

        /// <summary>
        /// Opens a non-return line; Giris chooses the purchase-price path in BilgiYukle.
        /// </summary>
        public NFisDetay(bool Giris, long fiyatId)
        {
            stokFiyatAd = fiyatId;
            if (stokFiyatAd == 0)
            {
                stokFiyatAd = Veri.kullaniciFiyatAd;
            }
            giris = Giris;
            iade = false;
            rFisDetay = Veri.rFisDetay;
            InitializeComponent();
            // On WinCE the empty top panel is hidden, giving that height to the other controls.
            if (Veri.OsName == "WinCE")
            {
                panel3.Visible = false;
            }
            BilgiYukle();
            FA = true;
        }

        /// <summary>
        /// Same as the other constructor, with Iade also choosing the purchase-price path in
        /// BilgiYukle.
        /// </summary>
        public NFisDetay(bool Giris, bool Iade, long fiyatId)
        {
            stokFiyatAd = fiyatId;
            if (stokFiyatAd == 0)
            {
                stokFiyatAd = Veri.kullaniciFiyatAd;
            }
            giris = Giris;
            iade = Iade;
            rFisDetay = Veri.rFisDetay;
            InitializeComponent();
            if (Veri.OsName == "WinCE")
            {
                panel3.Visible = false;
            }
            BilgiYukle();
            FA = true;
        }
        /// <summary>
        /// Fills the controls from the row. Binding the unit combo comes before setting its
        /// SelectedValue, and the price text from the row, when positive, wins over the price-list
        /// lookup done by fiyatGoster.
        /// </summary>
        void BilgiYukle()
        {
            stokNo = int.Parse(rFisDetay["stok"].ToString());


            kdvOran = decimal.Parse(rFisDetay["kdvOran"].ToString());

            if (tbBirim == null)
            {
                tbBirim = new DataTable();
            }
            if (tbFiyat == null)
            {
                tbFiyat = new DataTable();
            }

            // One row per unit defined for the item, with its multiplier; CarpanBul reads CARPAN
            // from this table.
            Veri.VTC.tabloDoldur(ref tbBirim, @"SELECT SB.ID,SB.AD,SSB.CARPAN,SSB.EN,SSB.BOY,SSB.YUKSEKLIK FROM stokStokBirim SSB " +
                "LEFT JOIN stokBirim SB ON SB.ID=SSB.STOK_BIRIM WHERE SSB.STOK=" + stokNo);
            if (tbBirim != null && tbBirim.Rows.Count > 0)
            {
                cmbBirim.DataSource = tbBirim;
                cmbBirim.DisplayMember = "AD";
                cmbBirim.ValueMember = "ID";
            }
            // Runs when giris is set or iade is set: the price list combo is emptied and disabled,
            // and the item's last purchase price is shown. With no bound items the combo's
            // SelectedIndex stays -1, so fiyatGoster leaves this price alone.
            if (giris || (!giris & iade))
            {
                decimal alisFiyat = Veri.VTC.sqlDec("SELECT SON_ALIS_FIYAT FROM stok WHERE ID=" + stokNo, 0);
                cmbFiyat.DropDownStyle = ComboBoxStyle.DropDown;
                cmbFiyat.DataSource = null;
                cmbFiyat.Text = "Alış";
                cmbFiyat.Enabled = false;
                txFiyat.Text = alisFiyat.ToString("#,#0.#0000");

            }
            else
            {
                // One row per price list per unit; fiyatGoster picks the row matching both
                // selected combos.
                Veri.VTC.tabloDoldur(ref tbFiyat, @"SELECT F.*,A.AD,SSB.CARPAN,SSB.STOK_BIRIM FROM stokStokBirimFiyat F INNER JOIN stokFiyatAd A ON A.ID=F.STOK_FIYAT_AD " +
                    "INNER JOIN stokStokBirim SSB ON SSB.ID=F.STOK_STOK_BIRIM WHERE SSB.STOK=" + stokNo);
                if (tbFiyat != null && tbFiyat.Rows.Count > 0)
                {
                    // Distinct list id and name pairs, so each price list appears once in the
                    // combo even when it has a price for several units.
                    tbFiyatAd = tbFiyat.DefaultView.ToTable(true, new string[] { "STOK_FIYAT_AD", "AD" });
                    cmbFiyat.DropDownStyle = ComboBoxStyle.DropDownList;
                    cmbFiyat.Enabled = true;
                    cmbFiyat.DataSource = tbFiyatAd;
                    cmbFiyat.DisplayMember = "AD";
                    cmbFiyat.ValueMember = "STOK_FIYAT_AD";

                    // Selects the price list matching stokFiyatAd; if none matches, the combo
                    // keeps its default selection.
                    int sira = 0;
                    foreach (DataRowView item in cmbFiyat.Items)
                    {
                        long ID = long.Parse(item["STOK_FIYAT_AD"].ToString());
                        if (ID == stokFiyatAd)
                        {
                            cmbFiyat.SelectedIndex = sira;
                            break;
                        }
                        sira++;
                    }
                }
            }
            lbStok.Text = "S.Kodu : " + rFisDetay["KOD"].ToString() + "\r\nS.Adı : " + rFisDetay["AD"].ToString();
            cmbBirim.SelectedValue = rFisDetay["stokBirim"];
            lbMiktar.Text = "Mevcut";
            // The miktar field keeps the row value even when the box below is shown as 1 for a
            // zero or empty quantity.
            miktar = decimal.Parse(rFisDetay["miktar"].ToString());
            txMiktar.Text = Veri.decimaltoStrEkran(miktar);
            if (txMiktar.Text == "0" || txMiktar.Text == "")
            {
                txMiktar.Text = "1";
            }
            txMiktar.SelectionStart = 0;
            txMiktar.SelectionLength = txMiktar.Text.Length;

            lbCarpan.Text = "Çarp : " + rFisDetay["carpan"].ToString();
            // The voucher-level discount text stays empty when the row holds DBNull.
            if (!rFisDetay["fisIskonto"].Equals(DBNull.Value))
            {
                altIskStr = rFisDetay["fisIskonto"].ToString();
            }
            if (altIskStr.Trim() != null)
            {
                altIskDec = 0;
                Veri.IskontoFormatKontrol(altIskStr, ref altIskDec);
                altIskTutar = 0;
            }
            if (Veri.isNumeric(rFisDetay["fiyat"].ToString()) && decimal.Parse(rFisDetay["fiyat"].ToString()) > 0)
            {
                decimal fyt = decimal.Parse(rFisDetay["fiyat"].ToString());
                txFiyat.Text = Veri.decimaltoStrEkran(fyt);
                // A saved line's price is already in its unit: its multiplier goes in the Tag
                // that Hesapla divides out, as fiyatGoster does.
                if (rFisDetay.RowState != DataRowState.Detached) txFiyat.Tag = rFisDetay["carpan"].ToString();
            }

            else
            {
                fiyatGoster();
            }
            // The line's discount is shown for editing, and the amounts that Ekle writes back come
            // from Hesapla, so they are worked out once here for a line confirmed without any edit.
            txIskonto.Text = rFisDetay["iskonto"].ToString();
            Hesapla();
        }

        /// <summary>
        /// Sets the price for the selected price list and unit. A stored price is divided by its
        /// own row's multiplier and multiplied by the selected unit's: FIYAT 60 stored for CARPAN
        /// 6, shown in a unit of 12, gives (60 / 6) * 12 = 120. The text box shows the VAT-included
        /// or net figure as the row says, and its Tag keeps the unit multiplier that Hesapla later
        /// divides out.
        /// </summary>
        void fiyatGoster()
        {

            if (cmbFiyat.SelectedIndex > -1)
            {
                fiyat = 0;
                fiyatDahil = 0;
                decimal dVergiFiyat = 0;
                bool kdvDahilMi = false;

                // The casts need the bound value columns to hold Int64 values.
                long fiyatAdID = (long)cmbFiyat.SelectedValue;
                long birimID = (long)cmbBirim.SelectedValue;

                DataRow r = tbFiyat.Select("STOK_FIYAT_AD=" + fiyatAdID.ToString() + " And STOK_BIRIM=" + birimID.ToString()).FirstOrDefault();
                if (r != null)
                {
                    if (r["KDV_DAHILMI"].ToString().ToUpper().Equals("TRUE"))
                    {
                        kdvDahilMi = true;
                    }
                    if (Veri.isNumeric(r["CARPAN"].ToString()))
                    {
                        fiyatCarpan = Convert.ToDecimal(r["CARPAN"]);
                    }
                    if (Veri.isNumeric(r["FIYAT"].ToString()))
                    {
                        dVergiFiyat = Convert.ToDecimal(r["FIYAT"]);
                    }

                    chkKdv.Checked = kdvDahilMi;
                    if (kdvDahilMi)
                    {
                        fiyatDahil = (dVergiFiyat / fiyatCarpan) * CarpanBul();
                        // With kdvOran 20, an included price of 120 gives 120 / 1.2 = 100 net.
                        fiyat = fiyatDahil / ((kdvOran + 100) / 100);
                        txFiyat.Text = Veri.decimaltoStrEkran(fiyatDahil);
                        txFiyat.Tag = CarpanBul().ToString();
                    }
                    else
                    {
                        fiyat = (dVergiFiyat / fiyatCarpan) * CarpanBul();
                        fiyatDahil = fiyat * ((kdvOran + 100) / 100);
                        txFiyat.Text = Veri.decimaltoStrEkran(fiyat);
                        txFiyat.Tag = CarpanBul().ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Clears the shared row reference and sets formkapat so Closing does not cancel.
        /// </summary>
        private void btnKapat_Click(object sender, EventArgs e)
        {
            formkapat = true;
            Veri.rFisDetay = null;
            Close();
        }

        /// <summary>
        /// Re-parses the discount, updates its label and recomputes totals; it runs even before FA
        /// is set.
        /// </summary>
        private void txIskonto_TextChanged(object sender, EventArgs e)
        {
            Veri.IskontoFormatKontrol(txIskonto.Text, ref IskontoDeger);
            lbIskonto.Text = "İsk %" + IskontoDeger.ToString("#,#0.#0");
            Hesapla();
        }

        /// <summary>
        /// Builds the text the box would hold after this key, replacing any selection, and accepts
        /// it only if Veri.isNumeric approves. It writes the text itself and always marks the key
        /// handled, then moves the caret to the end. A '*' is turned into the culture's decimal
        /// separator, so a keypad without one can still enter decimals.
        /// </summary>
        private void txFiyat_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            if (e.KeyChar == 0x8) //Backspace
            {
                e.Handled = false;
                return;
            }
            if (e.KeyChar == ' ')
            {
                e.Handled = true;
                return;
            }
            if (e.KeyChar.ToString() == System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator)
            {
                e.Handled = true;
                return;
            }
            if (e.KeyChar.ToString() == System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator
                && tb.Text.Contains(e.KeyChar)) //Virgül ise ve textte varsa hata
            {
                e.Handled = true;
                return;
            }
            string inputText = "";
            string keychar = e.KeyChar.ToString();
            if (keychar == "*")
            {
                keychar = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            }
            // Empty box or caret at the end: append the key.
            if (tb.Text.Trim().Length == 0 | tb.Text.Length == tb.SelectionStart) //Boş ise veya sonuna yazılıyor ise.
            {
                inputText = inputText + tb.Text.Trim() + keychar;
            }

            // Caret inside the text: the key replaces the selected range. For "1234" with the
            // caret after "12" and one character selected, typing 9 gives "1294".
            if (tb.SelectionStart < tb.Text.Length)
            {
                inputText = tb.Text.Substring(0, tb.SelectionStart) + keychar + tb.Text.Substring(tb.SelectionStart + tb.SelectionLength, tb.Text.Length - (tb.SelectionStart + tb.SelectionLength));
            }

            if (!Veri.isNumeric(inputText))
            {

                e.Handled = true;
                return;
            }
            tb.Text = inputText;
            e.Handled = true;
            tb.SelectionStart = tb.Text.Length;

        }

        private void NFisDetay_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same candidate check as txFiyat_KeyPress, but an accepted key is left for the text box
        /// to insert, and '*' is not mapped.
        /// </summary>
        private void txMiktar_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            if (e.KeyChar == 0x8) //Backspace
            {
                e.Handled = false;
                return;
            }
            if (e.KeyChar == ' ')
            {
                e.Handled = true;
                return;
            }
            if (e.KeyChar.ToString() == System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator)
            {
                e.Handled = true;
                return;
            }
            if (e.KeyChar.ToString() == System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator
                && tb.Text.Contains(e.KeyChar)) //Virgül ise ve textte varsa hata
            {
                e.Handled = true;
                return;
            }
            string inputText = "";
            if (tb.Text.Trim().Length == 0 | tb.Text.Length == tb.SelectionStart) //Boş ise veya sonuna yazılıyor ise.
            {
                inputText = inputText + tb.Text.Trim() + e.KeyChar;
            }

            if (tb.SelectionStart < tb.Text.Length)
            {
                inputText = tb.Text.Substring(0, tb.SelectionStart) + e.KeyChar + tb.Text.Substring(tb.SelectionStart + tb.SelectionLength, tb.Text.Length - (tb.SelectionStart + tb.SelectionLength));
            }

            if (!Veri.isNumeric(inputText))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Discount input allows chained values: '*' inserts '.' and '#' inserts '+' at the caret,
        /// so "10+5" can be typed on a keypad. Other keys are accepted only if
        /// Veri.IskontoFormatKontrol returns true for the resulting text.
        /// </summary>
        private void txIskonto_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            if (e.KeyChar == 0x8) //Backspace
            {
                e.Handled = false;
                return;

            }
            if (e.KeyChar == ' ')
            {
                e.Handled = true;
                return;
            }
            if (e.KeyChar.ToString() == System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator)
            {
                e.Handled = true;
                return;
            }
            if (e.KeyChar == '*')
            {
                e.Handled = true;
                if (txIskonto.SelectionStart == txIskonto.Text.Length)
                {
                    txIskonto.Text += ".";
                    txIskonto.SelectionStart = txIskonto.Text.Length;
                }
                else
                {
                    string metin = txIskonto.Text; int konum = txIskonto.SelectionStart;
                    txIskonto.Text = metin.Substring(0, txIskonto.SelectionStart) + "." + metin.Substring(txIskonto.SelectionStart, metin.Length - txIskonto.SelectionStart);
                    txIskonto.SelectionStart = konum + 1;


                }
                return;
            }
            if (e.KeyChar == '#')
            {
                e.Handled = true;
                if (txIskonto.SelectionStart == txIskonto.Text.Length)
                {
                    txIskonto.Text += "+";
                    txIskonto.SelectionStart = txIskonto.Text.Length;
                }
                else
                {
                    string metin = txIskonto.Text; int konum = txIskonto.SelectionStart;
                    txIskonto.Text = metin.Substring(0, txIskonto.SelectionStart) + "+" + metin.Substring(txIskonto.SelectionStart, metin.Length - txIskonto.SelectionStart);
                    txIskonto.SelectionStart = konum + 1;
                }
                return;

            }
            string inputText = "";
            if (tb.Text.Trim().Length == 0 | tb.Text.Length == tb.SelectionStart) //Boş ise veya sonuna yazılıyor ise.
            {
                inputText = inputText + tb.Text.Trim() + e.KeyChar;
            }
            if (tb.SelectionStart < tb.Text.Length)
            {
                inputText = tb.Text.Substring(0, tb.SelectionStart) + e.KeyChar + tb.Text.Substring(tb.SelectionStart + tb.SelectionLength,
                    tb.Text.Length - (tb.SelectionStart + tb.SelectionLength));
            }
            // The call also writes into IskontoDeger through ref; txIskonto_TextChanged parses the
            // final text again right after.
            if (Veri.IskontoFormatKontrol(inputText, ref IskontoDeger))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Recomputes every amount from the controls and writes the totals text. The typed price is
        /// brought to the current unit by dividing by txFiyat.Tag and multiplying by CarpanBul.
        /// When chkKdv is checked it is treated as VAT-included and cut back to net. Worked example
        /// with price 10, quantity 3, discount 10, voucher discount 5 and VAT 20: tutar 30,
        /// discount 3, 27, voucher discount 1.35, sub-total 25.65, VAT 5.13, net 30.78.
        /// </summary>
        void Hesapla()
        {
            decimal dFiyatCarpan = 1;
            decimal dKatsayi = CarpanBul();
            if (txFiyat.Tag != null && Veri.isNumeric(txFiyat.Tag.ToString()))
            {
                dFiyatCarpan = Convert.ToDecimal(txFiyat.Tag);
            }
            // The rate is re-read from the row on every run through Convert.ToInt32, so it is held
            // as a whole number; a non-numeric value counts as 0.
            if (Veri.isNumeric(rFisDetay["kdvOran"].ToString()))
            {
                kdvOran = Convert.ToInt32(rFisDetay["kdvOran"]);
            }
            else
            {
                kdvOran = 0;
            }
            if (Veri.isNumeric(txMiktar.Text))
            {
                miktar = Convert.ToDecimal(txMiktar.Text);
            }
            else
            {
                miktar = 0;
            }
            if (Veri.isNumeric(txFiyat.Text))
            {
                // A missing or non-numeric Tag leaves the divisor at 1. With Tag 12, text 120 and
                // a selected unit of 1, the price becomes (120 / 12) * 1 = 10.
                fiyat = (Convert.ToDecimal(txFiyat.Text) / dFiyatCarpan) * dKatsayi;
            }
            else
            {
                fiyat = 0;
            }
            // Quantity expressed in the base unit: 3 boxes of 12 give 12 * 3 = 36.
            hMiktar = dKatsayi * miktar;
            lbCarpan.Text = "Çrp:" + Veri.decimaltoStr(dKatsayi) + " | HMik:" + Veri.decimaltoStr(hMiktar);
            if (chkKdv.Checked)
            {
                fiyatDahil = fiyat;
                fiyat = fiyat / ((100 + kdvOran) / 100);
            }
            // After a unit change the box is rewritten in the new unit and tagged with it.
            // txFiyat_TextChanged skips Hesapla here because birimDegisti is still set.
            if (birimDegisti)
            {
                if (chkKdv.Checked)
                {
                    txFiyat.Text = fiyatDahil.ToString("#,#0.#0");
                }
                else
                {
                    txFiyat.Text = fiyat.ToString("#,#0.#0");
                }
                txFiyat.Tag = dKatsayi.ToString();
            }

            Veri.IskontoFormatKontrol(txIskonto.Text, ref IskontoDeger);


            tutar = fiyat * miktar;
            tutarDahil = tutar * ((100 + kdvOran) / 100);
            iskontoTutar = (tutar / 100) * IskontoDeger;
            kdvMatrah = tutar - iskontoTutar;
            // The voucher-level discount applies to the amount left after the line discount, not
            // to the gross amount.
            if (altIskDec != 0)
            {
                altIskTutar = (kdvMatrah / 100) * altIskDec;
                kdvMatrah -= altIskTutar;
            }
            kdvTutar = (kdvMatrah / 100) * kdvOran;
            netDahilTutar = kdvMatrah + kdvTutar;
            toplamMetin = "TOPLAM : " + netDahilTutar.ToString("#,#0.#0") + "\r\n";
            toplamMetin += "-------------------------------\r\n";
            toplamMetin += "Tutar : " + tutar.ToString("#,#0.#0") + "\r\n";
            toplamMetin += "İskonto % " + IskontoDeger.ToString("#0.#0") + " : " + iskontoTutar.ToString("#,#0.#0") + "\r\n";
            toplamMetin += "Alt İskonto %" + altIskStr + " : " + altIskTutar.ToString("#,#0.#0") + "\r\n";
            toplamMetin += "Ara Toplam : " + kdvMatrah.ToString("#,#0.#0") + "\r\n";
            toplamMetin += "Kdv %" + kdvOran.ToString("#0") + " : " + kdvTutar.ToString("#,#0.#0") + "\r\n";
            toplamMetin += "Net Dahil Tutar : " + netDahilTutar.ToString("#,#0.#0") + "\r\n";
            lbToplam.Text = toplamMetin;
            birimDegisti = false;
        }

        private void txMiktar_TextChanged(object sender, EventArgs e)
        {
            if (!FA)
            {
                return;
            }
            Hesapla();
        }

        /// <summary>
        /// Skips Hesapla while a unit change is rewriting the price text.
        /// </summary>
        private void txFiyat_TextChanged(object sender, EventArgs e)
        {
            if (!FA)
            {
                return;
            }
            if (!birimDegisti)
            {
                Hesapla();
            }
        }

        /// <summary>
        /// Shows or hides the soft input panel, then gives focus back to the last box recorded by
        /// the GotFocus handlers.
        /// </summary>
        private void btnKlyD_Click(object sender, EventArgs e)
        {
            if (klvFisDetay.Enabled)
            {
                klvFisDetay.Enabled = false;
            }
            else
            {
                klvFisDetay.Enabled = true;
            }

            if (oDKonum != null && oDKonum.GetType().Name == "TextBox")
            {
                TextBox txK = (TextBox)oDKonum;
                txK.Focus();
            }
            else if (oDKonum != null && oDKonum.GetType().Name == "DateTimePicker")
            {
                DateTimePicker dt1 = (DateTimePicker)oDKonum;
                dt1.Focus();
            }
        }

        private void txMiktar_GotFocus(object sender, EventArgs e)
        {
            oDKonum = sender;
        }

        private void txFiyat_GotFocus(object sender, EventArgs e)
        {
            oDKonum = sender;
        }

        private void txIskonto_GotFocus(object sender, EventArgs e)
        {
            oDKonum = sender;
        }

        private void chkKdv_CheckStateChanged(object sender, EventArgs e)
        {
            if (!FA)
            {
                return;
            }
            Hesapla();
        }

        private void btnEkle_Click(object sender, EventArgs e)
        {
            Ekle();
        }

        /// <summary>
        /// Writes the values from the latest Hesapla into the shared row and closes. The
        /// free-of-charge quantity and kab are always reset to 0.
        /// </summary>
        void Ekle()
        {
            Veri.rFisDetay["miktar"] = miktar;
            Veri.rFisDetay["miktarBedelsiz"] = 0;
            Veri.rFisDetay["kab"] = 0;
            Veri.rFisDetay["stokBirim"] = cmbBirim.SelectedValue;
            Veri.rFisDetay["carpan"] = CarpanBul();
            Veri.rFisDetay["fiyat"] = fiyat;
            Veri.rFisDetay["tutar"] = tutar;
            Veri.rFisDetay["iskonto"] = txIskonto.Text;
            decimal iskntHsap = 0;
            // Line discount and voucher discount are joined with '+' into one string, and
            // IskontoFormatKontrol turns it into the value stored as iskontoHesap.
            Veri.IskontoFormatKontrol(txIskonto.Text.Trim() + "+" + altIskStr, ref iskntHsap);
            Veri.rFisDetay["iskontoHesap"] = iskntHsap;
            Veri.rFisDetay["kdvOran"] = kdvOran;
            Veri.rFisDetay["netTutar"] = netDahilTutar;
            Veri.rFisDetay["aciklama"] = txDAciklama.Text.Trim();
            Veri.rFisDetay["STOK_BIRIM_AD"] = cmbBirim.Text;
            formkapat = true;
            Close();

        }
        /// <summary>
        /// Returns the multiplier of the selected unit. If the selected id is not found it falls
        /// back to the first unit row, and a non-numeric CARPAN gives 1. tbBirim must hold at least
        /// one row, since Rows[0] is read first.
        /// </summary>
        decimal CarpanBul()
        {
            decimal sonuc = 1;
            DataRow r = tbBirim.Rows[0];
            DataRow[] rr = tbBirim.Select("ID=" + cmbBirim.SelectedValue);
            if (rr.Length > 0)
            {
                r = rr[0];
            }
            if (Veri.isNumeric(r["CARPAN"].ToString()))
            {
                sonuc = Convert.ToDecimal(r["CARPAN"].ToString());
            }
            return sonuc;
        }

        /// <summary>
        /// A quantity of 0 or 1 puts focus on the quantity box; any other quantity from the row
        /// puts it on the price.
        /// </summary>
        private void NFisDetay_Load(object sender, EventArgs e)
        {
            if (miktar == 1 | miktar == 0)
            {
                txMiktar.Focus();
            }
            else
            {
                txFiyat.Focus();
            }
        }

        /// <summary>
        /// KeyPreview is on, so Enter pressed in any control reaches this handler and confirms the
        /// line through Ekle.
        /// </summary>
        private void NFisDetay_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                Ekle();
                e.Handled = true;
            }
        }

        /// <summary>
        /// A unit change reloads the list price for the new unit and recomputes totals.
        /// birimDegisti makes that Hesapla rewrite the price text for the new unit.
        /// </summary>
        private void cmbBirim_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FA)
            {

                birimDegisti = true;
                fiyatGoster();
                Hesapla();
            }
        }

        private void cmbFiyat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FA)
            {

                fiyatGoster();
            }
        }

        /// <summary>
        /// Only btnKapat_Click and Ekle set formkapat, so other close requests are refused.
        /// </summary>
        private void NFisDetay_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!formkapat)
            {
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and connects the change, focus and key handlers named above. It also
        /// turns on KeyPreview and wires the Closing guard, and runs before FA is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbStok = new System.Windows.Forms.Label();
            this.lbBirim = new System.Windows.Forms.Label();
            this.cmbBirim = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txMiktar = new System.Windows.Forms.TextBox();
            this.lbMiktar = new System.Windows.Forms.Label();
            this.lbCarpan = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnEkle = new System.Windows.Forms.Button();
            this.btnKlyD = new System.Windows.Forms.Button();
            this.btnKapat = new System.Windows.Forms.Button();
            this.lbAciklama = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbFiyat = new System.Windows.Forms.ComboBox();
            this.txFiyat = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txIskonto = new System.Windows.Forms.TextBox();
            this.lbIskonto = new System.Windows.Forms.Label();
            this.chkKdv = new System.Windows.Forms.CheckBox();
            this.lbToplam = new System.Windows.Forms.Label();
            this.klvFisDetay = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.lbDetayAciklama = new System.Windows.Forms.Label();
            this.txDAciklama = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbStok
            // 
            this.lbStok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(117)))), ((int)(((byte)(28)))));
            this.lbStok.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbStok.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.lbStok.ForeColor = System.Drawing.Color.White;
            this.lbStok.Location = new System.Drawing.Point(0, 0);
            this.lbStok.Name = "lbStok";
            this.lbStok.Size = new System.Drawing.Size(638, 27);
            this.lbStok.Text = "Stok Kodu : SG0001\r\nStok Adı : ÜZÜM ÇEKİRDEKSİZ";
            // 
            // lbBirim
            // 
            this.lbBirim.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbBirim.Location = new System.Drawing.Point(3, 56);
            this.lbBirim.Name = "lbBirim";
            this.lbBirim.Size = new System.Drawing.Size(42, 19);
            this.lbBirim.Text = "Birim";
            this.lbBirim.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbBirim
            // 
            this.cmbBirim.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cmbBirim.Location = new System.Drawing.Point(48, 54);
            this.cmbBirim.Name = "cmbBirim";
            this.cmbBirim.Size = new System.Drawing.Size(64, 19);
            this.cmbBirim.TabIndex = 2;
            this.cmbBirim.SelectedIndexChanged += new System.EventHandler(this.cmbBirim_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(3, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 19);
            this.label1.Text = "Miktar";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txMiktar
            // 
            this.txMiktar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txMiktar.Location = new System.Drawing.Point(48, 30);
            this.txMiktar.MaxLength = 7;
            this.txMiktar.Name = "txMiktar";
            this.txMiktar.Size = new System.Drawing.Size(62, 19);
            this.txMiktar.TabIndex = 5;
            this.txMiktar.TextChanged += new System.EventHandler(this.txMiktar_TextChanged);
            this.txMiktar.GotFocus += new System.EventHandler(this.txMiktar_GotFocus);
            this.txMiktar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txMiktar_KeyPress);
            // 
            // lbMiktar
            // 
            this.lbMiktar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbMiktar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(117)))), ((int)(((byte)(28)))));
            this.lbMiktar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbMiktar.ForeColor = System.Drawing.Color.White;
            this.lbMiktar.Location = new System.Drawing.Point(112, 30);
            this.lbMiktar.Name = "lbMiktar";
            this.lbMiktar.Size = new System.Drawing.Size(523, 19);
            this.lbMiktar.Text = "D : 150, G: 200";
            // 
            // lbCarpan
            // 
            this.lbCarpan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbCarpan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(117)))), ((int)(((byte)(28)))));
            this.lbCarpan.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbCarpan.ForeColor = System.Drawing.Color.White;
            this.lbCarpan.Location = new System.Drawing.Point(112, 54);
            this.lbCarpan.Name = "lbCarpan";
            this.lbCarpan.Size = new System.Drawing.Size(523, 19);
            this.lbCarpan.Text = "Çarpan : 12, HMiktar : 12";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DimGray;
            this.panel2.Controls.Add(this.btnEkle);
            this.panel2.Controls.Add(this.btnKlyD);
            this.panel2.Controls.Add(this.btnKapat);
            this.panel2.Controls.Add(this.lbAciklama);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 423);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(638, 32);
            // 
            // btnEkle
            // 
            this.btnEkle.BackColor = System.Drawing.Color.White;
            this.btnEkle.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnEkle.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnEkle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnEkle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btnEkle.Location = new System.Drawing.Point(495, 0);
            this.btnEkle.Name = "btnEkle";
            this.btnEkle.Size = new System.Drawing.Size(45, 32);
            this.btnEkle.TabIndex = 1;
            this.btnEkle.Text = "Ekle";
            this.btnEkle.Click += new System.EventHandler(this.btnEkle_Click);
            // 
            // btnKlyD
            // 
            this.btnKlyD.BackColor = System.Drawing.Color.White;
            this.btnKlyD.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnKlyD.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnKlyD.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btnKlyD.Location = new System.Drawing.Point(540, 0);
            this.btnKlyD.Name = "btnKlyD";
            this.btnKlyD.Size = new System.Drawing.Size(53, 32);
            this.btnKlyD.TabIndex = 2;
            this.btnKlyD.Text = "Klavye.";
            this.btnKlyD.Click += new System.EventHandler(this.btnKlyD_Click);
            // 
            // btnKapat
            // 
            this.btnKapat.BackColor = System.Drawing.Color.White;
            this.btnKapat.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnKapat.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnKapat.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnKapat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.btnKapat.Location = new System.Drawing.Point(593, 0);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(45, 32);
            this.btnKapat.TabIndex = 0;
            this.btnKapat.Text = "Kapat";
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // lbAciklama
            // 
            this.lbAciklama.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbAciklama.ForeColor = System.Drawing.Color.White;
            this.lbAciklama.Location = new System.Drawing.Point(0, 0);
            this.lbAciklama.Name = "lbAciklama";
            this.lbAciklama.Size = new System.Drawing.Size(638, 32);
            this.lbAciklama.Text = "Açıklama";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(3, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 19);
            this.label2.Text = "Fiyat";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbFiyat
            // 
            this.cmbFiyat.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cmbFiyat.Location = new System.Drawing.Point(48, 78);
            this.cmbFiyat.Name = "cmbFiyat";
            this.cmbFiyat.Size = new System.Drawing.Size(64, 19);
            this.cmbFiyat.TabIndex = 11;
            this.cmbFiyat.SelectedIndexChanged += new System.EventHandler(this.cmbFiyat_SelectedIndexChanged);
            // 
            // txFiyat
            // 
            this.txFiyat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txFiyat.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txFiyat.Location = new System.Drawing.Point(112, 78);
            this.txFiyat.Name = "txFiyat";
            this.txFiyat.Size = new System.Drawing.Size(462, 19);
            this.txFiyat.TabIndex = 12;
            this.txFiyat.TextChanged += new System.EventHandler(this.txFiyat_TextChanged);
            this.txFiyat.GotFocus += new System.EventHandler(this.txFiyat_GotFocus);
            this.txFiyat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txFiyat_KeyPress);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(3, 102);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 19);
            this.label3.Text = "İskonto";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txIskonto
            // 
            this.txIskonto.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txIskonto.Location = new System.Drawing.Point(48, 100);
            this.txIskonto.MaxLength = 20;
            this.txIskonto.Name = "txIskonto";
            this.txIskonto.Size = new System.Drawing.Size(62, 19);
            this.txIskonto.TabIndex = 16;
            this.txIskonto.TextChanged += new System.EventHandler(this.txIskonto_TextChanged);
            this.txIskonto.GotFocus += new System.EventHandler(this.txIskonto_GotFocus);
            this.txIskonto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txIskonto_KeyPress);
            // 
            // lbIskonto
            // 
            this.lbIskonto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbIskonto.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(117)))), ((int)(((byte)(28)))));
            this.lbIskonto.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbIskonto.ForeColor = System.Drawing.Color.White;
            this.lbIskonto.Location = new System.Drawing.Point(112, 100);
            this.lbIskonto.Name = "lbIskonto";
            this.lbIskonto.Size = new System.Drawing.Size(523, 19);
            this.lbIskonto.Text = "İsk : %";
            // 
            // chkKdv
            // 
            this.chkKdv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkKdv.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.chkKdv.Location = new System.Drawing.Point(573, 79);
            this.chkKdv.Name = "chkKdv";
            this.chkKdv.Size = new System.Drawing.Size(62, 20);
            this.chkKdv.TabIndex = 25;
            this.chkKdv.Text = "Kdv Dh.";
            this.chkKdv.CheckStateChanged += new System.EventHandler(this.chkKdv_CheckStateChanged);
            // 
            // lbToplam
            // 
            this.lbToplam.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(72)))), ((int)(((byte)(18)))));
            this.lbToplam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbToplam.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbToplam.ForeColor = System.Drawing.Color.White;
            this.lbToplam.Location = new System.Drawing.Point(0, 175);
            this.lbToplam.Name = "lbToplam";
            this.lbToplam.Size = new System.Drawing.Size(638, 248);
            this.lbToplam.Text = "Toplam : 0.00";
            this.lbToplam.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbDetayAciklama
            // 
            this.lbDetayAciklama.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbDetayAciklama.Location = new System.Drawing.Point(3, 124);
            this.lbDetayAciklama.Name = "lbDetayAciklama";
            this.lbDetayAciklama.Size = new System.Drawing.Size(42, 19);
            this.lbDetayAciklama.Text = "Not :";
            this.lbDetayAciklama.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txDAciklama
            // 
            this.txDAciklama.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txDAciklama.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txDAciklama.Location = new System.Drawing.Point(48, 122);
            this.txDAciklama.Name = "txDAciklama";
            this.txDAciklama.Size = new System.Drawing.Size(587, 19);
            this.txDAciklama.TabIndex = 28;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(237)))), ((int)(((byte)(200)))));
            this.panel1.Controls.Add(this.lbStok);
            this.panel1.Controls.Add(this.txDAciklama);
            this.panel1.Controls.Add(this.lbDetayAciklama);
            this.panel1.Controls.Add(this.lbMiktar);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lbIskonto);
            this.panel1.Controls.Add(this.txIskonto);
            this.panel1.Controls.Add(this.txFiyat);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txMiktar);
            this.panel1.Controls.Add(this.lbCarpan);
            this.panel1.Controls.Add(this.lbBirim);
            this.panel1.Controls.Add(this.cmbFiyat);
            this.panel1.Controls.Add(this.cmbBirim);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.chkKdv);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 27);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(638, 148);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(237)))), ((int)(((byte)(200)))));
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(638, 27);
            // 
            // NFisDetay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.lbToplam);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NFisDetay";
            this.Text = "NFisDetay";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.NFisDetay_Load);
            this.Activated += new System.EventHandler(this.NFisDetay_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.NFisDetay_Closing);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NFisDetay_KeyPress);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbStok;
        private System.Windows.Forms.Label lbBirim;
        private System.Windows.Forms.ComboBox cmbBirim;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txMiktar;
        private System.Windows.Forms.Label lbMiktar;
        private System.Windows.Forms.Label lbCarpan;
        private System.Windows.Forms.Panel panel2;
        protected System.Windows.Forms.Label lbAciklama;
        private System.Windows.Forms.Button btnKapat;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbFiyat;
        private System.Windows.Forms.TextBox txFiyat;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txIskonto;
        private System.Windows.Forms.Label lbIskonto;
        private System.Windows.Forms.CheckBox chkKdv;
        private System.Windows.Forms.Label lbToplam;
        private System.Windows.Forms.Button btnEkle;
        private System.Windows.Forms.Button btnKlyD;
        /// <summary>
        /// The soft input panel that btnKlyD_Click shows and hides.
        /// </summary>
        private Microsoft.WindowsCE.Forms.InputPanel klvFisDetay;
        private System.Windows.Forms.Label lbDetayAciklama;
        private System.Windows.Forms.TextBox txDAciklama;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
    }
}
