/// <summary>
/// Shows a borderless, topmost list of suggestion strings. The caller fills it with SetSuggestions
/// and moves the highlight with SelectNext and SelectPrevious. It then reads the choice through
/// annaValittu or calls valitse, which raises EhdottajaEvent with the selected text. Clicking an
/// item selects it and raises the event the same way.
/// </summary>
public class SuggestionForm : System.Windows.Forms.Form {
    public delegate void SuggestionSelectedHandler(object sender, TextEventArgs e);

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ListBox listBox1;
    public bool HuomioiEnter;

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        listBox1 = new System.Windows.Forms.ListBox();
        this.SuspendLayout();
        listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
        listBox1.FormattingEnabled = true;
        listBox1.Location = new System.Drawing.Point(0, 0);
        listBox1.Name = "listBox1";
        listBox1.Size = new System.Drawing.Size(235, 82);
        listBox1.TabIndex = 0;
        listBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(ListBox1MouseClick);
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(235, 82);
        this.Controls.Add(listBox1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Name = "EhdotuksetLomake";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "EhdotuksetLomake";
        this.TopMost = true;
        this.ResumeLayout(false);
    }

    public event SuggestionSelectedHandler EhdottajaEvent;

    public SuggestionForm() {
        InitializeComponent();
        this.Text = Language.Translate("EhdotuksetLomake", "form_otsikko");
    }

    public void SetSuggestions(System.Collections.Generic.List<string> ehdotukset) {
        listBox1.Items.Clear();
        foreach (string ehdotus in ehdotukset) {
            listBox1.Items.Add(ehdotus);
        }
        if (listBox1.Items.Count > 0) {
            // The first item is preselected. An empty list leaves SelectedIndex at -1.
            listBox1.SelectedIndex = 0;
        }
    }

    public void SelectNext() {
        // Stops at the last item and does not wrap. SelectPrevious stops at the first.
        if (listBox1.SelectedIndex < listBox1.Items.Count - 1) {
            listBox1.SelectedIndex = listBox1.SelectedIndex + 1;
        }
    }

    public void SelectPrevious() {
        if (listBox1.SelectedIndex > 0) {
            listBox1.SelectedIndex = listBox1.SelectedIndex - 1;
        }
    }

    public void valitse() {
        SuggestionSelectedHandler handler = EhdottajaEvent;
        if (handler != null) {
            TextEventArgs args = new TextEventArgs();
            // With nothing selected, SelectedItem is null, so the event carries null text.
            // annaValittu returns "" in that case.
            args.Text = (string)listBox1.SelectedItem;
            handler(this, args);
        }
    }

    public string annaValittu() {
        string valittu = "";
        if (listBox1.SelectedIndex >= 0) {
            valittu = (string)listBox1.SelectedItem;
        }
        return valittu;
    }

    private void ListBox1MouseClick(object sender, System.Windows.Forms.MouseEventArgs e) {
        int indeksi = listBox1.IndexFromPoint(e.Location);
        // IndexFromPoint gives -1 for clicks below the last item, and those are ignored.
        if (indeksi >= 0) {
            listBox1.SelectedIndex = indeksi;
            valitse();
        }
    }
}
