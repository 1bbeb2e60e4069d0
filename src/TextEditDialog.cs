using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Asks for one text (Language asks debug users for a missing translation with it). The box starts
/// with the given text; EnteredText holds the box's text when the dialog closes with OK. Its own
/// labels are fixed, because Language cannot translate them while it is asking for a text.
/// </summary>
public class TextEditDialog : Form
{
	private Label labelOhje;
	private TextBox textTeksti;
	private Button buttonOK;
	private Button buttonPeruuta;

	public TextEditDialog(string teksti)
	{
		InitializeComponent();
		this.Text = teksti;
		this.labelOhje.Text = "Teksti / Text: " + teksti;
		this.textTeksti.Text = teksti;
	}

	public string EnteredText
	{
		get { return textTeksti.Text; }
	}

	private void InitializeComponent()
	{
		this.labelOhje = new Label();
		this.textTeksti = new TextBox();
		this.buttonOK = new Button();
		this.buttonPeruuta = new Button();
		this.SuspendLayout();
		// labelOhje
		this.labelOhje.AutoEllipsis = true;
		this.labelOhje.Location = new Point(12, 9);
		this.labelOhje.Size = new Size(400, 20);
		// textTeksti
		this.textTeksti.Location = new Point(12, 32);
		this.textTeksti.Multiline = true;
		this.textTeksti.ScrollBars = ScrollBars.Vertical;
		this.textTeksti.Size = new Size(400, 80);
		this.textTeksti.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		// buttonOK
		this.buttonOK.DialogResult = DialogResult.OK;
		this.buttonOK.Location = new Point(256, 122);
		this.buttonOK.Size = new Size(75, 25);
		this.buttonOK.Text = "OK";
		this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		// buttonPeruuta
		this.buttonPeruuta.DialogResult = DialogResult.Cancel;
		this.buttonPeruuta.Location = new Point(337, 122);
		this.buttonPeruuta.Size = new Size(75, 25);
		this.buttonPeruuta.Text = "Cancel";
		this.buttonPeruuta.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		// TextEditDialog
		this.AcceptButton = this.buttonOK;
		this.CancelButton = this.buttonPeruuta;
		this.ClientSize = new Size(424, 159);
		this.Controls.Add(this.labelOhje);
		this.Controls.Add(this.textTeksti);
		this.Controls.Add(this.buttonOK);
		this.Controls.Add(this.buttonPeruuta);
		this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
		this.MinimizeBox = false;
		this.MaximizeBox = false;
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterScreen;
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
