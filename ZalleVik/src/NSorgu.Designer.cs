using System.Windows.Forms;

namespace ZalleVik
{
    partial class NSorgu
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NSorgu));
            this.spcn1 = new System.Windows.Forms.SplitContainer();
            this.listTablo = new System.Windows.Forms.ListBox();
            this.spCn2 = new System.Windows.Forms.SplitContainer();
            this.txSorgu = new System.Windows.Forms.TextBox();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.btnCalistir = new System.Windows.Forms.ToolStripButton();
            this.btnKapat = new System.Windows.Forms.ToolStripButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.gridSorgu = new System.Windows.Forms.DataGridView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.txSonuc = new System.Windows.Forms.TextBox();
            this.cmMenuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuTumunuKopyala = new System.Windows.Forms.ToolStripMenuItem();
            this.spcn1.Panel1.SuspendLayout();
            this.spcn1.Panel2.SuspendLayout();
            this.spcn1.SuspendLayout();
            this.spCn2.Panel1.SuspendLayout();
            this.spCn2.Panel2.SuspendLayout();
            this.spCn2.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSorgu)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.cmMenuGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // spcn1
            // 
            this.spcn1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcn1.Location = new System.Drawing.Point(0, 0);
            this.spcn1.Name = "spcn1";
            // 
            // spcn1.Panel1
            // 
            this.spcn1.Panel1.Controls.Add(this.listTablo);
            // 
            // spcn1.Panel2
            // 
            this.spcn1.Panel2.Controls.Add(this.spCn2);
            this.spcn1.Size = new System.Drawing.Size(717, 413);
            this.spcn1.SplitterDistance = 129;
            this.spcn1.TabIndex = 1;
            // 
            // listTablo
            // 
            this.listTablo.BackColor = System.Drawing.Color.LightYellow;
            this.listTablo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listTablo.FormattingEnabled = true;
            this.listTablo.Location = new System.Drawing.Point(0, 0);
            this.listTablo.Name = "listTablo";
            this.listTablo.Size = new System.Drawing.Size(129, 413);
            this.listTablo.TabIndex = 0;
            this.listTablo.DoubleClick += new System.EventHandler(this.listTablo_DoubleClick);
            // 
            // spCn2
            // 
            this.spCn2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spCn2.Location = new System.Drawing.Point(0, 0);
            this.spCn2.Name = "spCn2";
            this.spCn2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spCn2.Panel1
            // 
            this.spCn2.Panel1.Controls.Add(this.txSorgu);
            this.spCn2.Panel1.Controls.Add(this.toolStrip3);
            // 
            // spCn2.Panel2
            // 
            this.spCn2.Panel2.Controls.Add(this.tabControl1);
            this.spCn2.Size = new System.Drawing.Size(584, 413);
            this.spCn2.SplitterDistance = 112;
            this.spCn2.TabIndex = 0;
            // 
            // txSorgu
            // 
            this.txSorgu.BackColor = System.Drawing.Color.LightYellow;
            this.txSorgu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txSorgu.Location = new System.Drawing.Point(0, 25);
            this.txSorgu.Multiline = true;
            this.txSorgu.Name = "txSorgu";
            this.txSorgu.Size = new System.Drawing.Size(584, 87);
            this.txSorgu.TabIndex = 0;
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCalistir,
            this.btnKapat});
            this.toolStrip3.Location = new System.Drawing.Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(584, 25);
            this.toolStrip3.TabIndex = 1;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // btnCalistir
            // 
            this.btnCalistir.Image = ((System.Drawing.Image)(resources.GetObject("btnCalistir.Image")));
            this.btnCalistir.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCalistir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCalistir.Name = "btnCalistir";
            this.btnCalistir.Size = new System.Drawing.Size(63, 22);
            this.btnCalistir.Text = "Çalıştır";
            this.btnCalistir.Click += new System.EventHandler(this.btnCalistir_Click);
            // 
            // btnKapat
            // 
            this.btnKapat.Image = ((System.Drawing.Image)(resources.GetObject("btnKapat.Image")));
            this.btnKapat.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnKapat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(57, 22);
            this.btnKapat.Text = "Kapat";
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(584, 297);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gridSorgu);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(576, 271);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Liste";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // gridSorgu
            // 
            this.gridSorgu.AllowUserToAddRows = false;
            this.gridSorgu.AllowUserToDeleteRows = false;
            this.gridSorgu.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.gridSorgu.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSorgu.ContextMenuStrip = this.cmMenuGrid;
            this.gridSorgu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSorgu.GridColor = System.Drawing.Color.Gainsboro;
            this.gridSorgu.Location = new System.Drawing.Point(3, 3);
            this.gridSorgu.Name = "gridSorgu";
            this.gridSorgu.ReadOnly = true;
            this.gridSorgu.Size = new System.Drawing.Size(570, 265);
            this.gridSorgu.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.txSonuc);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(576, 271);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Sonuç";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // txSonuc
            // 
            this.txSonuc.BackColor = System.Drawing.Color.LightYellow;
            this.txSonuc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txSonuc.Location = new System.Drawing.Point(3, 3);
            this.txSonuc.Multiline = true;
            this.txSonuc.Name = "txSonuc";
            this.txSonuc.Size = new System.Drawing.Size(570, 265);
            this.txSonuc.TabIndex = 1;
            // 
            // cmMenuGrid
            // 
            this.cmMenuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTumunuKopyala});
            this.cmMenuGrid.Name = "cmMenuGrid";
            this.cmMenuGrid.Size = new System.Drawing.Size(181, 48);
            // 
            // menuTumunuKopyala
            // 
            this.menuTumunuKopyala.Name = "menuTumunuKopyala";
            this.menuTumunuKopyala.Size = new System.Drawing.Size(180, 22);
            this.menuTumunuKopyala.Text = "Tümünü Kopyala";
            this.menuTumunuKopyala.Click += new System.EventHandler(this.menuTumunuKopyala_Click);
            // 
            // NSorgu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(717, 413);
            this.Controls.Add(this.spcn1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "NSorgu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sorgu";
            this.Load += new System.EventHandler(this.NSorgu_Load);
            this.spcn1.Panel1.ResumeLayout(false);
            this.spcn1.Panel2.ResumeLayout(false);
            this.spcn1.ResumeLayout(false);
            this.spCn2.Panel1.ResumeLayout(false);
            this.spCn2.Panel1.PerformLayout();
            this.spCn2.Panel2.ResumeLayout(false);
            this.spCn2.ResumeLayout(false);
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSorgu)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.cmMenuGrid.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Data.DataTable tbTablo;
        private vtCE evrakCe;
        private SplitContainer spcn1;
        private ListBox listTablo;
        private SplitContainer spCn2;
        private TextBox txSorgu;
        private ToolStrip toolStrip3;
        private ToolStripButton btnCalistir;
        private DataGridView gridSorgu;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TextBox txSonuc;
        private ToolStripButton btnKapat;
        private ContextMenuStrip cmMenuGrid;
        private ToolStripMenuItem menuTumunuKopyala;
    }
}
