// Stand-in for the maker's on-screen keyboard OBMENOTastatur (not to be had here):
// an edit field holding the box's text. OK writes it back into the box;
// Cancel or Escape closes without writing.
using System;
using System.Windows.Forms;

namespace OBMENOTastatur
{
    public class TastaturAlpha : Form
    {
        private readonly TextBox m_Ziel;

        private readonly TextBox m_Eingabe = new TextBox();

        public TastaturAlpha(TextBox ziel)
        {
            m_Ziel = ziel;
            this.Text = "Tastatur";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new System.Drawing.Size(400, 80);

            m_Eingabe.Dock = DockStyle.Top;
            m_Eingabe.Text = ziel.Text;

            Button ok = new Button();
            ok.Text = "OK";
            ok.Left = 230;
            ok.Top = 40;
            ok.Click += OK_Click;

            Button abbruch = new Button();
            abbruch.Text = "Abbrechen";
            abbruch.Left = 310;
            abbruch.Top = 40;
            abbruch.DialogResult = DialogResult.Cancel;

            this.AcceptButton = ok;
            this.CancelButton = abbruch;
            this.Controls.Add(m_Eingabe);
            this.Controls.Add(ok);
            this.Controls.Add(abbruch);
        }

        private void OK_Click(object sender, EventArgs e)
        {
            m_Ziel.Text = m_Eingabe.Text;
            this.DialogResult = DialogResult.OK;
        }
    }
}
