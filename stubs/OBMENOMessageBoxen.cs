// Stand-in for the maker's message box library OBMENOMessageBoxen (not to be had here):
// the text with an OK button, and a Cancel button for OKCancel.
using System.Drawing;
using System.Windows.Forms;

namespace OBMENOMessageBoxen
{
    public enum MsgTitle
    {
        Obmeno,
        Information,
        Warning
    }

    public enum ButLayout
    {
        Ok,
        OK,
        OKCancel
    }

    public class ObmenoMessageBox : Form
    {
        public ObmenoMessageBox(MsgTitle titel, ButLayout layout, string text, Point position, Size groesse)
        {
            this.Text = titel.ToString();
            this.StartPosition = FormStartPosition.Manual;
            this.Location = position;
            this.Size = groesse;
            this.TopMost = true;

            FlowLayoutPanel knoepfe = new FlowLayoutPanel();
            knoepfe.Dock = DockStyle.Bottom;
            knoepfe.FlowDirection = FlowDirection.RightToLeft;
            knoepfe.Height = 40;

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            knoepfe.Controls.Add(ok);
            this.AcceptButton = ok;

            if (layout == ButLayout.OKCancel)
            {
                Button abbruch = new Button();
                abbruch.Text = "Abbrechen";
                abbruch.DialogResult = DialogResult.Cancel;
                knoepfe.Controls.Add(abbruch);
                this.CancelButton = abbruch;
            }

            Label meldung = new Label();
            meldung.Dock = DockStyle.Fill;
            meldung.Text = text;

            this.Controls.Add(meldung);
            this.Controls.Add(knoepfe);
        }
    }
}
