namespace DortaRio
{
    partial class FRM_Flaggen
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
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
            this.PNL_Flaggen = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // PNL_Flaggen
            // 
            this.PNL_Flaggen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PNL_Flaggen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PNL_Flaggen.Location = new System.Drawing.Point(0, 0);
            this.PNL_Flaggen.Name = "PNL_Flaggen";
            this.PNL_Flaggen.Size = new System.Drawing.Size(123, 110);
            this.PNL_Flaggen.TabIndex = 0;
            // 
            // FRM_Flaggen
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(123, 110);
            this.ControlBox = false;
            this.Controls.Add(this.PNL_Flaggen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FRM_Flaggen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FRM_Flaggen_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel PNL_Flaggen;
    }
}
