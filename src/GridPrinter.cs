using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using asiakashallinta;

/// <summary>
/// Prints the visible rows and columns of a DataGridView over the pages of a PrintDocument. A grid
/// wider than the page is shrunk to the page width. Cells holding a booking are filled with its
/// colour, and its text is printed over its cells.
/// </summary>
public class GridPrinter
{
	private DataGridView grid;
	private PrintDocument dokumentti;
	private bool keskita;
	private bool otsikollinen;
	private string otsikko;
	private Font otsikonFontti;
	private Color otsikonVari;
	private bool sivunumerot;

	private List<DataGridViewColumn> sarakkeet = new List<DataGridViewColumn>();
	private List<DataGridViewRow> rivit = new List<DataGridViewRow>();
	private float skaala = 1;
	private int seuraavaRivi = 0;
	private int sivu = 0;
	// Under Mono a printer page's clip is empty, and text in a rectangle shows only when it is not
	// clipped; LineLimit keeps it to the lines that fit.
	private StringFormat ilmanRajausta = new StringFormat(StringFormatFlags.NoClip);
	private StringFormat riveittain = new StringFormat(StringFormatFlags.NoClip | StringFormatFlags.LineLimit);

	public GridPrinter(DataGridView grid, PrintDocument dokumentti, bool keskita, bool otsikollinen, string otsikko, Font otsikonFontti, Color otsikonVari, bool sivunumerot)
	{
		this.grid = grid;
		this.dokumentti = dokumentti;
		this.keskita = keskita;
		this.otsikollinen = otsikollinen;
		this.otsikko = otsikko;
		this.otsikonFontti = otsikonFontti;
		this.otsikonVari = otsikonVari;
		this.sivunumerot = sivunumerot;

		foreach (DataGridViewColumn c in grid.Columns) {
			if (c.Visible) sarakkeet.Add(c);
		}
		sarakkeet.Sort(delegate(DataGridViewColumn a, DataGridViewColumn b) { return a.DisplayIndex.CompareTo(b.DisplayIndex); });
		foreach (DataGridViewRow r in grid.Rows) {
			if (r.Visible) rivit.Add(r);
		}
	}

	private int rivinOtsikonLeveys()
	{
		return grid.RowHeadersVisible ? grid.RowHeadersWidth : 0;
	}

	/// <summary>
	/// Draws the next page. Returns true while pages remain; after the last page the printer starts
	/// over, so the same document can be printed again.
	/// </summary>
	public bool DrawDocument(Graphics g)
	{
		// The page is drawn in points: in the printer's own unit (hundredths of an inch) Mono puts
		// the text elsewhere than the lines.
		g.PageUnit = GraphicsUnit.Point;
		const float pisteina = 0.72f;
		Rectangle alue = dokumentti.DefaultPageSettings.Bounds;
		Margins reunat = dokumentti.DefaultPageSettings.Margins;
		float vasen = (alue.Left + reunat.Left) * pisteina;
		float yla = (alue.Top + reunat.Top) * pisteina;
		float leveys = (alue.Width - reunat.Left - reunat.Right) * pisteina;
		float ala = (alue.Bottom - reunat.Bottom) * pisteina;

		// A pixel of the grid is printed as a hundredth of an inch, less when the grid is wider than
		// the page.
		float taulunLeveys = rivinOtsikonLeveys();
		foreach (DataGridViewColumn c in sarakkeet) taulunLeveys += c.Width;
		float sovitus = (taulunLeveys * pisteina > leveys && taulunLeveys > 0) ? leveys / (taulunLeveys * pisteina) : 1;
		skaala = sovitus * pisteina;
		float x0 = vasen;
		if (keskita) x0 = vasen + (leveys - taulunLeveys * skaala) / 2;

		Font fontti = grid.DefaultCellStyle.Font != null ? grid.DefaultCellStyle.Font : grid.Font;
		Font solufontti = new Font(fontti.FontFamily, Math.Max(4f, fontti.Size * sovitus), fontti.Style);
		float y = yla;
		sivu++;

		if (otsikollinen && sivu == 1) {
			SizeF koko = g.MeasureString(otsikko, otsikonFontti, (int)leveys);
			float ox = keskita ? vasen + (leveys - koko.Width) / 2 : vasen;
			g.DrawString(otsikko, otsikonFontti, new SolidBrush(otsikonVari), new RectangleF(ox, y, leveys, koko.Height), ilmanRajausta);
			y += koko.Height + 5;
		}

		// Column headers on every page
		float otsikkoKorkeus = g.MeasureString("Ag", solufontti).Height + 4;
		float x = x0 + rivinOtsikonLeveys() * skaala;
		foreach (DataGridViewColumn c in sarakkeet) {
			RectangleF r = new RectangleF(x, y, c.Width * skaala, otsikkoKorkeus);
			g.FillRectangle(Brushes.LightGray, r);
			g.DrawRectangle(Pens.Black, r.X, r.Y, r.Width, r.Height);
			g.DrawString(c.HeaderText, solufontti, Brushes.Black, r, riveittain);
			x += r.Width;
		}
		y += otsikkoKorkeus;

		// A booking's text goes over all its cells, so it is drawn once the cells are filled.
		List<KeyValuePair<RectangleF, Varaus>> tekstit = new List<KeyValuePair<RectangleF, Varaus>>();
		while (seuraavaRivi < rivit.Count) {
			DataGridViewRow rivi = rivit[seuraavaRivi];
			float korkeus = rivi.Height * skaala;
			if (y + korkeus > ala && seuraavaRivi > 0 && y > yla + otsikkoKorkeus) {
				break;
			}
			x = x0;
			if (grid.RowHeadersVisible) {
				RectangleF r = new RectangleF(x, y, rivinOtsikonLeveys() * skaala, korkeus);
				g.FillRectangle(Brushes.LightGray, r);
				g.DrawRectangle(Pens.Black, r.X, r.Y, r.Width, r.Height);
				g.DrawString(Convert.ToString(rivi.HeaderCell.Value), solufontti, Brushes.Black, r, riveittain);
				x += r.Width;
			}
			foreach (DataGridViewColumn c in sarakkeet) {
				RectangleF r = new RectangleF(x, y, c.Width * skaala, korkeus);
				piirraSolu(g, rivi.Cells[c.Index], r, solufontti, tekstit);
				x += r.Width;
			}
			y += korkeus;
			seuraavaRivi++;
		}
		foreach (KeyValuePair<RectangleF, Varaus> t in tekstit) {
			RectangleF alaRaja = RectangleF.FromLTRB(t.Key.Left, t.Key.Top, t.Key.Right, Math.Min(t.Key.Bottom, y));
			g.DrawString(t.Value.toStringTeksti(false), solufontti, new SolidBrush(t.Value.TekstinVari), alaRaja, riveittain);
		}

		if (sivunumerot) {
			g.DrawString(sivu.ToString(), solufontti, Brushes.Black, vasen + leveys / 2, ala + 5);
		}

		if (seuraavaRivi < rivit.Count) {
			return true;
		}
		seuraavaRivi = 0;
		sivu = 0;
		return false;
	}

	private void piirraSolu(Graphics g, DataGridViewCell solu, RectangleF r, Font fontti, List<KeyValuePair<RectangleF, Varaus>> tekstit)
	{
		Varaus varaus = solu.Value as Varaus;
		if (varaus != null) {
			g.FillRectangle(new SolidBrush(varaus.TaustanVari), r);
			// A booking fills several cells; its text starts in the first of them and covers the
			// cells after it.
			if (!onEdellisessaSolussa(solu, varaus)) {
				tekstit.Add(new KeyValuePair<RectangleF, Varaus>(new RectangleF(r.X, r.Y, r.Width, r.Height * solujaVarauksella(solu, varaus)), varaus));
			}
		} else {
			g.FillRectangle(new SolidBrush(solu.InheritedStyle.BackColor), r);
			g.DrawString(Convert.ToString(solu.FormattedValue), fontti, new SolidBrush(solu.InheritedStyle.ForeColor), r, riveittain);
		}
		g.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width, r.Height);
	}

	private int solujaVarauksella(DataGridViewCell solu, Varaus varaus)
	{
		int n = 1;
		while (solu.RowIndex + n < grid.Rows.Count && grid.Rows[solu.RowIndex + n].Cells[solu.ColumnIndex].Value == varaus) n++;
		return n;
	}

	/// <summary>
	/// Only the vertical view is printed: a booking runs down its column.
	/// </summary>
	private bool onEdellisessaSolussa(DataGridViewCell solu, Varaus varaus)
	{
		return solu.RowIndex > 0 && grid.Rows[solu.RowIndex - 1].Cells[solu.ColumnIndex].Value == varaus;
	}
}
