// Stand-in for the external MessageBoxEx library (namespace Utils.MessageBoxExLib), written from the
// way this program calls it; only the members the program uses are here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace Utils.MessageBoxExLib
{
    /// <summary>
    /// A modal message box with the buttons given by AddButton. Show returns the Value of the
    /// clicked button. Closing the window (close box or Esc) returns the Value of the last added
    /// button when there are two or more (the cancel or "no" place, as in "kylla", "ei"), and null
    /// when there is at most one. A box with no buttons gets a plain OK button (Value "ok").
    /// </summary>
    public class MessageBoxEx
    {
        private List<MessageBoxExButton> buttons = new List<MessageBoxExButton>();

        private bool playAlertSound = true;

        public string Caption { get; set; }

        public string Text { get; set; }

        public Font Font { get; set; }

        /// <summary>
        /// Plays the system sound when the box opens; on unless set to false.
        /// </summary>
        public bool PlayAlsertSound
        {
            get { return playAlertSound; }
            set { playAlertSound = value; }
        }

        public void AddButton(MessageBoxExButton button)
        {
            buttons.Add(button);
        }

        public string Show()
        {
            List<MessageBoxExButton> napit = new List<MessageBoxExButton>(buttons);
            if (napit.Count == 0)
            {
                MessageBoxExButton ok = new MessageBoxExButton();
                ok.Text = "OK";
                ok.Value = "ok";
                napit.Add(ok);
            }

            string tulos = napit.Count >= 2 ? napit[napit.Count - 1].Value : null;

            using (Form lomake = new Form())
            {
                Font fontti = Font ?? SystemFonts.MessageBoxFont ?? Control.DefaultFont;
                const int reuna = 12;
                const int vali = 8;

                lomake.Text = Caption ?? "";
                lomake.Font = fontti;
                lomake.FormBorderStyle = FormBorderStyle.FixedDialog;
                lomake.MaximizeBox = false;
                lomake.MinimizeBox = false;
                lomake.ShowInTaskbar = false;
                lomake.StartPosition = Form.ActiveForm != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
                lomake.KeyPreview = true;
                lomake.KeyDown += delegate (object sender, KeyEventArgs e)
                {
                    if (e.KeyCode == Keys.Escape) lomake.Close();
                };

                string teksti = Text ?? "";
                Size tekstiKoko = TextRenderer.MeasureText(teksti, fontti, new Size(460, 0), TextFormatFlags.WordBreak);
                Label label = new Label();
                label.Text = teksti;
                label.Font = fontti;
                label.AutoSize = false;
                label.Location = new Point(reuna, reuna);
                label.Size = new Size(tekstiKoko.Width + 4, tekstiKoko.Height + 4);
                lomake.Controls.Add(label);

                int napinKorkeus = fontti.Height + 12;
                List<Button> painikkeet = new List<Button>();
                int napitLeveys = 0;
                foreach (MessageBoxExButton nappi in napit)
                {
                    Button b = new Button();
                    b.Text = nappi.Text ?? "";
                    b.Font = fontti;
                    b.Size = new Size(Math.Max(80, TextRenderer.MeasureText(b.Text, fontti).Width + 24), napinKorkeus);
                    string arvo = nappi.Value;
                    b.Click += delegate (object sender, EventArgs e)
                    {
                        tulos = arvo;
                        lomake.Close();
                    };
                    painikkeet.Add(b);
                    napitLeveys += b.Width;
                }
                napitLeveys += vali * (painikkeet.Count - 1);

                int sisaLeveys = Math.Max(Math.Max(label.Width, napitLeveys), 200);
                int napitY = label.Bottom + 2 * vali;
                int x = reuna + sisaLeveys - napitLeveys;
                foreach (Button b in painikkeet)
                {
                    b.Location = new Point(x, napitY);
                    x += b.Width + vali;
                    lomake.Controls.Add(b);
                }
                lomake.AcceptButton = painikkeet[0];
                lomake.ClientSize = new Size(sisaLeveys + 2 * reuna, napitY + napinKorkeus + reuna);
                lomake.Shown += delegate { painikkeet[0].Focus(); };

                if (PlayAlsertSound)
                {
                    SystemSounds.Beep.Play();
                }
                lomake.ShowDialog();
            }
            return tulos;
        }
    }
}
