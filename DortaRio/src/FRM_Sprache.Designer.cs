namespace DortaRio
{
    partial class FRM_Sprache
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_Sprache));
            this.PIC_Hilfe = new System.Windows.Forms.PictureBox();
            this.PIC_Version = new System.Windows.Forms.PictureBox();
            this.PIC_OBMENO_Logo = new System.Windows.Forms.PictureBox();
            this.LBL_Kopf = new System.Windows.Forms.Label();
            this.IMG_List_50x50 = new System.Windows.Forms.ImageList(this.components);
            this.PNL_Daten = new System.Windows.Forms.Panel();
            this.BTN_OK = new OBMENO_Controls.CustomButton();
            this.BTN_Abbruch = new OBMENO_Controls.CustomButton();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Hilfe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Version)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_OBMENO_Logo)).BeginInit();
            this.SuspendLayout();
            // 
            // PIC_Hilfe
            // 
            this.PIC_Hilfe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PIC_Hilfe.BackColor = System.Drawing.Color.Black;
            this.PIC_Hilfe.Image = ((System.Drawing.Image)(resources.GetObject("PIC_Hilfe.Image")));
            this.PIC_Hilfe.Location = new System.Drawing.Point(260, -1);
            this.PIC_Hilfe.Name = "PIC_Hilfe";
            this.PIC_Hilfe.Size = new System.Drawing.Size(33, 33);
            this.PIC_Hilfe.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PIC_Hilfe.TabIndex = 196;
            this.PIC_Hilfe.TabStop = false;
            this.PIC_Hilfe.Click += new System.EventHandler(this.PIC_Hilfe_Click);
            // 
            // PIC_Version
            // 
            this.PIC_Version.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PIC_Version.BackColor = System.Drawing.Color.Black;
            this.PIC_Version.Image = ((System.Drawing.Image)(resources.GetObject("PIC_Version.Image")));
            this.PIC_Version.Location = new System.Drawing.Point(313, -1);
            this.PIC_Version.Name = "PIC_Version";
            this.PIC_Version.Size = new System.Drawing.Size(33, 33);
            this.PIC_Version.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PIC_Version.TabIndex = 195;
            this.PIC_Version.TabStop = false;
            this.PIC_Version.Click += new System.EventHandler(this.PIC_Version_Click);
            // 
            // PIC_OBMENO_Logo
            // 
            this.PIC_OBMENO_Logo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PIC_OBMENO_Logo.BackColor = System.Drawing.Color.Black;
            this.PIC_OBMENO_Logo.Image = ((System.Drawing.Image)(resources.GetObject("PIC_OBMENO_Logo.Image")));
            this.PIC_OBMENO_Logo.Location = new System.Drawing.Point(367, 0);
            this.PIC_OBMENO_Logo.Name = "PIC_OBMENO_Logo";
            this.PIC_OBMENO_Logo.Size = new System.Drawing.Size(33, 33);
            this.PIC_OBMENO_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PIC_OBMENO_Logo.TabIndex = 194;
            this.PIC_OBMENO_Logo.TabStop = false;
            this.PIC_OBMENO_Logo.Click += new System.EventHandler(this.BTN_Abbruch_Click);
            // 
            // LBL_Kopf
            // 
            this.LBL_Kopf.BackColor = System.Drawing.Color.Black;
            this.LBL_Kopf.Dock = System.Windows.Forms.DockStyle.Top;
            this.LBL_Kopf.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Kopf.ForeColor = System.Drawing.Color.White;
            this.LBL_Kopf.Location = new System.Drawing.Point(0, 0);
            this.LBL_Kopf.Name = "LBL_Kopf";
            this.LBL_Kopf.Size = new System.Drawing.Size(412, 33);
            this.LBL_Kopf.TabIndex = 193;
            this.LBL_Kopf.Text = "Länderauswahl";
            this.LBL_Kopf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LBL_Kopf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseDown);
            this.LBL_Kopf.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseMove);
            this.LBL_Kopf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseUp);
            // 
            // IMG_List_50x50
            // 
            this.IMG_List_50x50.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IMG_List_50x50.ImageStream")));
            this.IMG_List_50x50.TransparentColor = System.Drawing.Color.Transparent;
            this.IMG_List_50x50.Images.SetKeyName(0, "rueckpfeil.png");
            // 
            // PNL_Daten
            // 
            this.PNL_Daten.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PNL_Daten.AutoScroll = true;
            this.PNL_Daten.Location = new System.Drawing.Point(1, 37);
            this.PNL_Daten.Name = "PNL_Daten";
            this.PNL_Daten.Size = new System.Drawing.Size(410, 347);
            this.PNL_Daten.TabIndex = 203;
            // 
            // BTN_OK
            // 
            this.BTN_OK.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_OK.ActiveBackgroundImage = null;
            this.BTN_OK.ActiveImageIndex = -1;
            this.BTN_OK.ActiveText = "";
            this.BTN_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_OK.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_OK.BorderColor = System.Drawing.Color.Black;
            this.BTN_OK.CornerRadius = 20;
            this.BTN_OK.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_OK.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_OK.Location = new System.Drawing.Point(335, 393);
            this.BTN_OK.MarkerColor = System.Drawing.Color.Red;
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.TopLeft | OBMENO_Controls.Corners.TopRight) 
            | OBMENO_Controls.Corners.BottomLeft) 
            | OBMENO_Controls.Corners.BottomRight)));
            this.BTN_OK.Size = new System.Drawing.Size(65, 65);
            this.BTN_OK.TabIndex = 198;
            this.BTN_OK.Text = "OK";
            this.BTN_OK.Translate = false;
            this.BTN_OK.UseVisualStyleBackColor = false;
            this.BTN_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // BTN_Abbruch
            // 
            this.BTN_Abbruch.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Abbruch.ActiveBackgroundImage = null;
            this.BTN_Abbruch.ActiveImageIndex = -1;
            this.BTN_Abbruch.ActiveText = "";
            this.BTN_Abbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BTN_Abbruch.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Abbruch.BorderColor = System.Drawing.Color.Black;
            this.BTN_Abbruch.CornerRadius = 20;
            this.BTN_Abbruch.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Abbruch.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Abbruch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Abbruch.ImageIndex = 0;
            this.BTN_Abbruch.ImageList = this.IMG_List_50x50;
            this.BTN_Abbruch.Location = new System.Drawing.Point(12, 393);
            this.BTN_Abbruch.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Abbruch.Name = "BTN_Abbruch";
            this.BTN_Abbruch.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.TopLeft | OBMENO_Controls.Corners.TopRight) 
            | OBMENO_Controls.Corners.BottomLeft) 
            | OBMENO_Controls.Corners.BottomRight)));
            this.BTN_Abbruch.Size = new System.Drawing.Size(65, 65);
            this.BTN_Abbruch.TabIndex = 197;
            this.BTN_Abbruch.Translate = false;
            this.BTN_Abbruch.UseVisualStyleBackColor = false;
            this.BTN_Abbruch.Click += new System.EventHandler(this.BTN_Abbruch_Click);
            // 
            // FRM_Sprache
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 470);
            this.ControlBox = false;
            this.Controls.Add(this.PNL_Daten);
            this.Controls.Add(this.BTN_OK);
            this.Controls.Add(this.BTN_Abbruch);
            this.Controls.Add(this.PIC_Hilfe);
            this.Controls.Add(this.PIC_Version);
            this.Controls.Add(this.PIC_OBMENO_Logo);
            this.Controls.Add(this.LBL_Kopf);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "FRM_Sprache";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FRM_Sprache_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Hilfe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Version)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_OBMENO_Logo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox PIC_Hilfe;
        private System.Windows.Forms.PictureBox PIC_Version;
        private System.Windows.Forms.PictureBox PIC_OBMENO_Logo;
        private OBMENO_Controls.CustomButton BTN_Abbruch;
        private System.Windows.Forms.ImageList IMG_List_50x50;
        private OBMENO_Controls.CustomButton BTN_OK;
        private System.Windows.Forms.Panel PNL_Daten;
        private System.Windows.Forms.Label LBL_Kopf;
    }
}
