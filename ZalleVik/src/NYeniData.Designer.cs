namespace ZalleVik
{
    partial class NYeniData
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NYeniData));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.chkYeniData = new System.Windows.Forms.CheckBox();
            this.chkWifi = new System.Windows.Forms.CheckBox();
            this.btnGonder = new System.Windows.Forms.Button();
            this.groupWifi = new System.Windows.Forms.GroupBox();
            this.txSunucu = new System.Windows.Forms.TextBox();
            this.lbHost = new System.Windows.Forms.Label();
            this.lbAck = new System.Windows.Forms.Label();
            this.groupWifi.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(28, 28);
            this.statusStrip1.Location = new System.Drawing.Point(0, 202);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 13, 0);
            this.statusStrip1.Size = new System.Drawing.Size(286, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // chkYeniData
            // 
            this.chkYeniData.AutoSize = true;
            this.chkYeniData.Location = new System.Drawing.Point(12, 12);
            this.chkYeniData.Name = "chkYeniData";
            this.chkYeniData.Size = new System.Drawing.Size(171, 17);
            this.chkYeniData.TabIndex = 1;
            this.chkYeniData.Text = "Veri Dosyasını Yeniden Oluştur";
            this.chkYeniData.UseVisualStyleBackColor = true;
            // 
            // chkWifi
            // 
            this.chkWifi.AutoSize = true;
            this.chkWifi.Location = new System.Drawing.Point(12, 35);
            this.chkWifi.Name = "chkWifi";
            this.chkWifi.Size = new System.Drawing.Size(171, 17);
            this.chkWifi.TabIndex = 2;
            this.chkWifi.Text = "Wifi Bağlantı Ayarlarını Gönder";
            this.chkWifi.UseVisualStyleBackColor = true;
            this.chkWifi.CheckedChanged += new System.EventHandler(this.chkWifi_CheckedChanged);
            // 
            // btnGonder
            // 
            this.btnGonder.Location = new System.Drawing.Point(8, 165);
            this.btnGonder.Name = "btnGonder";
            this.btnGonder.Size = new System.Drawing.Size(271, 34);
            this.btnGonder.TabIndex = 3;
            this.btnGonder.Text = "Gönder";
            this.btnGonder.UseVisualStyleBackColor = true;
            this.btnGonder.Click += new System.EventHandler(this.btnGonder_Click);
            // 
            // groupWifi
            // 
            this.groupWifi.Controls.Add(this.lbAck);
            this.groupWifi.Controls.Add(this.txSunucu);
            this.groupWifi.Controls.Add(this.lbHost);
            this.groupWifi.Enabled = false;
            this.groupWifi.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.groupWifi.Location = new System.Drawing.Point(8, 58);
            this.groupWifi.Name = "groupWifi";
            this.groupWifi.Size = new System.Drawing.Size(271, 101);
            this.groupWifi.TabIndex = 4;
            this.groupWifi.TabStop = false;
            this.groupWifi.Text = "Cihaz Wifi Sunucu Ayarları";
            // 
            // txSunucu
            // 
            this.txSunucu.Location = new System.Drawing.Point(66, 17);
            this.txSunucu.Name = "txSunucu";
            this.txSunucu.Size = new System.Drawing.Size(199, 21);
            this.txSunucu.TabIndex = 1;
            // 
            // lbHost
            // 
            this.lbHost.AutoSize = true;
            this.lbHost.Location = new System.Drawing.Point(16, 20);
            this.lbHost.Name = "lbHost";
            this.lbHost.Size = new System.Drawing.Size(44, 13);
            this.lbHost.TabIndex = 0;
            this.lbHost.Text = "IP, Port";
            // 
            // lbAck
            // 
            this.lbAck.ForeColor = System.Drawing.Color.DimGray;
            this.lbAck.Location = new System.Drawing.Point(66, 41);
            this.lbAck.Name = "lbAck";
            this.lbAck.Size = new System.Drawing.Size(199, 57);
            this.lbAck.TabIndex = 2;
            this.lbAck.Text = "El terminali üzerinden veritabanı sunucusu bilgisi girilmelidir. IP ve Port bilgis" +
    "i giriniz.";
            // 
            // NYeniData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(286, 224);
            this.Controls.Add(this.groupWifi);
            this.Controls.Add(this.btnGonder);
            this.Controls.Add(this.chkWifi);
            this.Controls.Add(this.chkYeniData);
            this.Controls.Add(this.statusStrip1);
            this.Font = new System.Drawing.Font("Tahoma", 8.142858F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NYeniData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Yeni Data Oluştur";
            this.Load += new System.EventHandler(this.NYeniData_Load);
            this.groupWifi.ResumeLayout(false);
            this.groupWifi.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.CheckBox chkYeniData;
        private System.Windows.Forms.CheckBox chkWifi;
        private System.Windows.Forms.Button btnGonder;
        private System.Windows.Forms.GroupBox groupWifi;
        private System.Windows.Forms.Label lbHost;
        private System.Windows.Forms.TextBox txSunucu;
        private System.Windows.Forms.Label lbAck;
    }
}
