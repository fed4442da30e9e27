/*
 * Edits one stock document (fis) and its lines (fisDetay) against the local database. The
 * constructor calls dataYukle, which loads or creates the header row, resolves the document type
 * and account, and binds the line table to the grid. FA is set only after that, so control events
 * raised while the form is being filled do not trigger saves. Lines come from barkodOkut or
 * btnStok_Click, pass through the NFisDetay dialog via the shared Veri.rFisDetay row, and are
 * written by hareketSatirKaydet. fisHesapla refreshes the totals fields that fisKaydet copies into
 * the header, so it must run before each header save.
 */
namespace ObtaRio {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Drawing;
	using System.Windows.Forms;
	using Microsoft.WindowsCE.Forms;
	using System.Data;
	public class NFis : System.Windows.Forms.Form {
		/// <summary>
		/// An iFisNo of 0 opens a new, unsaved document of type FisTuru; a positive number loads
		/// that document, and its stored type then overrides FisTuru.
		/// </summary>
		public NFis(int iFisNo, int FisTuru) { fisNo = iFisNo; fisTuru = FisTuru; InitializeComponent(); gridSet fgs = new gridSet();  fgs.butonSetEt(this); dataYukle();
			if (Veri.OsName == "WinCE") { panel4.Visible = false; panel5.Visible = false; }
			// A document whose gonderildi flag is set opens read-only: every control that could
			// add, change or delete data is disabled.
			if (gonderildi) { btnCari.Enabled = false; btnSatirSil.Enabled = false; btnDegis.Enabled = false; btnTemizle.Enabled = false; btnVade.Enabled = false; btnEnter.Enabled = false; btnStok.Enabled  = false; button2.Enabled = false; cmbLokasyon.Enabled = false; dtFisTarihi.Enabled = false; dtVade.Enabled = false; txBelgeNo.Enabled = false; txAltIsk.Enabled = false; txBarkod.Enabled = false; }
			// Enabling FA only now keeps the TextChanged, ValueChanged and SelectedIndexChanged
			// handlers fired during dataYukle from calling fisKaydet.
			FA = true;
			// Documents that already have lines open on the second tab (products) instead of the
			// header tab.
			if (tbFisDetay != null && tbFisDetay.Rows.Count > 0) { Tablar.SelectedIndex = 1; }
		}
#region degiskenler
		/// <summary>
		/// fisNo stays 0 until the first successful fisKaydet, which replaces it with the id
		/// returned by kaydetSatir; many paths test fisNo &gt; 0 to mean the header exists in the
		/// database.
		/// </summary>
		int fisNo = 0; int cariNo = 0; int fisTuru = 1; long cariFiyatId = 0;
		DataTable tbFis = null; DataTable tbFisDetay = null;
		/// <summary>
		/// altIskontoDec holds the parsed document-level discount; Veri.IskontoFormatKontrol writes
		/// it from txAltIsk as the text is typed or changed.
		/// </summary>
		DataRow rFis = null; DataRow rCari = null; DataRow rFisTuru = null; decimal altIskontoDec = 0; 
		bool iade = false;
		/// <summary>
		/// Running totals rebuilt from zero on every fisHesapla call and copied into the header row
		/// by fisKaydet.
		/// </summary>
		decimal tutar = 0, iskontoKalemTutar = 0,iskontoKalemOran = 0, iskontoAltMatrah = 0, iskontoAltOran = 0, iskontoAltTutar = 0, toplamIskonto = 0, kdvMatrahiTutar = 0, kdvTutar = 0, genelToplam = 0;decimal miktarSayisi=0;
		/// <summary>
		/// FA gates formDegisti's auto-save; gonderildi mirrors the header's sent flag and blocks
		/// scanning.
		/// </summary>
		bool FA = false; bool gonderildi = false;
		/// <summary>
		/// Remembers the last text box or date picker that got focus, so btnKly can give focus back
		/// after toggling the keyboard.
		/// </summary>
		object oFKonum;
		System.Diagnostics.Stopwatch Saat = new System.Diagnostics.Stopwatch();
		/// <summary>
		/// giris and iade come from the document type row; only when giris is true and iade is
		/// false is the last purchase price copied into new lines.
		/// </summary>
		bool giris = true;
		#endregion
		void dataYukle() {
			cmbLokasyon.DataSource = Veri.dSet.Tables["lokasyon"]; cmbLokasyon.DisplayMember = "AD"; cmbLokasyon.ValueMember = "ID";
			fisTuruBul();
			if (tbFis == null) { tbFis = new DataTable(); }
			if (tbFisDetay == null) { tbFisDetay = new DataTable(); }
			// The header query filters on fisNo, so for a new document it returns no rows and the
			// branch below builds a default row.
			Veri.VTC.tabloDoldur(ref tbFis, "SELECT F.* FROM fis F LEFT JOIN cari C ON C.ID=F.CARI WHERE F.id=" + fisNo);
			Veri.VTC.tabloDoldur(ref tbFisDetay, "SELECT D.*,S.KOD,S.AD,B.AD STOK_BIRIM_AD,F.fisIskonto FROM fisDetay D Inner Join fis F ON F.id=D.fis Inner Join stok S ON S.ID=D.stok Inner Join stokBirim B ON B.ID=D.stokBirim Where D.fis=" + fisNo);
			tbFisDetay.TableName = "fisDetay"; tbFis.TableName = "fis";
			if (fisNo > 0 && (tbFis.Rows.Count == 0 || tbFis == null)) { MessageBox.Show("Belge Bulunamadı...\r\nTablo : Fis\r\nID=" + fisNo); this.Load += delegate { this.Close(); }; return; }
			if (fisNo == 0 && tbFis.Rows.Count == 0) {
				// A new header defaults to the company's default account (VARSAYILANCARI), the
				// user's location as both location and counter-location, today's date as due date,
				// and zero totals. It is only added to tbFis here; it reaches the database on the
				// first fisKaydet.
				rFis = tbFis.NewRow(); cariNo = int.Parse(Veri.dSet.Tables["firmaSabitleri"].Rows[0]["VARSAYILANCARI"].ToString());
				rFis["fisTuru"] = fisTuru; rFis["lokasyon"] = Veri.kullaniciLokasyon;  rFis["cari"] = 	cariNo;
				rFis["cariAdres"] = 0; rFis["belgeNo"] = ""; rFis["fisTarihi"] = DateTime.Now; rFis["dovizAd"] = 1; rFis["kur"] = 1; rFis["cariPersonel"] = Veri.kullaniciId;
				rFis["satirToplam"] = 0; rFis["satirIskontoToplam"] = 0; rFis["fisIskonto"] = ""; rFis["fisIskontoToplam"] = 0; rFis["kdvToplam"] = 0; rFis["genelToplam"] = 0; rFis["vade"] = DateTime.Now.Date;
				rFis["aciklama"] = ""; rFis["gonderildi"] = false; rFis["fisId"] = 0; rFis["karsiLokasyon"] = Veri.kullaniciLokasyon;
				tbFis.Rows.Add(rFis);
			}
			if (fisNo > 0 && tbFis != null && tbFis.Rows.Count > 0) {
				rFis = tbFis.Rows[0];
				cariNo = int.Parse(rFis["cari"].ToString());
				fisTuru = int.Parse(rFis["fisTuru"].ToString());
				gonderildi = bool.Parse(rFis["gonderildi"].ToString());
			}
			cariBul();
			txBelgeNo.Text = rFis["belgeNo"].ToString();
			if (rCari != null) { txCari.Text = rCari["AD"].ToString(); }
			// Setting this text fires txAltIsk_TextChanged, which re-derives and writes each
			// loaded line's combined discount; formDegisti does nothing at that point because FA
			// is still false.
			txAltIsk.Text = rFis["fisIskonto"].ToString();
			// The default account counts as "none chosen", so a placeholder prompt is shown
			// instead of its name.
			if (rCari != null && rCari["ID"].ToString() == Veri.dSet.Tables["firmaSabitleri"].Rows[0]["VARSAYILANCARI"].ToString()) { txCari.Text = " {Cari kart seçiniz} "; }
			dtFisTarihi.Value = DateTime.Parse(rFis["fisTarihi"].ToString());
			dtVade.Value = DateTime.Parse(rFis["vade"].ToString());
			cmbLokasyon.SelectedValue = rFis["lokasyon"];
			if (tbFisDetay != null) {
				// A saved grid layout is loaded first; the built-in column set is created and
				// saved only when none exists yet.
				gridSet TMset = new gridSet(); TMset.formGorunumYukle(this);
				if (gridHareket.TableStyles.Count == 0) { varsayilanGorunum(); }
				gridHareket.DataSource = tbFisDetay;
				// With stock checking on, Veri.StokKontrolEt marks the grid rows; the button for
				// deleting problem rows is shown only when it returns true.
				if (Veri.stokKontrol) {  
					if (Veri.StokKontrolEt(gridHareket)) { btnTemizle.Visible = true; } else { MessageBox.Show("Problemli satir bulunamadı"); }
				}
			} 
			else { MessageBox.Show("Fiş Detay Oluşamadı"); }
		}

		/// <summary>
		/// Looks up the document type row by fisTuru and sets giris, iade and the captions from it.
		/// </summary>
		void fisTuruBul() {
			DataRow[] rTur = Veri.dSet.Tables["fisTuru"].Select("ID=" + fisTuru.ToString());
			if (rTur.Length > 0) { rFisTuru = rTur[0]; } else {
				// An unknown type id gets a placeholder row added to the shared dataset, treated
				// as incoming (GIRIS 1) and not a return (IADE 0), so later lookups for the same
				// id find it.
				rFisTuru = Veri.dSet.Tables["fisTuru"].NewRow();
				rFisTuru["ID"] = fisTuru; rFisTuru["GIRIS"] = 1; rFisTuru["IADE"] = 0; rFisTuru["AD"] = "Bilinemen Fiş (" + fisTuru.ToString() + ")";
				Veri.dSet.Tables["fisTuru"].Rows.Add(rFisTuru);
			}
			if (rFisTuru["GIRIS"].ToString().Equals("1")) { giris = true; } else { giris = false; }
			if (rFisTuru["IADE"].ToString().Equals("1")) { iade = true; } else { iade = false; }
			lbBelge.Text = rFisTuru["AD"].ToString();
			this.Text = rFisTuru["AD"].ToString();
		}
		void varsayilanGorunum() {
			// MappingName must match tbFisDetay.TableName ("fisDetay", set in dataYukle) for the
			// style to apply to the grid.
			DataGridTableStyle myTableStyle = new DataGridTableStyle(); myTableStyle.MappingName = "fisDetay";
			DataGridTextBoxColumn column1 = new DataGridTextBoxColumn();
			column1.HeaderText = "DetayId"; column1.MappingName = "id"; column1.Format = "#0"; column1.Width = 50; column1.NullText = "Yeni";
			DataGridTextBoxColumn column2 = new DataGridTextBoxColumn();
			column2.HeaderText = "Barkod"; column2.MappingName = "barkod"; column2.Format = "";  column2.Width = 110;
			DataGridTextBoxColumn column3 = new DataGridTextBoxColumn();
			column3.HeaderText = "Stok"; column3.MappingName = "AD"; column3.Format = "";  column3.Width = 110;
			DataGridTextBoxColumn column4 = new DataGridTextBoxColumn();
			column4.HeaderText = "Miktar"; column4.MappingName = "miktar"; column4.Format = "n2"; column4.Width = 50;
			DataGridTextBoxColumn column5 = new DataGridTextBoxColumn();
			column5.HeaderText = "Fiyat"; column5.MappingName = "fiyat"; column5.Format = "n2"; column5.Width = 50;
			DataGridTextBoxColumn column6 = new DataGridTextBoxColumn();
			column6.HeaderText = "İskonto"; column6.MappingName = "iskonto"; column6.Format = ""; column6.Width = 50;
			DataGridTextBoxColumn column7 = new DataGridTextBoxColumn();
			column7.HeaderText = "Kdv"; column7.MappingName = "kdvOran"; column7.Format = "n2"; column7.Width = 50;
			DataGridTextBoxColumn column8 = new DataGridTextBoxColumn();
			column8.HeaderText = "Tutar"; column8.MappingName = "Tutar"; column8.Format = "n2"; column8.Width = 50;
			myTableStyle.GridColumnStyles.Add(column1); myTableStyle.GridColumnStyles.Add(column2); myTableStyle.GridColumnStyles.Add(column3); myTableStyle.GridColumnStyles.Add(column4);
			myTableStyle.GridColumnStyles.Add(column5); myTableStyle.GridColumnStyles.Add(column6); myTableStyle.GridColumnStyles.Add(column7); myTableStyle.GridColumnStyles.Add(column8);
			gridHareket.TableStyles.Add(myTableStyle);
 			// Stores this default layout so later openings load it through formGorunumYukle.
 			gridSet TMset = new gridSet(); TMset.formGorunumKaydet(this);
		}
		/// <summary>
		/// Loads the account row for cariNo and derives its price list id. If no row matches, it
		/// stops when the account table is empty; otherwise it opens the picker and retries with
		/// the chosen account.
		/// </summary>
		void cariBul() {
			DataTable tb = new DataTable();
			Veri.VTC.tabloDoldur(ref tb, "SELECT * FROM cari WHERE ID=" + cariNo);
			if (tb != null && tb.Rows.Count > 0) {
				rCari = tb.Rows[0];
				txCari.Text = rCari["AD"].ToString();
				lbCari.Text = "Kod : " + rCari["KOD"].ToString() + "\r\nAdı : " + rCari["AD"].ToString();
				if (rCari["ID"].ToString() == Veri.dSet.Tables["firmaSabitleri"].Rows[0]["VARSAYILANCARI"].ToString()) { txCari.Text = " {Cari kart seçiniz} "; }
				cariFiyatId = 0;
				// cariFiyatId stays 0 unless STOK_FIYAT_AD holds a number; a positive value is
				// handed to the stock list and line dialogs as the account's price list.
				if (Veri.isNumeric(rCari["STOK_FIYAT_AD"].ToString())) { cariFiyatId = long.Parse(rCari["STOK_FIYAT_AD"].ToString()); }
			}
			else {
				int cariSayisi = Veri.VTC.sqlInt32("SELECT COUNT(ID) FROM cari ", 0);
				if (cariSayisi == 0) { MessageBox.Show("Cari Kart tablosu transfer yapmalısınız"); this.Text = "Kapat"; return; }
				if (cariSayisi > 0 && tb.Rows.Count == 0) { cariDegis(); cariBul(); }
			}
		}
		void btnKapat_Click(object sender, EventArgs e) { if (KapatmaKontrolEt()) { this.Close(); } }
		/// <summary>
		/// Returns true only when the document has no saved lines and the user agrees to delete the
		/// empty header, in which case the result of the delete is returned; in every other case it
		/// returns false and btnKapat_Click leaves the form open.
		/// </summary>
		bool KapatmaKontrolEt() {
			int satirSayisi = Veri.VTC.sqlInt32("SELECT COUNT(*) FROM fisDetay Where fis=" + fisNo.ToString(), 0);
			if (satirSayisi == 0 && MessageBox.Show("Fiş İçerisi Boş Silinsin mi?", "UYARI", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2) == DialogResult.Yes) { return Veri.VTC.sqlCalistir("Delete From fis Where id=" + fisNo.ToString()); }
			return false;
		}
		private void button2_Click(object sender, EventArgs e) { cariDegis(); }
		/// <summary>
		/// The account picker reports its choice through the shared Veri.btnEkleDeger, cleared
		/// first so a closed picker leaves a non-numeric value and the account stays unchanged.
		/// </summary>
		void cariDegis() {
			Veri.btnEkleTip = Veri.ListeTip.cariListe; Veri.btnEkleDeger = "";
			NCari CForm = new NCari(); CForm.ShowDialog(); CForm.Dispose();
			if (Veri.isNumeric(Veri.btnEkleDeger)) { cariNo = int.Parse(Veri.btnEkleDeger); cariBul(); formDegisti(); }
		}
		private void btnEnter_Click(object sender, EventArgs e) { barkodOkut(); }
		/// <summary>
		/// Turns the barcode text into a code and a quantity, finds the stock unit, lets the user
		/// complete the line in NFisDetay, then saves the line and the header.
		/// </summary>
		void barkodOkut() {
			if (gonderildi) return;
			decimal BKMiktar = 0;
			String BKEAN = txBarkod.Text; String[] spl; 
			// "qty*code" form: "3*8690000000000" gives quantity 3 and code "8690000000000"; a
			// non-numeric left part leaves the quantity at 0.
			if (txBarkod.Text.Contains("*")) {
				spl = txBarkod.Text.Split('*');
				if (spl.Length > 1) { if (Veri.isNumeric(spl[0])) { BKMiktar = decimal.Parse(spl[0]); } BKEAN = spl[1]; }
			}
			// Scale labels are 13 characters: the first 7 are the stock code, and the 5 after them
			// are the value. With a weight prefix, the digits "01250" give 1250 / 1000 = 1.25;
			// with the count prefix (teraziBayrakAdet) the same digits give 1250 pieces. A plain
			// barcode matching neither form leaves the quantity at 0.
			if (txBarkod.Text.Trim().Length == 13) { 
				if (Veri.teraziBayrakTartim.Count > 0) { 
					for (int i = 0; i < Veri.teraziBayrakTartim.Count; i++) { 
						if (Veri.teraziBayrakTartim[i].Trim().Length > 0 && txBarkod.Text.Trim().StartsWith(Veri.teraziBayrakTartim[i])) { 
							BKEAN = txBarkod.Text.Trim().Substring(0, 7);
							if (Veri.isNumeric(txBarkod.Text.Trim().Substring(7, 5))) { BKMiktar = decimal.Parse(txBarkod.Text.Trim().Substring(7, 5)) / 1000; }
						}
					}
				}
				if (Veri.teraziBayrakAdet.Trim().Length > 0 && txBarkod.Text.Trim().StartsWith(Veri.teraziBayrakAdet)) { 
					BKEAN = txBarkod.Text.Trim().Substring(0, 7);
					if (Veri.isNumeric(txBarkod.Text.Trim().Substring(7, 5))) { BKMiktar = decimal.Parse(txBarkod.Text.Trim().Substring(7, 5)); }
				}
			}

			// The header is saved first so the new line has a document id; if that save fails (for
			// example with no document number on type 1), fisNo stays 0 and the line is dropped
			// below.
			if (fisNo <= 0) { fisKaydet(); }
			DataRow rwStok = Veri.VTC.barkodBulAlis(BKEAN);
			if (rwStok != null) {
				if (fisNo <= 0) { return; }
				// Price is the last purchase price only for incoming, non-return documents; a null
				// or DBNull value, and every other document type, gives 0.
				decimal fyt = 0; if (giris && !iade) { if (rwStok["SON_ALIS_FIYAT"] == null || rwStok["SON_ALIS_FIYAT"].Equals(DBNull.Value)) { fyt = 0; } else { fyt = decimal.Parse(rwStok["SON_ALIS_FIYAT"].ToString()); } }
				// Line amount is price × quantity, e.g. 12.50 × 1.25 = 15.625.
				decimal ftr = fyt * BKMiktar;
				decimal kdv = 0; if (rwStok["KDV_TOPTAN"].Equals(DBNull.Value)) { kdv = 0; } else { kdv = decimal.Parse(rwStok["KDV_TOPTAN"].ToString()); }
				decimal isk = 0; if (rwStok["ISKONTO_ALIS"] == null) { isk = 0; } else { isk = Veri.VTC.iskontoToDecimal(rwStok["ISKONTO_ALIS"].ToString()); }
				DataRow nRow = tbFisDetay.NewRow();
				nRow["fis"] = fisNo;
				nRow["stok"] = rwStok["STOK"];
				nRow["stokBirim"] = rwStok["STOK_BIRIM"];
				nRow["barkod"] = rwStok["BARKOD"];
				nRow["koliBarkodu"] = rwStok["KOLI_BARKOD"];
				nRow["carpan"] = rwStok["CARPAN"];
				nRow["kab"] = "0";
				nRow["miktar"] = BKMiktar;
				nRow["miktarBedelsiz"] = 0;
				nRow["fiyat"] = fyt;
				nRow["tutar"] = ftr;
				nRow["iskonto"] = rwStok["ISKONTO_ALIS"];
				nRow["iskontoHesap"] = isk;
				nRow["kdvOran"] = kdv;
				// Net amount takes the line discount as a percentage: 15.625 × (100 − 10) / 100 =
				// 14.0625.
				nRow["netTutar"] = ftr * ((100 - isk) / 100);
				nRow["aciklama"] = "";
				nRow["STOK_BIRIM_AD"] = rwStok["STOK_BIRIM_AD"]; nRow["KOD"] = rwStok["KOD"]; nRow["AD"] = rwStok["AD"];
				nRow["fisIskonto"] = txAltIsk.Text.Trim();
				// The dialog edits the row through Veri.rFisDetay; clearing oFKonum stops btnKly
				// from focusing a control on this form while the dialog is open.
				Veri.rFisDetay = nRow; oFKonum = null;
				NFisDetay FDetay = new NFisDetay(giris, iade, cariFiyatId); if (cariFiyatId > 0) { FDetay.stokFiyatAd = cariFiyatId; }
				FDetay.ShowDialog(); FDetay.Dispose();
				// A null Veri.rFisDetay after the dialog means nothing is added; otherwise the row
				// is added to the table, saved, totals recomputed and the header saved with them.
				if (Veri.rFisDetay != null) {
					tbFisDetay.Rows.Add(Veri.rFisDetay);
					if (!hareketSatirKaydet(Veri.rFisDetay)) { tbFisDetay.Rows.Remove(Veri.rFisDetay); }
					fisHesapla(); fisKaydet();
				}
				else { lbAciklama.Text = "Eklenmedi"; }
				txBarkod.Text = "";
				rwStok = null;
			} else {
				// When new stock cards are allowed (YENI_STOK) and the user agrees, a card is
				// opened for the scanned code; if it returns a numeric id, the scan runs again
				// with the barcode box still filled.
				if (Veri.yetkiBul("YENI_STOK") && MessageBox.Show("Stok Bulunamadı...!\r\nYeni Stok Kartı Açılsınmı?", "UYARI", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
					Veri.btnEkleDeger = ""; NStokKart SKart = new NStokKart(BKEAN);
					SKart.ShowDialog(); SKart.Dispose();
					if (Veri.isNumeric(Veri.btnEkleDeger)) { barkodOkut(); } else { MessageBox.Show("StokKartı Tanımlamamadı"); }
				} else {
					lbAciklama.Text = "Barkod Bulunamadı"; lbAciklama.ForeColor = System.Drawing.Color.Yellow;
					// Selecting the whole text lets the next scan overwrite the unmatched barcode.
					txBarkod.Focus(); txBarkod.SelectionStart = 0; txBarkod.SelectionLength = txBarkod.Text.Length;
				}
			}
		}
		private void btnStok_Click(object sender, EventArgs e) {
			// The preset "-1" makes a closed list fail the positive-id test below.
			Veri.btnEkleTip = Veri.ListeTip.stokListe; Veri.btnEkleDeger = "-1";
			NStok SForm = new NStok(); if (cariFiyatId > 0) { SForm.listeFiyatId = cariFiyatId; }
			SForm.ShowDialog(); SForm.Dispose();
			if (Veri.isNumeric(Veri.btnEkleDeger) && int.Parse(Veri.btnEkleDeger) > 0) {
				DataRow rwStok = Veri.VTC.stokBul(int.Parse(Veri.btnEkleDeger));
				if (rwStok != null) {
					if (fisNo <= 0) { fisKaydet(); }
					if (fisNo <= 0) { return; }
					decimal fyt = 0; if (giris && !iade) { if (rwStok["SON_ALIS_FIYAT"].Equals(DBNull.Value)) { fyt = 0; } else { fyt = decimal.Parse(rwStok["SON_ALIS_FIYAT"].ToString()); } }
					// A picked item starts at quantity 1, so the amount equals the price; unlike
					// scanning, only DBNull is checked here.
					decimal ftr = fyt;
					decimal kdv = 0; if (rwStok["KDV_TOPTAN"].Equals(DBNull.Value)) { kdv = 0; } else { kdv = decimal.Parse(rwStok["KDV_TOPTAN"].ToString()); }
					decimal isk = 0; if (rwStok["ISKONTO_ALIS"].Equals(DBNull.Value)) { isk = 0; } else { isk = Veri.VTC.iskontoToDecimal(rwStok["ISKONTO_ALIS"].ToString()); }
					DataRow nRow = tbFisDetay.NewRow();
					nRow["fis"] = fisNo;
					nRow["stok"] = rwStok["STOK"];
					nRow["stokBirim"] = rwStok["STOK_BIRIM"];
					nRow["barkod"] = rwStok["BARKOD"];
					nRow["koliBarkodu"] = rwStok["KOLI_BARKOD"];
					nRow["carpan"] = rwStok["CARPAN"];
					nRow["kab"] = "0";
					nRow["miktar"] = 1;
					nRow["miktarBedelsiz"] = 0;
					nRow["fiyat"] = fyt;
					nRow["tutar"] = ftr;
					nRow["iskonto"] = rwStok["ISKONTO_ALIS"];
					nRow["iskontoHesap"] = isk;
					nRow["kdvOran"] = kdv;
					nRow["netTutar"] = ftr * ((100 - isk) / 100);
					nRow["aciklama"] = "";
					nRow["STOK_BIRIM_AD"] = rwStok["STOK_BIRIM_AD"];
					nRow["KOD"] = rwStok["KOD"];
					nRow["AD"] = rwStok["AD"];
					Veri.rFisDetay = nRow;
					NFisDetay FDetay = new NFisDetay(giris, iade, cariFiyatId);
					FDetay.ShowDialog(); FDetay.Dispose();
					bool eklendi = false;
					// If the database save fails, the row is removed again so the table only holds
					// saved lines before totals are recomputed.
					if (Veri.rFisDetay != null) { tbFisDetay.Rows.Add(Veri.rFisDetay); eklendi= hareketSatirKaydet(Veri.rFisDetay); if (!eklendi) { tbFisDetay.Rows.Remove(Veri.rFisDetay); } fisHesapla(); fisKaydet(); }
					txBarkod.Text = "";
					rwStok = null;
				}
			}
		}
		private void btnCari_Click(object sender, EventArgs e) { cariDegis(); }
		/// <summary>
		/// Enter on a non-empty barcode box starts the scan; marking it handled keeps the key out
		/// of the text box.
		/// </summary>
		private void txBarkod_KeyPress(object sender, KeyPressEventArgs e) { if ((e.KeyChar == '\r') & txBarkod.Text.Trim().Length > 0) { e.Handled = true; barkodOkut(); } }
		private void btnKly_Click(object sender, EventArgs e) {
			// Toggles the on-screen input panel, then puts focus back on the last focused text box
			// or date picker so typing goes there.
			if (klvFis.Enabled) { klvFis.Enabled = false; } else { klvFis.Enabled = true; }
			if (oFKonum != null && oFKonum.GetType().Name == "TextBox") { TextBox txK = (TextBox)oFKonum; txK.Focus(); }
			if (oFKonum != null && oFKonum.GetType().Name == "DateTimePicker") { DateTimePicker dtK = (DateTimePicker)oFKonum; dtK.Focus(); }
		}
		private void dtVade_GotFocus(object sender, EventArgs e) { oFKonum = sender; }
		private void txBelgeNo_GotFocus(object sender, EventArgs e) { oFKonum = sender; }
		private void dtFisTarihi_GotFocus(object sender, EventArgs e) { oFKonum = sender; }
		private void txBarkod_GotFocus(object sender, EventArgs e) { oFKonum = sender; }
		private void Tablar_SelectedIndexChanged(object sender, EventArgs e) {
			// Tab captions carry trailing spaces, so they are trimmed before comparing.
			if (Tablar.TabPages[Tablar.SelectedIndex].Text.Trim() == "Ürünler") { txBarkod.Focus(); }
			if (Tablar.TabPages[Tablar.SelectedIndex].Text.Trim() == "Toplamlar") { txAltIsk.Focus(); }
		}
		/// <summary>
		/// Recomputes all totals from tbFisDetay and writes them into the totals labels. Per line,
		/// with amount 200, line discount 10, document discount 5 and VAT 18: line discount 20,
		/// remainder 180, document discount 9, VAT base 171, VAT 30.78, line total 201.78.
		/// </summary>
		void fisHesapla() {
			tutar = 0; iskontoKalemTutar = 0; iskontoKalemOran = 0; iskontoAltMatrah = 0; iskontoAltOran = 0; iskontoAltTutar = 0; toplamIskonto = 0; kdvMatrahiTutar = 0; kdvTutar = 0; genelToplam = 0;miktarSayisi = 0;
			foreach (DataRow rw in tbFisDetay.Rows) {
				iskontoAltOran = altIskontoDec;
				decimal miktar = decimal.Parse(rw["miktar"].ToString()); miktarSayisi += miktar; decimal Tutar = decimal.Parse(rw["tutar"].ToString()); decimal iskontoHesap = decimal.Parse(rw["iskontoHesap"].ToString());
				// The line discount is parsed from the row's iskonto text, which may hold a
				// discount expression, not read from iskontoHesap.
				decimal iskonto = 0; Veri.IskontoFormatKontrol(rw["iskonto"].ToString(), ref iskonto); decimal kdvOran = decimal.Parse(rw["kdvOran"].ToString());
				decimal _iskKalemTutar = (Tutar / 100) * iskonto; decimal _iskontoAltMatrah = Tutar - _iskKalemTutar; decimal _iskontoAltTutar = (_iskontoAltMatrah / 100) * iskontoAltOran; decimal _iskMatrah = Tutar - (_iskKalemTutar + _iskontoAltTutar);
				decimal _kdvTutar = (_iskMatrah / 100) * kdvOran; decimal _genelToplam = _iskMatrah + _kdvTutar;
				tutar += Tutar; iskontoKalemTutar += _iskKalemTutar; iskontoAltMatrah += _iskontoAltMatrah; iskontoAltTutar += _iskontoAltTutar; kdvMatrahiTutar += _iskMatrah; kdvTutar += _kdvTutar; genelToplam += _genelToplam;
			}
			// The line discount rate is re-derived from the sums, e.g. 20 / 200 × 100 = 10; rates
			// stay 0 when the gross amount or discount is 0, which also avoids dividing by zero.
			if (tutar > 0 && iskontoKalemTutar > 0) { iskontoKalemOran = iskontoKalemTutar / tutar * 100; }
			toplamIskonto = iskontoKalemTutar + iskontoAltTutar; decimal toplamIskOrani = 0;
			if (tutar > 0 && toplamIskonto > 0) { toplamIskOrani = toplamIskonto / tutar * 100; }
			string adisk = "";
			adisk += "Tutar : \r\n";
			adisk += "Kalem İsk. Tutar % " + iskontoKalemOran.ToString("#0.#0") + " : ";
			lbAltIsk.Text = "Alt İsk " + iskontoAltOran.ToString("#0.#0") + " : ";
			string adisk2 = "İSKONTO % " + toplamIskOrani.ToString("#0.#0") + " : \r\n";
			adisk2 += "ARA TOPLAM : \r\n";
			adisk2 += "Kdv Tutar : \r\n";
			adisk2 += "GENEL TOPLAM : \r\n";
			string aTutar = tutar.ToString("#,#0.#0") + "\r\n";
			aTutar += iskontoKalemTutar.ToString("#,#0.#0");
			lbAltIskDeg.Text = iskontoAltTutar.ToString("#,#0.#0") + "\r\n";
			string aIskKod = toplamIskonto.ToString("#,#0.#0") + "\r\n";
			aIskKod += kdvMatrahiTutar.ToString("#,#0.#0") + "\r\n";
			aIskKod += kdvTutar.ToString("#,#0.#0") + "\r\n";
			aIskKod += genelToplam.ToString("#,#0.#0") + "\r\n";

			lbToplam.Text = adisk; lbToplam2.Text = adisk2;
			lbToplamVal.Text = aTutar; lbToplamVal2.Text = aIskKod;
			// The quantity shown is the plain sum of miktar over all lines, regardless of unit.
			lbToplamGenel.Text = "Toplam : " + genelToplam.ToString("#,#0.#0") + "\r\nMiktar : " + miktarSayisi.ToString("#0.#00") ;
		}
		private void gridHareket_CurrentCellChanged(object sender, EventArgs e) { fisHesapla(); }
		/// <summary>
		/// Accepts a key only if the text it would produce is a valid discount expression.
		/// Backspace always passes; spaces, group separators and a second decimal separator are
		/// refused.
		/// </summary>
		private void txAltIsk_KeyPress(object sender, KeyPressEventArgs e) {
			TextBox txK = (TextBox)sender;
			if (e.KeyChar == 8) { e.Handled = false; return; }
			if (e.KeyChar == " ".ToCharArray()[0]) { e.Handled = true; return; }
			if (e.KeyChar.ToString() == System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator) { e.Handled = true; return; }
			if (e.KeyChar.ToString() == System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator && txK.Text.Contains(e.KeyChar)) { e.Handled = true; return; }

			string Kontrol = "";
			// The candidate text puts the key at the caret: appended when the caret is at the end
			// ("5+" plus '3' gives "5+3"), otherwise spliced in place of the current selection.
			if (txK.Text.Trim().Length == 0 | txK.Text.Length == txK.SelectionStart) { Kontrol += txK.Text.Trim() + e.KeyChar; }
			if (txK.SelectionStart < txK.Text.Length) { Kontrol = txK.Text.Substring(0, txK.SelectionStart) + e.KeyChar + txK.Text.Substring(txK.SelectionStart + txK.SelectionLength, txK.Text.Length - (txK.SelectionStart + txK.SelectionLength)); }

			// The format check also writes the parsed value into altIskontoDec as a side effect.
			if (Veri.IskontoFormatKontrol(Kontrol, ref altIskontoDec)) { e.Handled = false; } else { e.Handled = true; }
		}
		private void txBelgeNo_TextChanged(object sender, EventArgs e) { formDegisti(); }
		private void txAltIsk_TextChanged(object sender, EventArgs e) {
			Veri.IskontoFormatKontrol(txAltIsk.Text, ref altIskontoDec);
			iskontoYay(); fisHesapla(); formDegisti();
		}
		/// <summary>
		/// Spreads the document discount onto every line: the line's own discount and the document
		/// discount are joined with "+" and parsed into one value stored in iskontoHesap, then all
		/// lines are updated in a single batch.
		/// </summary>
		void iskontoYay() {
			if (tbFisDetay != null && tbFisDetay.Rows.Count > 0) {
				List<string> SqlLst = new List<string>();
				foreach (DataRow r in tbFisDetay.Rows) {
					decimal ISK = 0; Veri.IskontoFormatKontrol(txAltIsk.Text, ref ISK);
					r["fisIskonto"] = txAltIsk.Text;
					decimal iskontoHesap = 0; Veri.IskontoFormatKontrol(r["iskonto"].ToString() + "+" + txAltIsk.Text, ref iskontoHesap);
					r["iskontoHesap"] = iskontoHesap;
					SqlLst.Add("UPDATE fisDetay SET iskontoHesap=" + Veri.decimaltoStr(iskontoHesap) + " WHERE id=" + r["id"].ToString());
				}
				if (SqlLst.Count > 0) { Veri.VTC.sqlCalistir(SqlLst, "Satir iskonto Güncelle"); }
			}
		}
		private void NFis_Load(object sender, EventArgs e) { fisHesapla(); }
		private void btnKaydet_Click(object sender, EventArgs e) { fisKaydet(); }
		bool fisKaydet() {
			// Document type 1 needs a number typed by the user; other types get one from
			// Veri.FisSeriNo when the box is empty.
			if (txBelgeNo.Text.Trim() == "" && rFisTuru["ID"].ToString() == "1") { lbAciklama.Text = "BelgeNo Girilmedi...!"; MessageBox.Show("Belge No Girmelisiniz....!"); Tablar.SelectedIndex = 0; txBelgeNo.Focus(); return false; }
			if (txBelgeNo.Text.Trim() == "") { txBelgeNo.Text = Veri.FisSeriNo(rFisTuru); }
			rFis["lokasyon"] = cmbLokasyon.SelectedValue; rFis["karsiLokasyon"] = rFis["lokasyon"]; rFis["fisTarihi"] = dtFisTarihi.Value; rFis["belgeNo"] = txBelgeNo.Text.Trim();
			// Header totals are taken from the fields of the last fisHesapla run, so callers
			// recompute before saving.
			rFis["dovizAd"] = 1; rFis["kur"] = 1; rFis["satirToplam"] = kdvMatrahiTutar; rFis["satirIskontoToplam"] = iskontoKalemTutar; rFis["fisIskonto"] = txAltIsk.Text.Trim();
			rFis["fisIskontoToplam"] = iskontoAltTutar; rFis["kdvToplam"] = kdvTutar; rFis["genelToplam"] = genelToplam; rFis["vade"] = dtVade.Value; rFis["cari"] = cariNo;
			lbAciklama.Text = "Kaydediliyor";
			// DoEvents lets the "Kaydediliyor" message paint before the save; kaydetSatir's result
			// becomes fisNo, and any non-positive value is reported as failure.
			Application.DoEvents(); fisNo = Veri.VTC.kaydetSatir(rFis);
			if (fisNo > 0) { return true; }
			return false;
		}
		/// <summary>
		/// Saves one line once the header exists. Before the save it reloads the header into rFis
		/// and stamps every line with the document id and discount text. Afterwards the joined row
		/// is read back and copied into RW, filling its id and the stock code, name and unit name
		/// for the grid. Returns false when fisNo is not positive or kaydetSatir returns −1.
		/// </summary>
		bool hareketSatirKaydet(DataRow RW) {
			if (fisNo > 0) {
				baslikGuncelle(); detayGuncelle();
				int ID = Veri.VTC.kaydetSatir(RW);
				if (ID != -1) {
					DataTable tb = new DataTable();
					Veri.VTC.tabloDoldur(ref tb, "SELECT D.*,S.KOD,S.AD,B.AD STOK_BIRIM_AD,F.fisIskonto FROM fisDetay D Inner Join fis F ON F.Id=D.fis Inner Join stok S ON S.ID=D.stok Inner Join stokBirim B ON B.ID=D.stokBirim Where D.id=" + ID.ToString());
					foreach (DataColumn c in tb.Columns) { RW[c.ColumnName] = tb.Rows[0][c.ColumnName]; }
					lbAciklama.Text = "Kaydedildi [" + fisNo + "]";
					tb.Dispose(); return true;
				} else { return false; }
			} else { return false; }
		}
		/// <summary>
		/// Saves the whole line table, then clears and reloads it from the database; returns false
		/// if the save fails or the reload finds no lines.
		/// </summary>
		bool hareketKaydet() {
			if (fisNo > 0) {
				baslikGuncelle(); detayGuncelle();
				bool Durum = Veri.VTC.tableKaydet(tbFisDetay);
				if (Durum) {
					tbFisDetay.Rows.Clear();
					DataTable tb = new DataTable(); Veri.VTC.tabloDoldur(ref tb, "SELECT D.*,S.KOD,S.AD,B.AD STOK_BIRIM_AD,F.fisIskonto FROM fisDetay D Inner Join fis F ON F.Id=D.fis Inner Join stok S ON S.ID=D.stok Inner Join stokBirim B ON B.ID=D.stokBirim Where D.fis=" + fisNo);
					if (tb != null && tb.Rows.Count > 0) {
						DataTableReader dtr = new DataTableReader(tb);
						tbFisDetay.Load(dtr);
						lbAciklama.Text = "Kaydedildi [" + fisNo + "]";
						tb.Dispose(); return true;
					} else { return false; }
				} else { return false; }
			} else { return false; }
		}
		void detayGuncelle() {
			if (tbFisDetay != null && tbFisDetay.Rows.Count > 0) {
				foreach (DataRow r in tbFisDetay.Rows) { r["fis"] = fisNo; r["fisIskonto"] = txAltIsk.Text.Trim(); }
			}
			tbFisDetay.TableName = "fisDetay";
		}
		/// <summary>
		/// Auto-saves the header on field changes, but only after construction has finished (FA)
		/// and once the document exists in the database.
		/// </summary>
		void formDegisti() { if (FA && fisNo > 0) { fisKaydet(); } }
		void baslikGuncelle() {
			// rFis is replaced with a fresh row read from the database, so later fisKaydet calls
			// write to that row rather than to the one in tbFis.
			DataTable tb = new DataTable(); Veri.VTC.tabloDoldur(ref tb, "SELECT F.* FROM fis F LEFT JOIN cari C ON C.ID=F.CARI WHERE F.ID=" + fisNo);
			tb.TableName = "fis";
			if (tb != null && tb.Rows.Count > 0) { rFis = tb.Rows[0]; }
			tbFis.TableName = "fis";
		}
		private void dtFisTarihi_ValueChanged(object sender, EventArgs e) { formDegisti(); }
		private void dtVade_ValueChanged(object sender, EventArgs e) { formDegisti(); }
		private void btnSatirSil_Click(object sender, EventArgs e) {
			if (tbFisDetay.Rows.Count > 0) {
				DialogResult msr = MessageBox.Show("Seçilen Satır Silinsinmi?", "ONAY", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				if (msr == DialogResult.Yes) {
					// The grid's current row index is used directly as the index into
					// tbFisDetay.Rows.
					DataRow r = tbFisDetay.Rows[gridHareket.CurrentRowIndex];
					int id = 0; if (Veri.isNumeric(r["id"].ToString())) { id = int.Parse(r["id"].ToString()); }
					tbFisDetay.Rows.Remove(r);
					// Lines not yet saved (no numeric id) are only removed from the table; saved
					// ones are also deleted from the database before totals and header are saved.
					if (id > 0) { Veri.VTC.sqlCalistir("Delete From fisDetay Where id=" + id); }
					fisHesapla();
					if (fisNo > 0) { fisKaydet(); }
				}
			}
		}
		private void cmbLokasyon_SelectedIndexChanged(object sender, EventArgs e) { formDegisti(); }
		/// <summary>
		/// Edits the selected line in place through the shared Veri.rFisDetay, then recomputes
		/// totals, saves the line and saves the header in that order.
		/// </summary>
		private void btnDegis_Click(object sender, EventArgs e) {
			if (tbFisDetay.Rows.Count > 0 && gridHareket.CurrentRowIndex >= 0 ) {
				DataRow r = tbFisDetay.Rows[gridHareket.CurrentRowIndex]; 
				Veri.rFisDetay = r;
				NFisDetay FDetay = new NFisDetay(giris, iade, cariFiyatId);
				FDetay.ShowDialog();
				fisHesapla();
				hareketSatirKaydet(Veri.rFisDetay);
				fisKaydet();
				FDetay.Dispose();
			}
		}
		private void btnTemizle_Click(object sender, EventArgs e) {
			if (tbFisDetay.Rows.Count > 0) {
				// Problem rows are those whose aciklama is anything but 'Normal'; their ids are
				// collected into one comma-separated IN list for a single delete.
				DataRow[] tbStokYok = tbFisDetay.Select("aciklama<>'Normal'");
				if (tbStokYok.Length == 0 ) { return; } 
				DialogResult msr = MessageBox.Show("Problemli Satırlar Silinsinmi?", "ONAY", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				if (msr == DialogResult.Yes) {
					string s = "";
					foreach (DataRow r in tbStokYok) { s += r["id"].ToString() + ","; tbFisDetay.Rows.Remove(r); }
					Veri.VTC.sqlCalistir("Delete From fisDetay Where id in (" + s.TrimEnd(',') + ")");
					fisHesapla(); 
					if (fisNo > 0) { fisKaydet(); }
				}
			}
		}
#region Designer Kodlari
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the three tabs (header, products, totals), the bottom bar with status text and
		/// buttons, and the on-screen input panel, and wires the event handlers used above.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.Tablar = new System.Windows.Forms.TabControl();
			this.tbUst = new System.Windows.Forms.TabPage();
			this.lbBelge = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.btnVade = new System.Windows.Forms.Button();
			this.lbTarih = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.cmbLokasyon = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txCari = new System.Windows.Forms.TextBox();
			this.dtVade = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.txBelgeNo = new System.Windows.Forms.TextBox();
			this.dtFisTarihi = new System.Windows.Forms.DateTimePicker();
			this.panel4 = new System.Windows.Forms.Panel();
			this.tbHareket = new System.Windows.Forms.TabPage();
			this.gridHareket = new System.Windows.Forms.DataGrid();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnDegis = new System.Windows.Forms.Button();
			this.btnSatirSil = new System.Windows.Forms.Button();
			this.btnCari = new System.Windows.Forms.Button();
			this.lbToplamGenel = new System.Windows.Forms.Label();
			this.lbCari = new System.Windows.Forms.Label();
			this.btnStok = new System.Windows.Forms.Button();
			this.btnEnter = new System.Windows.Forms.Button();
			this.lbBarkod = new System.Windows.Forms.Label();
			this.txBarkod = new System.Windows.Forms.TextBox();
			this.panel5 = new System.Windows.Forms.Panel();
			this.tbToplam = new System.Windows.Forms.TabPage();
			this.txAltIsk = new System.Windows.Forms.TextBox();
			this.lbToplamVal2 = new System.Windows.Forms.Label();
			this.lbAltIskDeg = new System.Windows.Forms.Label();
			this.lbToplam2 = new System.Windows.Forms.Label();
			this.lbAltIsk = new System.Windows.Forms.Label();
			this.lbToplamVal = new System.Windows.Forms.Label();
			this.lbToplam = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lbAciklama = new System.Windows.Forms.Label();
			this.btnKly = new System.Windows.Forms.Button();
			this.btnKapat = new System.Windows.Forms.Button();
			this.klvFis = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.btnTemizle = new System.Windows.Forms.Button();
			this.Tablar.SuspendLayout();
			this.tbUst.SuspendLayout();
			this.panel3.SuspendLayout();
			this.tbHareket.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tbToplam.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// Tablar
			// 
			this.Tablar.Controls.Add(this.tbUst);
			this.Tablar.Controls.Add(this.tbHareket);
			this.Tablar.Controls.Add(this.tbToplam);
			this.Tablar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Tablar.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.Tablar.Location = new System.Drawing.Point(0, 0);
			this.Tablar.Name = "Tablar";
			this.Tablar.SelectedIndex = 0;
			this.Tablar.Size = new System.Drawing.Size(638, 423);
			this.Tablar.TabIndex = 0;
			this.Tablar.TabStop = false;
			this.Tablar.SelectedIndexChanged += new System.EventHandler(this.Tablar_SelectedIndexChanged);
			// 
			// tbUst
			// 
			this.tbUst.BackColor = System.Drawing.Color.SteelBlue;
			this.tbUst.Controls.Add(this.lbBelge);
			this.tbUst.Controls.Add(this.panel3);
			this.tbUst.Controls.Add(this.panel4);
			this.tbUst.Location = new System.Drawing.Point(4, 23);
			this.tbUst.Name = "tbUst";
			this.tbUst.Size = new System.Drawing.Size(630, 396);
			this.tbUst.Text = "Fatura ";
			// 
			// lbBelge
			// 
			this.lbBelge.BackColor = System.Drawing.Color.SteelBlue;
			this.lbBelge.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbBelge.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
			this.lbBelge.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(197)))), ((int)(((byte)(240)))));
			this.lbBelge.Location = new System.Drawing.Point(0, 164);
			this.lbBelge.Name = "lbBelge";
			this.lbBelge.Size = new System.Drawing.Size(630, 70);
			this.lbBelge.Text = "Belge";
			this.lbBelge.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.SteelBlue;
			this.panel3.Controls.Add(this.label2);
			this.panel3.Controls.Add(this.btnVade);
			this.panel3.Controls.Add(this.lbTarih);
			this.panel3.Controls.Add(this.button2);
			this.panel3.Controls.Add(this.cmbLokasyon);
			this.panel3.Controls.Add(this.label4);
			this.panel3.Controls.Add(this.label1);
			this.panel3.Controls.Add(this.txCari);
			this.panel3.Controls.Add(this.dtVade);
			this.panel3.Controls.Add(this.label3);
			this.panel3.Controls.Add(this.txBelgeNo);
			this.panel3.Controls.Add(this.dtFisTarihi);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 27);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(630, 137);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.ForeColor = System.Drawing.Color.LightCyan;
			this.label2.Location = new System.Drawing.Point(3, 105);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(50, 22);
			this.label2.Text = "Vade";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// btnVade
			// 
			this.btnVade.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnVade.BackColor = System.Drawing.Color.White;
			this.btnVade.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.btnVade.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
			this.btnVade.Location = new System.Drawing.Point(587, 105);
			this.btnVade.Name = "btnVade";
			this.btnVade.Size = new System.Drawing.Size(40, 22);
			this.btnVade.TabIndex = 19;
			this.btnVade.TabStop = false;
			this.btnVade.Text = "Vade";
			// 
			// lbTarih
			// 
			this.lbTarih.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbTarih.ForeColor = System.Drawing.Color.LightCyan;
			this.lbTarih.Location = new System.Drawing.Point(3, 57);
			this.lbTarih.Name = "lbTarih";
			this.lbTarih.Size = new System.Drawing.Size(50, 22);
			this.lbTarih.Text = "Tarih";
			this.lbTarih.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button2.BackColor = System.Drawing.Color.White;
			this.button2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.button2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
			this.button2.Location = new System.Drawing.Point(587, 9);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(40, 21);
			this.button2.TabIndex = 11;
			this.button2.TabStop = false;
			this.button2.Text = "Cari";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// cmbLokasyon
			// 
			this.cmbLokasyon.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbLokasyon.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.cmbLokasyon.Location = new System.Drawing.Point(59, 33);
			this.cmbLokasyon.Name = "cmbLokasyon";
			this.cmbLokasyon.Size = new System.Drawing.Size(568, 21);
			this.cmbLokasyon.TabIndex = 16;
			this.cmbLokasyon.TabStop = false;
			this.cmbLokasyon.SelectedIndexChanged += new System.EventHandler(this.cmbLokasyon_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label4.ForeColor = System.Drawing.Color.LightCyan;
			this.label4.Location = new System.Drawing.Point(3, 33);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(50, 21);
			this.label4.Text = "Lokasyon";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.ForeColor = System.Drawing.Color.LightCyan;
			this.label1.Location = new System.Drawing.Point(3, 81);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(50, 22);
			this.label1.Text = "Belge No";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txCari
			// 
			this.txCari.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txCari.Enabled = false;
			this.txCari.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.txCari.Location = new System.Drawing.Point(59, 9);
			this.txCari.Name = "txCari";
			this.txCari.Size = new System.Drawing.Size(527, 21);
			this.txCari.TabIndex = 10;
			this.txCari.TabStop = false;
			this.txCari.Text = "{ Cari kart seçiniz }";
			// 
			// dtVade
			// 
			this.dtVade.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dtVade.CustomFormat = "dd.MM.yyyy";
			this.dtVade.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dtVade.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtVade.Location = new System.Drawing.Point(59, 105);
			this.dtVade.Name = "dtVade";
			this.dtVade.ShowUpDown = true;
			this.dtVade.Size = new System.Drawing.Size(527, 22);
			this.dtVade.TabIndex = 6;
			this.dtVade.TabStop = false;
			this.dtVade.ValueChanged += new System.EventHandler(this.dtVade_ValueChanged);
			this.dtVade.GotFocus += new System.EventHandler(this.dtVade_GotFocus);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label3.ForeColor = System.Drawing.Color.LightCyan;
			this.label3.Location = new System.Drawing.Point(3, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(50, 21);
			this.label3.Text = "Cari";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txBelgeNo
			// 
			this.txBelgeNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txBelgeNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.txBelgeNo.Location = new System.Drawing.Point(59, 81);
			this.txBelgeNo.Name = "txBelgeNo";
			this.txBelgeNo.Size = new System.Drawing.Size(574, 21);
			this.txBelgeNo.TabIndex = 4;
			this.txBelgeNo.TabStop = false;
			this.txBelgeNo.TextChanged += new System.EventHandler(this.txBelgeNo_TextChanged);
			this.txBelgeNo.GotFocus += new System.EventHandler(this.txBelgeNo_GotFocus);
			// 
			// dtFisTarihi
			// 
			this.dtFisTarihi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dtFisTarihi.CustomFormat = "dd.MM.yyyy HH:mm";
			this.dtFisTarihi.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dtFisTarihi.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtFisTarihi.Location = new System.Drawing.Point(59, 57);
			this.dtFisTarihi.Name = "dtFisTarihi";
			this.dtFisTarihi.ShowUpDown = true;
			this.dtFisTarihi.Size = new System.Drawing.Size(568, 22);
			this.dtFisTarihi.TabIndex = 1;
			this.dtFisTarihi.TabStop = false;
			this.dtFisTarihi.ValueChanged += new System.EventHandler(this.dtFisTarihi_ValueChanged);
			this.dtFisTarihi.GotFocus += new System.EventHandler(this.dtFisTarihi_GotFocus);
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.SteelBlue;
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(630, 27);
			// 
			// tbHareket
			// 
			this.tbHareket.Controls.Add(this.gridHareket);
			this.tbHareket.Controls.Add(this.panel1);
			this.tbHareket.Controls.Add(this.panel5);
			this.tbHareket.Location = new System.Drawing.Point(4, 23);
			this.tbHareket.Name = "tbHareket";
			this.tbHareket.Size = new System.Drawing.Size(630, 396);
			this.tbHareket.Text = "Ürünler ";
			// 
			// gridHareket
			// 
			this.gridHareket.BackgroundColor = System.Drawing.Color.Gainsboro;
			this.gridHareket.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridHareket.Location = new System.Drawing.Point(0, 105);
			this.gridHareket.Name = "gridHareket";
			this.gridHareket.RowHeadersVisible = false;
			this.gridHareket.Size = new System.Drawing.Size(630, 291);
			this.gridHareket.TabIndex = 4;
			this.gridHareket.TabStop = false;
			this.gridHareket.CurrentCellChanged += new System.EventHandler(this.gridHareket_CurrentCellChanged);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.SteelBlue;
			this.panel1.Controls.Add(this.btnDegis);
			this.panel1.Controls.Add(this.btnSatirSil);
			this.panel1.Controls.Add(this.btnCari);
			this.panel1.Controls.Add(this.lbToplamGenel);
			this.panel1.Controls.Add(this.lbCari);
			this.panel1.Controls.Add(this.btnStok);
			this.panel1.Controls.Add(this.btnEnter);
			this.panel1.Controls.Add(this.lbBarkod);
			this.panel1.Controls.Add(this.txBarkod);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 27);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(630, 78);
			// 
			// btnDegis
			// 
			this.btnDegis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDegis.BackColor = System.Drawing.Color.White;
			this.btnDegis.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.btnDegis.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
			this.btnDegis.Location = new System.Drawing.Point(520, 50);
			this.btnDegis.Name = "btnDegis";
			this.btnDegis.Size = new System.Drawing.Size(46, 21);
			this.btnDegis.TabIndex = 15;
			this.btnDegis.TabStop = false;
			this.btnDegis.Text = "Düzelt";
			this.btnDegis.Click += new System.EventHandler(this.btnDegis_Click);
			// 
			// btnSatirSil
			// 
			this.btnSatirSil.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSatirSil.BackColor = System.Drawing.Color.White;
			this.btnSatirSil.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.btnSatirSil.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
			this.btnSatirSil.Location = new System.Drawing.Point(566, 50);
			this.btnSatirSil.Name = "btnSatirSil";
			this.btnSatirSil.Size = new System.Drawing.Size(61, 21);
			this.btnSatirSil.TabIndex = 11;
			this.btnSatirSil.TabStop = false;
			this.btnSatirSil.Text = "Satır Sil";
			this.btnSatirSil.Click += new System.EventHandler(this.btnSatirSil_Click);
			// 
			// btnCari
			// 
			this.btnCari.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCari.BackColor = System.Drawing.Color.White;
			this.btnCari.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.btnCari.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
			this.btnCari.Location = new System.Drawing.Point(587, 2);
			this.btnCari.Name = "btnCari";
			this.btnCari.Size = new System.Drawing.Size(40, 26);
			this.btnCari.TabIndex = 2;
			this.btnCari.TabStop = false;
			this.btnCari.Text = "Cari";
			this.btnCari.Click += new System.EventHandler(this.btnCari_Click);
			// 
			// lbToplamGenel
			// 
			this.lbToplamGenel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lbToplamGenel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.lbToplamGenel.ForeColor = System.Drawing.Color.Gold;
			this.lbToplamGenel.Location = new System.Drawing.Point(0, 52);
			this.lbToplamGenel.Name = "lbToplamGenel";
			this.lbToplamGenel.Size = new System.Drawing.Size(519, 24);
			this.lbToplamGenel.Text = "Toplam";
			this.lbToplamGenel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbCari
			// 
			this.lbCari.BackColor = System.Drawing.Color.SteelBlue;
			this.lbCari.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbCari.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbCari.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.lbCari.Location = new System.Drawing.Point(0, 0);
			this.lbCari.Name = "lbCari";
			this.lbCari.Size = new System.Drawing.Size(630, 28);
			this.lbCari.Text = "Cari";
			// 
			// btnStok
			// 
			this.btnStok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnStok.BackColor = System.Drawing.Color.White;
			this.btnStok.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.btnStok.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
			this.btnStok.Location = new System.Drawing.Point(587, 28);
			this.btnStok.Name = "btnStok";
			this.btnStok.Size = new System.Drawing.Size(40, 21);
			this.btnStok.TabIndex = 8;
			this.btnStok.TabStop = false;
			this.btnStok.Text = "Stok";
			this.btnStok.Click += new System.EventHandler(this.btnStok_Click);
			// 
			// btnEnter
			// 
			this.btnEnter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEnter.BackColor = System.Drawing.Color.White;
			this.btnEnter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.btnEnter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
			this.btnEnter.Location = new System.Drawing.Point(566, 28);
			this.btnEnter.Name = "btnEnter";
			this.btnEnter.Size = new System.Drawing.Size(20, 21);
			this.btnEnter.TabIndex = 7;
			this.btnEnter.TabStop = false;
			this.btnEnter.Text = "«";
			this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
			// 
			// lbBarkod
			// 
			this.lbBarkod.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbBarkod.ForeColor = System.Drawing.Color.LightCyan;
			this.lbBarkod.Location = new System.Drawing.Point(3, 30);
			this.lbBarkod.Name = "lbBarkod";
			this.lbBarkod.Size = new System.Drawing.Size(45, 13);
			this.lbBarkod.Text = "Barkod";
			// 
			// txBarkod
			// 
			this.txBarkod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txBarkod.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.txBarkod.Location = new System.Drawing.Point(54, 28);
			this.txBarkod.Name = "txBarkod";
			this.txBarkod.Size = new System.Drawing.Size(513, 21);
			this.txBarkod.TabIndex = 6;
			this.txBarkod.GotFocus += new System.EventHandler(this.txBarkod_GotFocus);
			this.txBarkod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txBarkod_KeyPress);
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.SteelBlue;
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(630, 27);
			// 
			// tbToplam
			// 
			this.tbToplam.Controls.Add(this.txAltIsk);
			this.tbToplam.Controls.Add(this.lbToplamVal2);
			this.tbToplam.Controls.Add(this.lbAltIskDeg);
			this.tbToplam.Controls.Add(this.lbToplam2);
			this.tbToplam.Controls.Add(this.lbAltIsk);
			this.tbToplam.Controls.Add(this.lbToplamVal);
			this.tbToplam.Controls.Add(this.lbToplam);
			this.tbToplam.Location = new System.Drawing.Point(4, 23);
			this.tbToplam.Name = "tbToplam";
			this.tbToplam.Size = new System.Drawing.Size(630, 396);
			this.tbToplam.Text = "Toplamlar ";
			// 
			// txAltIsk
			// 
			this.txAltIsk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txAltIsk.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txAltIsk.Location = new System.Drawing.Point(493, 64);
			this.txAltIsk.MaxLength = 20;
			this.txAltIsk.Name = "txAltIsk";
			this.txAltIsk.Size = new System.Drawing.Size(60, 19);
			this.txAltIsk.TabIndex = 3;
			this.txAltIsk.TabStop = false;
			this.txAltIsk.TextChanged += new System.EventHandler(this.txAltIsk_TextChanged);
			this.txAltIsk.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txAltIsk_KeyPress);
			// 
			// lbToplamVal2
			// 
			this.lbToplamVal2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lbToplamVal2.BackColor = System.Drawing.Color.DimGray;
			this.lbToplamVal2.ForeColor = System.Drawing.Color.White;
			this.lbToplamVal2.Location = new System.Drawing.Point(554, 83);
			this.lbToplamVal2.Name = "lbToplamVal2";
			this.lbToplamVal2.Size = new System.Drawing.Size(73, 72);
			this.lbToplamVal2.Text = "0.00";
			this.lbToplamVal2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbAltIskDeg
			// 
			this.lbAltIskDeg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lbAltIskDeg.BackColor = System.Drawing.Color.Peru;
			this.lbAltIskDeg.ForeColor = System.Drawing.Color.White;
			this.lbAltIskDeg.Location = new System.Drawing.Point(554, 64);
			this.lbAltIskDeg.Name = "lbAltIskDeg";
			this.lbAltIskDeg.Size = new System.Drawing.Size(73, 19);
			this.lbAltIskDeg.Text = "0.00";
			this.lbAltIskDeg.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbToplam2
			// 
			this.lbToplam2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lbToplam2.BackColor = System.Drawing.Color.DimGray;
			this.lbToplam2.ForeColor = System.Drawing.Color.White;
			this.lbToplam2.Location = new System.Drawing.Point(3, 83);
			this.lbToplam2.Name = "lbToplam2";
			this.lbToplam2.Size = new System.Drawing.Size(550, 72);
			this.lbToplam2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbAltIsk
			// 
			this.lbAltIsk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lbAltIsk.BackColor = System.Drawing.Color.Peru;
			this.lbAltIsk.ForeColor = System.Drawing.Color.White;
			this.lbAltIsk.Location = new System.Drawing.Point(3, 64);
			this.lbAltIsk.Name = "lbAltIsk";
			this.lbAltIsk.Size = new System.Drawing.Size(492, 19);
			this.lbAltIsk.Text = "Alt İsk %";
			this.lbAltIsk.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbToplamVal
			// 
			this.lbToplamVal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lbToplamVal.BackColor = System.Drawing.Color.Peru;
			this.lbToplamVal.ForeColor = System.Drawing.Color.White;
			this.lbToplamVal.Location = new System.Drawing.Point(554, 30);
			this.lbToplamVal.Name = "lbToplamVal";
			this.lbToplamVal.Size = new System.Drawing.Size(73, 34);
			this.lbToplamVal.Text = "0.00\r\n0.00";
			this.lbToplamVal.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbToplam
			// 
			this.lbToplam.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lbToplam.BackColor = System.Drawing.Color.Peru;
			this.lbToplam.ForeColor = System.Drawing.Color.White;
			this.lbToplam.Location = new System.Drawing.Point(3, 30);
			this.lbToplam.Name = "lbToplam";
			this.lbToplam.Size = new System.Drawing.Size(550, 34);
			this.lbToplam.Text = "Toplam : \r\nKalem İsk 0 :";
			this.lbToplam.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DimGray;
			this.panel2.Controls.Add(this.btnTemizle);
			this.panel2.Controls.Add(this.lbAciklama);
			this.panel2.Controls.Add(this.btnKly);
			this.panel2.Controls.Add(this.btnKapat);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 423);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(638, 32);
			// 
			// lbAciklama
			// 
			this.lbAciklama.BackColor = System.Drawing.Color.DimGray;
			this.lbAciklama.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbAciklama.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbAciklama.ForeColor = System.Drawing.Color.White;
			this.lbAciklama.Location = new System.Drawing.Point(0, 0);
			this.lbAciklama.Name = "lbAciklama";
			this.lbAciklama.Size = new System.Drawing.Size(526, 32);
			this.lbAciklama.Text = "Açıklama";
			// 
			// btnKly
			// 
			this.btnKly.BackColor = System.Drawing.Color.White;
			this.btnKly.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnKly.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.btnKly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.btnKly.Location = new System.Drawing.Point(526, 0);
			this.btnKly.Name = "btnKly";
			this.btnKly.Size = new System.Drawing.Size(57, 32);
			this.btnKly.TabIndex = 2;
			this.btnKly.TabStop = false;
			this.btnKly.Text = "Klavye";
			this.btnKly.Click += new System.EventHandler(this.btnKly_Click);
			// 
			// btnKapat
			// 
			this.btnKapat.BackColor = System.Drawing.Color.White;
			this.btnKapat.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnKapat.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnKapat.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.btnKapat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.btnKapat.Location = new System.Drawing.Point(583, 0);
			this.btnKapat.Name = "btnKapat";
			this.btnKapat.Size = new System.Drawing.Size(55, 32);
			this.btnKapat.TabIndex = 0;
			this.btnKapat.TabStop = false;
			this.btnKapat.Text = "Kapat";
			this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
			// 
			// btnTemizle
			// 
			this.btnTemizle.BackColor = System.Drawing.Color.Firebrick;
			this.btnTemizle.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnTemizle.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btnTemizle.ForeColor = System.Drawing.Color.White;
			this.btnTemizle.Location = new System.Drawing.Point(406, 0);
			this.btnTemizle.Name = "btnTemizle";
			this.btnTemizle.Size = new System.Drawing.Size(120, 32);
			this.btnTemizle.TabIndex = 3;
			this.btnTemizle.TabStop = false;
			this.btnTemizle.Text = "Problemli Satırları Sil";
			this.btnTemizle.Visible = false;
			this.btnTemizle.Click += new System.EventHandler(this.btnTemizle_Click);
			// 
			// NFis
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Controls.Add(this.Tablar);
			this.Controls.Add(this.panel2);
			this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.Name = "NFis";
			this.Text = "NFis";
			this.TopMost = true;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.NFis_Load);
			this.Tablar.ResumeLayout(false);
			this.tbUst.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.tbHareket.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.tbToplam.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
#endregion
		private System.ComponentModel.IContainer components;
		TabControl Tablar;
		TabPage tbHareket;
		TabPage tbUst;
		Panel panel2;
		protected Label lbAciklama;
		Button btnKapat;
		TabPage tbToplam;
		private Label lbCari;
		private Button btnCari;
		/// <summary>
		/// Bound to tbFisDetay in dataYukle; its current row selects the line for editing and
		/// deleting.
		/// </summary>
		private DataGrid gridHareket;
		private Label lbBarkod;
		private Button btnEnter;
		private TextBox txBarkod;
		private Button btnStok;
		private DateTimePicker dtFisTarihi;
		private Label lbTarih;
		private TextBox txBelgeNo;
		private Label label1;
		private DateTimePicker dtVade;
		private Label label2;
		private Button button2;
		private TextBox txCari;
		private Label label3;
		private ComboBox cmbLokasyon;
		private Label label4;
		private Button btnVade;
		private Button btnKly;
		/// <summary>
		/// Soft input panel toggled by btnKly.
		/// </summary>
		private InputPanel klvFis;
		private Label lbToplamGenel;
		private Label lbToplam;
		private Label lbToplamVal;
		private Label lbAltIsk;
		private TextBox txAltIsk;
		private Label lbToplam2;
		private Label lbToplamVal2;
		private Label lbAltIskDeg;
		private Panel panel1;
		private Button btnSatirSil;
		private Panel panel3;
		private Panel panel4;
		private Panel panel5;
		private Label lbBelge;
		private Button btnDegis;
		/// <summary>
		/// Hidden by default; shown only when the stock check in dataYukle finds problem rows.
		/// </summary>
		private Button btnTemizle;
	}
}
