using System;
using System.Windows.Forms;
using asiakashallinta;

/// <summary>
/// Instant message window: the messages (Pikaviesti) in the order written, and a box for a new
/// one, sent under the nickname of the settings (MessageName). The main window makes it once and
/// shows it again from the message icons, so closing only hides it.
/// </summary>
public class PrivateMessageForm : CascadingForm
{
    private ListBox lista_viestit;
    private TextBox text_viesti;
    private Button button_laheta;

    public PrivateMessageForm()
    {
        InitializeComponent();
        this.Text = Language.Translate("PrivateMessageForm", "form_otsikko");
        this.button_laheta.Text = Language.Translate("PrivateMessageForm", "button_laheta");
    }

    private void Button_lahetaClick(object sender, EventArgs e)
    {
        // Blank or whitespace-only input is ignored, and the text that is kept is trimmed.
        if (text_viesti.Text.Trim().Length == 0) return;
        Pikaviesti viesti = new Pikaviesti(0, DateTime.Now, DateTime.Now, AppSettings.MessageName, text_viesti.Text.Trim());
        // Each line is time, nickname and text, e.g. "14:05 nick: hello".
        lista_viestit.Items.Add(viesti.PaikallinenAika.ToString("HH:mm") + " " + viesti.Nimimerkki + ": " + viesti.Viesti);
        text_viesti.Text = "";
    }

    private void PrivateMessageFormFormClosing(object sender, FormClosingEventArgs e)
    {
        // Only a close by the user becomes a hide. Other reasons, such as application exit, still
        // close the form.
        if (e.CloseReason == CloseReason.UserClosing) {
            e.Cancel = true;
            Hide();
        }
    }

    private void InitializeComponent()
    {
        this.lista_viestit = new ListBox();
        this.text_viesti = new TextBox();
        this.button_laheta = new Button();
        this.SuspendLayout();
        // lista_viestit
        this.lista_viestit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.lista_viestit.Location = new System.Drawing.Point(12, 12);
        this.lista_viestit.Size = new System.Drawing.Size(360, 186);
        // text_viesti
        this.text_viesti.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.text_viesti.Location = new System.Drawing.Point(12, 208);
        this.text_viesti.Size = new System.Drawing.Size(254, 20);
        // button_laheta
        this.button_laheta.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.button_laheta.Location = new System.Drawing.Point(272, 206);
        this.button_laheta.Size = new System.Drawing.Size(100, 24);
        this.button_laheta.Click += new EventHandler(this.Button_lahetaClick);
        // PrivateMessageForm
        this.AcceptButton = this.button_laheta;
        this.ClientSize = new System.Drawing.Size(384, 240);
        this.Controls.Add(this.lista_viestit);
        this.Controls.Add(this.text_viesti);
        this.Controls.Add(this.button_laheta);
        this.FormClosing += new FormClosingEventHandler(this.PrivateMessageFormFormClosing);
        this.ResumeLayout(false);
    }
}
