/*
 * Paints a booking grid so that one Varaus filling several consecutive cells (along a row in
 * horizontal view, down a column otherwise) appears as a single block. Each cell's Paint uses
 * moneskoSolu to count the earlier cells holding the same object and moves its drawing origin back
 * to the block's first cell. It then redraws the whole block: background, side colour strip,
 * dotted inner dividers, text and border. Empty cells get default painting plus an optional dimmed
 * time label read from the grid header. When comments are enabled, each cell loads its comments
 * from the parent BookingMenuControl into tamanKommentit, stores its bounds in tamanReunat, and
 * draws them with piirraKommentit.
 */
using System;
using System.Collections.Generic;
using asiakashallinta;

/// <summary>
/// Keeps its own grid reference and column index so Paint can read neighbouring cells. The template
/// made by ReservationColumn has a null grid, and a cell with a null grid paints nothing.
/// </summary>
public class ReservationCell : System.Windows.Forms.DataGridViewTextBoxCell
{
    /// <summary>
    /// Owning grid, used to read neighbour values, column and row dividers, headers and the parent
    /// control.
    /// </summary>
    System.Windows.Forms.DataGridView varaukset;
    /// <summary>
    /// Column index given at construction and used for every neighbour lookup instead of
    /// ColumnIndex, so it must match the column the cell really sits in.
    /// </summary>
    int sarake;
    /// <summary>
    /// Comments found in the latest Paint. piirraKommentit reads this list, including when a later
    /// cell of the same booking calls it on this cell.
    /// </summary>
    List<VarausKommentti> tamanKommentit;
    /// <summary>
    /// Bounds from the latest Paint. piirraKommentit positions its markers from these, so they mean
    /// nothing until this cell has been painted once.
    /// </summary>
    System.Drawing.Rectangle tamanReunat;

    public ReservationCell(System.Windows.Forms.DataGridView dgw,int colIndex  )
    {
        varaukset = dgw;
        sarake = colIndex;
        tamanKommentit = new List<VarausKommentti>();
    }
    
    /// <summary>
    /// Counts the cells directly before this one (to the left in horizontal view, above otherwise)
    /// that hold the same Varaus instance, compared by reference. Counting stops at the first
    /// different cell or at the grid edge. Example: a booking fills columns 3 to 6 and column 5 is
    /// painted, so columns 4 and 3 match and the result is 2. The block's first cell returns 0.
    /// </summary>
    private int moneskoSolu(int rivi, Varaus vv)
    {
        int moneskoSolu = 0;
        if (AppSettings.HorizontalView)
        {
            int indeksi = sarake-1;
            while (indeksi >=0)
            {
                if (varaukset.Rows[rivi].Cells[indeksi].Value == vv)
                {
                    moneskoSolu++;
                    indeksi--;
                }
                else
                {
                    break;
                }
            }
        }
        else
        {
            int indeksi = rivi-1;
            while (indeksi >= 0 )
            {
                if (varaukset.Rows[indeksi].Cells[sarake].Value == vv)
                {
                    moneskoSolu++;
                    indeksi--;
                }
                else
                {
                    break;
                }
            }
        }
        return moneskoSolu;
    }


    /// <summary>
    /// Every cell of a booking draws the full block from the block's first cell, so the picture is
    /// the same whichever cell repaints. The order is background, colour strip, dotted dividers,
    /// text and border, then comments over everything.
    /// </summary>
    protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, System.Windows.Forms.DataGridViewElementStates cellState, object value, object formattedValue, string errorText, System.Windows.Forms.DataGridViewCellStyle cellStyle, System.Windows.Forms.DataGridViewAdvancedBorderStyle advancedBorderStyle, System.Windows.Forms.DataGridViewPaintParts paintParts)
    {
        if (varaukset == null)
        {
            return;
        }
        // Stored for empty cells as well, before any comment step, because piirraKommentit places
        // markers inside these bounds.
        tamanReunat = cellBounds;


        // Any other non-null value is cast to Varaus, so the cell must only ever hold Varaus
        // objects or null.
        if (value != null && value != DBNull.Value)
        {
            Varaus varaus = (Varaus)value;

            // Width in pixels of the colour strip at the block's right edge. When a strip is
            // drawn, the same width is taken off the width used to wrap vertical-view text.
            int splitternWidth = 10;

            System.Drawing.Color colorTausta;

            System.Drawing.Color colorFontti;


            // A selected cell uses the global selection colours instead of the booking's own
            // colours.
            if (cellState.HasFlag(System.Windows.Forms.DataGridViewElementStates.Selected))
            {
                colorTausta = AppSettings.SelectionBackColor;
                colorFontti = AppSettings.SelectionTextColor;
            }
            else
            {
                colorTausta = varaus.TaustanVari;
                colorFontti = varaus.TekstinVari;
            }

            // The block is SolujaGridissa cells long in the view's direction and one cell thick
            // across it. Example: horizontal view with 50 px cells and a booking spanning 3 cells
            // gives vx = 150.
            int vx;
            if (!AppSettings.HorizontalView)
            {
                vx = cellBounds.Width;
            }
            else
            {
                vx = cellBounds.Width * varaus.SolujaGridissa;
            } 
            int x1 = vx;

            int vy;
            if (!AppSettings.HorizontalView)
            {
                vy = cellBounds.Height * varaus.SolujaGridissa; 
            }
            else
            {
                vy = cellBounds.Height;
            }
            int y1 = vy;

            int v2 = 0;
            int v3 = 0;

            int x3;
            int y3;

            // Moves the origin back to the booking's first cell. Example: horizontal view, this is
            // the third cell (moneskoSolu 2) at X = 200 with width 50, so x3 = 100.
            if (AppSettings.HorizontalView)
            {
                x3 = cellBounds.X - (moneskoSolu(rowIndex, varaus) * cellBounds.Width);
                y3 = cellBounds.Y;
            }
            else
            {
                x3 = cellBounds.X;
                y3 = cellBounds.Y - (moneskoSolu(rowIndex, varaus)* cellBounds.Height);
            }
           
            // Finds the booking's last cell: the start index (sarake or rowIndex minus
            // moneskoSolu) plus SolujaGridissa - 1. Example: sarake 5, span 4, moneskoSolu 2 gives
            // 5 + 4 - 2 - 1 = 6. If that cell's divider is thicker than 1 px, v2 or v3 becomes 2.
            // This shrinks the inner fill and switches the far border to the 3 px pen.
            if (AppSettings.HorizontalView)
            {
                int indeksiArkkitaulun_sarake = sarake + varaus.SolujaGridissa - moneskoSolu(rowIndex, varaus) -1;
                if (varaukset.Columns[indeksiArkkitaulun_sarake].DividerWidth>1)
                {
                    v2 = 2;
                }
            }
            else
            {
                int indeksiArkkitaulun_rivi = rowIndex + varaus.SolujaGridissa - moneskoSolu(rowIndex, varaus) - 1;
                if (varaukset.Rows[indeksiArkkitaulun_rivi].DividerHeight>1)
                {
                    v3=2;
                }
            }

            // The outer rectangle starts one pixel up and left so its border falls on the grid
            // lines. The inner fill is one pixel smaller, and also smaller by v2 or v3.
            System.Drawing.Rectangle varausAlue = new System.Drawing.Rectangle(x3 - 1, y3 - 1, x1, y1);

            System.Drawing.Rectangle varausAlueInner = new System.Drawing.Rectangle(x3, y3, x1 - 1 - v2, y1 - 1 - v3);

            System.Drawing.Pen louheenPiirto = new System.Drawing.Pen(AppSettings.BorderBackColor, 1);

            System.Drawing.Pen louheenPiirto2 = new System.Drawing.Pen(AppSettings.BorderBackColor, 3);

            // Dotted pen for the boundaries between cells inside a multi-cell booking.
            System.Drawing.Pen paatteenPiirto = new System.Drawing.Pen(AppSettings.BorderBackColor, 1);
            paatteenPiirto.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            paatteenPiirto.DashPattern = new float[] { (float)1, (float)2 };

            graphics.FillRectangle(new System.Drawing.SolidBrush(colorTausta), varausAlueInner);

            // Starts as the full inner width and loses splitternWidth when a strip is drawn. Only
            // the vertical-view text wrapping reads it.
            int nappulanLeveys = varausAlueInner.Width;

            if (AppSettings.ShowCellColors)
            {
                // A booking with Tauko 0 shows its LisaVarit as stacked strip segments. Any other
                // Tauko shows one break-coloured strip, drawn only when ShowBreakDetails is on and
                // Teksti2 has text.
                if (varaus.Tauko == 0)
                {
                    if ((varaus.LisaVarit.Count > 0))
                    {
                        nappulanLeveys -= splitternWidth;

                        // Splits the strip height evenly and gives the remainder to the last
                        // segment. Example: height 50 and 3 colours give segments of 16 at offsets
                        // 0, 16 and 32, and the last one is 16 + 2 = 18 tall.
                        int y1_original = varausAlueInner.Height / varaus.LisaVarit.Count;
                        int ylin_y = y1_original + varausAlueInner.Height % varaus.LisaVarit.Count;

                        for (int lten = 0; lten < varaus.LisaVarit.Count; lten++)
                        {
                            if (lten == varaus.LisaVarit.Count - 1)
                            {
                                graphics.FillRectangle(new System.Drawing.SolidBrush(varaus.LisaVarit[lten]), varausAlueInner.Right - splitternWidth, varausAlueInner.Top + (lten * y1_original), splitternWidth, ylin_y);
                            }
                            else
                            {
                                graphics.FillRectangle(new System.Drawing.SolidBrush(varaus.LisaVarit[lten]), varausAlueInner.Right - splitternWidth, varausAlueInner.Top + (lten * y1_original), splitternWidth, y1_original );
                            } 

                        }
                    }
                }
                else
                {
                    if (AppSettings.ShowBreakDetails && varaus.Teksti2 != null && varaus.Teksti2.Length > 0)
                    {


                        nappulanLeveys -= splitternWidth;

                        // The strip colour comes from annaTauonVari, which darkens the configured
                        // break colour.
                        graphics.FillRectangle(new System.Drawing.SolidBrush(annaTauonVari(varaus.Tauko)), varausAlueInner.Right - splitternWidth, varausAlueInner.Top, splitternWidth, varausAlueInner.Height);

                    }
                }

            }
            
            

            

            if (AppSettings.Nayta_katkoviivat_varausnakymassa)
            {

                // A booking spanning n cells gets n - 1 dotted lines, one at each internal cell
                // boundary. v is the index of the booking's first cell. Where the grid divider
                // after cell v + i is thicker than 1 px, the line moves one pixel back.
                if (varaus.SolujaGridissa > 1)
                {
                    for (int i = 0; i < varaus.SolujaGridissa - 1; i++)
                    {
                        if (AppSettings.HorizontalView)
                        {
                            int v = sarake - moneskoSolu(rowIndex, varaus);
                            if (varaukset.Columns[v + i].DividerWidth > 1)
                            {
                                graphics.DrawLine(paatteenPiirto, varausAlue.Left + ((i + 1) * cellBounds.Width) - 1, varausAlue.Top, varausAlue.Left + ((i + 1) * cellBounds.Width) - 1, varausAlue.Bottom);
                            }
                            else
                            {
                                graphics.DrawLine(paatteenPiirto, varausAlue.Left + ((i + 1) * cellBounds.Width), varausAlue.Top, varausAlue.Left + ((i + 1) * cellBounds.Width), varausAlue.Bottom);
                            }
                        }
                        else
                        {
                            int v = rowIndex - moneskoSolu(rowIndex, varaus);
                            if (varaukset.Rows[v + i].DividerHeight > 1)
                            {
                                graphics.DrawLine(paatteenPiirto, varausAlue.Left, varausAlue.Top + ((i + 1) * cellBounds.Height) - 1, varausAlue.Right, varausAlue.Top + ((i + 1) * cellBounds.Height) - 1);
                            }
                            else
                            {
                                graphics.DrawLine(paatteenPiirto, varausAlue.Left, varausAlue.Top + ((i + 1) * cellBounds.Height), varausAlue.Right, varausAlue.Top + ((i + 1) * cellBounds.Height));
                            }

                        }
                    }
                }
            }


            // Horizontal view draws one line of text. Each optional part is appended to the right
            // after a small black dot, and customPointer tracks the used width. Each part is
            // tested on its own and skipped if it does not fit the inner width, so a later,
            // shorter part can still appear.
            if (AppSettings.HorizontalView)
            {
                int customPointer = 0;
                graphics.DrawString(varaus.toStringTeksti(false), AppSettings.BookingFont, new System.Drawing.SolidBrush(colorFontti), varausAlueInner.Left, varausAlueInner.Top);
                customPointer += (int)graphics.MeasureString(varaus.toStringTeksti(false), AppSettings.BookingFont).Width;
                if (varaus.Tauko == 0)
                {
                    if (AppSettings.Nayta_palvelu_varausnakymassa)
                    {
                        // Palvelu_id values 0 and -1 skip the service lookup, and a null result
                        // from SessionManager.annaPalvelu skips the part too.
                        if (varaus.Palvelu_id != 0 && varaus.Palvelu_id != -1)
                        {
                            Palvelu palvelu = SessionManager.annaPalvelu(varaus.Palvelu_id);

                            if (palvelu != null)
                            {
                                // The extra 8 px covers the gap: the 2 px dot sits at +5 and the
                                // text starts at +8.
                                if (customPointer + graphics.MeasureString(palvelu.ToString(), AppSettings.VarausPikkuFontti).Width + 8 <= varausAlueInner.Width)
                                {
                                    System.Drawing.Rectangle re1 = new System.Drawing.Rectangle(varausAlueInner.Left + customPointer + 5, (int)(varausAlueInner.Top + graphics.MeasureString(palvelu.ToString(), AppSettings.VarausPikkuFontti).Height / 2), 2, 2);
                                    graphics.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.Black), re1);
                                    graphics.DrawString(palvelu.ToString(), AppSettings.VarausPikkuFontti, new System.Drawing.SolidBrush(colorFontti), varausAlueInner.Left + customPointer + 8, varausAlueInner.Top);
                                    customPointer += (int)graphics.MeasureString(palvelu.ToString(), AppSettings.VarausPikkuFontti).Width + 8;
                                }
                            }
                        }
                    }

                    if (AppSettings.Nayta_palvelun_lisatiedot_vnakymassa)
                    {
                        if (varaus.Teksti1.Trim().Length > 0)
                        {
                            if (customPointer + graphics.MeasureString(varaus.Teksti1.Trim(), AppSettings.VarausPikkuFontti).Width + 8 <= varausAlueInner.Width)
                            {
                                System.Drawing.Rectangle re2 = new System.Drawing.Rectangle(varausAlueInner.Left + customPointer + 5, (int)(varausAlueInner.Top + graphics.MeasureString(varaus.Teksti1.Trim(), AppSettings.VarausPikkuFontti).Height / 2), 2, 2);
                                graphics.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.Black), re2);
                                graphics.DrawString(varaus.Teksti1.Trim(), AppSettings.VarausPikkuFontti, new System.Drawing.SolidBrush(colorFontti), varausAlueInner.Left + customPointer + 8, varausAlueInner.Top);
                                customPointer += (int)graphics.MeasureString(varaus.Teksti1.Trim(), AppSettings.VarausPikkuFontti).Width + 8;
                            }
                        }
                    }

                }
                
                // This check sits outside the Tauko test, so booking details also show on break
                // entries.
                if (AppSettings.ShowBookingDetails)
                {
                    if (varaus.Teksti2.Trim().Length > 0)
                    {
                        if (customPointer + graphics.MeasureString(varaus.Teksti2.Trim(), AppSettings.VarausPikkuFontti).Width + 8 <= varausAlueInner.Width)
                        {
                            System.Drawing.Rectangle re3 = new System.Drawing.Rectangle(varausAlueInner.Left + customPointer + 5, (int)(varausAlueInner.Top + graphics.MeasureString(varaus.Teksti2.Trim(), AppSettings.VarausPikkuFontti).Height / 2), 2, 2);
                            graphics.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.Black), re3);
                            graphics.DrawString(varaus.Teksti2.Trim(), AppSettings.VarausPikkuFontti, new System.Drawing.SolidBrush(colorFontti), varausAlueInner.Left + customPointer + 8, varausAlueInner.Top);
                            customPointer += (int)graphics.MeasureString(varaus.Teksti2.Trim(), AppSettings.VarausPikkuFontti).Width + 8;
                        }
                       
                    }
                }
                

            }
            else
            {
                // Vertical view wraps text to nappulanLeveys and to the remaining height using
                // WrapTextMeasured. korkeus moves down by each drawn line's measured height, so
                // each later section starts below the previous one.
                float korkeus = varausAlueInner.Top;
                string[] splittisDoubleArray = AppHelpers.WrapTextMeasured(varaus.toStringTeksti(false), nappulanLeveys, graphics, AppSettings.BookingFont,varausAlueInner.Height);
                for (int z = 0; z < splittisDoubleArray.Length; z++)
                {
                    graphics.DrawString(splittisDoubleArray[z], AppSettings.BookingFont, new System.Drawing.SolidBrush(colorFontti), varausAlueInner.Left, korkeus);
                    korkeus += graphics.MeasureString(splittisDoubleArray[z], AppSettings.BookingFont).Height;
                }


                if (varaus.Tauko == 0)
                {
                    if (AppSettings.Nayta_palvelu_varausnakymassa)
                    {
                        if (varaus.Palvelu_id != 0 && varaus.Palvelu_id != -1)
                        {
                            Palvelu palvelu = SessionManager.annaPalvelu(varaus.Palvelu_id);
                            if (palvelu != null)
                            {
                                // Height still free inside the block. Example: inner top 100,
                                // height 80 and korkeus 130 leave 50 px.
                                int heightLeft = varausAlueInner.Height - ((int)korkeus - varausAlueInner.Top);

                                splittisDoubleArray = AppHelpers.WrapTextMeasured(palvelu.ToString(), nappulanLeveys, graphics, AppSettings.VarausPikkuFontti, heightLeft);
                                // The dot sits beside the first wrapped line, half that line's
                                // height down. The first line is indented 6 px and continuation
                                // lines start at the left edge.
                                if (splittisDoubleArray.Length > 0)
                                {
                                    System.Drawing.Rectangle re = new System.Drawing.Rectangle(varausAlueInner.Left + 3, (int)(korkeus + graphics.MeasureString(splittisDoubleArray[0], AppSettings.VarausPikkuFontti).Height / 2), 2, 2);
                                    graphics.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.Black), re);
                                }

                                for (int i = 0; i < splittisDoubleArray.Length; i++)
                                {
                                    int x = varausAlueInner.Left + ((i == 0) ? 6 : 0);
                                    graphics.DrawString(splittisDoubleArray[i], AppSettings.VarausPikkuFontti, new System.Drawing.SolidBrush(colorFontti), x, korkeus);
                                    korkeus += graphics.MeasureString(splittisDoubleArray[i], AppSettings.VarausPikkuFontti).Height;
                                }
                            }

                        }
                    }

                    if (AppSettings.Nayta_palvelun_lisatiedot_vnakymassa)
                    {
                        if (varaus.Teksti1.Trim().Length > 0)
                        {
                            int heightLeft = varausAlueInner.Height - ((int)korkeus - varausAlueInner.Top);

                            splittisDoubleArray = AppHelpers.WrapTextMeasured(varaus.Teksti1.Trim(), nappulanLeveys, graphics, AppSettings.VarausPikkuFontti, heightLeft);
                            if (splittisDoubleArray.Length > 0)
                            {
                                System.Drawing.Rectangle re = new System.Drawing.Rectangle(varausAlueInner.Left + 3, (int)(korkeus + graphics.MeasureString(splittisDoubleArray[0], AppSettings.VarausPikkuFontti).Height / 2), 2, 2);
                                graphics.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.Black), re);
                            }


                            for (int i = 0; i < splittisDoubleArray.Length; i++)
                            {
                                int x = varausAlueInner.Left + ((i == 0) ? 6 : 0);
                                graphics.DrawString(splittisDoubleArray[i], AppSettings.VarausPikkuFontti, new System.Drawing.SolidBrush(colorFontti), x, korkeus);
                                korkeus += graphics.MeasureString(splittisDoubleArray[i], AppSettings.VarausPikkuFontti).Height;
                            }
                        }
                    }

                }
               




                // In vertical view the details are drawn on their own lines only when
                // Varauksen_lisatiedot_samalla_rivilla is off.
                if (AppSettings.ShowBookingDetails && !AppSettings.Varauksen_lisatiedot_samalla_rivilla)
                {
                    if (varaus.Teksti2.Trim().Length > 0)
                    {

                        int heightLeft = varausAlueInner.Height - ((int)korkeus - varausAlueInner.Top);

                        splittisDoubleArray = AppHelpers.WrapTextMeasured(varaus.Teksti2.Trim(), nappulanLeveys, graphics, AppSettings.VarausPikkuFontti, heightLeft);
                        if (splittisDoubleArray.Length > 0)
                        {
                            System.Drawing.Rectangle re = new System.Drawing.Rectangle(varausAlueInner.Left + 3, (int)(korkeus + graphics.MeasureString(splittisDoubleArray[0], AppSettings.VarausPikkuFontti).Height / 2), 2, 2);
                            graphics.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.Black), re);
                        }

                        for (int i = 0; i < splittisDoubleArray.Length; i++)
                        {
                            int x = varausAlueInner.Left + ((i == 0) ? 6 : 0);
                            graphics.DrawString(splittisDoubleArray[i], AppSettings.VarausPikkuFontti, new System.Drawing.SolidBrush(colorFontti), x, korkeus);
                            korkeus += graphics.MeasureString(splittisDoubleArray[i], AppSettings.VarausPikkuFontti).Height;
                        }
                    }
                }
            }

            // The border is drawn last so fills and text cannot cover it. When v3 or v2 is set,
            // the bottom or right edge uses the 3 px pen, one pixel inward, to meet the thicker
            // divider.
            graphics.DrawLine(louheenPiirto, varausAlue.Left, varausAlue.Top, varausAlue.Right, varausAlue.Top);
            if (v3 > 0)
            {
                graphics.DrawLine(louheenPiirto2, varausAlue.Left, varausAlue.Bottom - 1, varausAlue.Right, varausAlue.Bottom - 1);
            }
            else
            {
                graphics.DrawLine(louheenPiirto, varausAlue.Left, varausAlue.Bottom, varausAlue.Right, varausAlue.Bottom);
            }
            graphics.DrawLine(louheenPiirto, varausAlue.Left, varausAlue.Top, varausAlue.Left, varausAlue.Bottom);
            if (v2 > 0)
            {
                graphics.DrawLine(louheenPiirto2, varausAlue.Right - 1, varausAlue.Top, varausAlue.Right - 1, varausAlue.Bottom);
            }
            else
            {
                graphics.DrawLine(louheenPiirto, varausAlue.Right, varausAlue.Top, varausAlue.Right, varausAlue.Bottom);
            }
        }
        else
        {
            // An empty cell gets default painting. If enabled, it also shows the slot's header
            // time in a colour 70 steps darker than the cell background.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

           

            if (AppSettings.Nayta_aika_tyhjissa_soluissa)
            {
                graphics.DrawString(kellonaika(sarake, rowIndex), AppSettings.BookingFont, new System.Drawing.SolidBrush(tummennaVaria(cellStyle.BackColor, 70)), cellBounds.X, cellBounds.Y);
            }


            
        }




        // Runs for empty and filled cells alike. The grid's Parent is cast to BookingMenuControl,
        // so the grid must sit directly inside one.
        if (LicenseForm.VarausnakymanKommentit)
        {
            BookingMenuControl parent = (BookingMenuControl)varaukset.Parent;

            // Nothing further is done when the parent holds no comments at all.
            if (!parent.sisaltaaKommentteja())
            {
                return;
            }

            tamanKommentit.Clear();

            // The slot needs both an employee for this cell and a header time that
            // validiKellonAika accepts. If either is null, nothing is drawn.
            Tyontekija varausnakymaTunnistettuTyontekija = parent.annaTyontekija(sarake, rowIndex);


            string varasTeksti = kellonaika(sarake, rowIndex);
            int[] validKellon = AppHelpers.validiKellonAika(varasTeksti);

            if (varausnakymaTunnistettuTyontekija == null || validKellon == null)
            {
                return;
            }


            // Only the time of day is used. Slot start plus BookingUnit minutes, minus one second,
            // gives the slot's last minute. Example: start 09:00 with a 15-minute unit gives v1 =
            // 09:14:59, so comments from 09:00 to 09:14 are requested.
            DateTime v0 = new DateTime(2012, 1, 1, validKellon[0], validKellon[1], 0);
            v0 = v0.AddMinutes(AppSettings.BookingUnit);
            DateTime v1 = v0.AddSeconds(-1);

            // The comment day is the selected date. In week view it is the week start plus the row
            // index (horizontal) or the column index (vertical).
            DateTime varauksenTamanVuoronAlkupaiva = parent.GetSelectedDate();

            if (AppSettings.WeekView)
            {
                varauksenTamanVuoronAlkupaiva = BookingMenuControl.WeekStart(varauksenTamanVuoronAlkupaiva);

                if (AppSettings.HorizontalView)
                {
                    varauksenTamanVuoronAlkupaiva = varauksenTamanVuoronAlkupaiva.AddDays(rowIndex);
                }
                else
                {

                    varauksenTamanVuoronAlkupaiva = varauksenTamanVuoronAlkupaiva.AddDays(sarake);

                }
            }


            // Each returned comment gets this slot's employee assigned before it is kept for
            // drawing.
            List<VarausKommentti> kommenttiSivupalkista = parent.annaKommentit(varausnakymaTunnistettuTyontekija.Tyontekija_id, varauksenTamanVuoronAlkupaiva, validKellon[0], validKellon[1], v1.Hour, v1.Minute);

            foreach (VarausKommentti fff in kommenttiSivupalkista)
            {
                fff.tyontekija = varausnakymaTunnistettuTyontekija;
                tamanKommentit.Add(fff);
            }



            // Own comments first. For a filled cell, the block painted above covered the comments
            // of the booking's earlier cells, so those cells redraw theirs. Unlike moneskoSolu,
            // this scan runs all the way to the grid edge, and every cell it passes is cast to
            // ReservationCell.
            piirraKommentit(graphics);

            if (value != null && value != DBNull.Value)
            {
                if (AppSettings.HorizontalView)
                {
                    int vv5 = sarake - 1;
                    while (vv5 >= 0)
                    {
                        ReservationCell uuu = (ReservationCell)varaukset.Rows[rowIndex].Cells[vv5];
                        if (uuu.Value == value)
                        {
                            uuu.piirraKommentit(graphics);
                        }
                        vv5--;
                    }
                }
                else
                {
                    int kkk = rowIndex - 1;
                    while (kkk >= 0)
                    {
                        ReservationCell lll = (ReservationCell)varaukset.Rows[kkk].Cells[sarake];
                        if (lll.Value == value)
                        {
                            lll.piirraKommentit(graphics);
                        }
                        kkk--;
                    }
                }
            }

        }



    }

    /// <summary>
    /// For each comment, draws a 4 px marker on the cell's left edge at a height proportional to
    /// the comment's minute within the slot. A text label is added only when
    /// BookingTabsForm.naytaKommentit() is true. Example: unit 15, comment at 10:10 and cell height
    /// 30 give y = 10 and a marker 20 px below the cell top.
    /// </summary>
    private void piirraKommentit(System.Drawing.Graphics graphics)
    {
        System.Drawing.SolidBrush tekstinVari = new System.Drawing.SolidBrush(AppSettings.Kommentti_teksti);
        System.Drawing.SolidBrush taustanVari = new System.Drawing.SolidBrush(AppSettings.Kommentti_tausta);
        System.Drawing.SolidBrush pisteenVari = new System.Drawing.SolidBrush(AppSettings.Kommentti_piste);

        foreach (VarausKommentti zzz in tamanKommentit)
        {

            DateTime varausKommenttiAika = zzz.Paivamaara;

            int y = varausKommenttiAika.Minute % AppSettings.BookingUnit;
            int absoluuttinenY = (int)(tamanReunat.Y + (((float)y / AppSettings.BookingUnit) * tamanReunat.Height));
            System.Drawing.SizeF metricsValue = graphics.MeasureString(zzz.Teksti, AppSettings.VarausPikkuFontti);
            // A marker within 4 px of the cell bottom moves up one pixel.
            if (absoluuttinenY >= tamanReunat.Y + tamanReunat.Height - 4)
            {
                absoluuttinenY -= 1;
            }

            // In the first half of the slot the label starts level with the marker. Later in the
            // slot it is lifted by the text height plus 1, so it stays inside the cell.
            bool isFrond = y <= (AppSettings.BookingUnit / 2);


            int yencode = absoluuttinenY;
            if (!isFrond)
            {
                yencode = yencode - ((int)metricsValue.Height + 1);
            }


            graphics.FillRectangle(pisteenVari, tamanReunat.X, absoluuttinenY, 4, 4);

            if (BookingTabsForm.naytaKommentit())
            {
                graphics.FillRectangle(taustanVari, tamanReunat.X + 6, yencode, metricsValue.Width + 4, metricsValue.Height + 4);
                graphics.DrawString(zzz.Teksti, AppSettings.VarausPikkuFontti, tekstinVari, tamanReunat.X + 8, yencode + 2);
            }


        }
    }

    /// <summary>
    /// Returns the slot's time text: the column header text in horizontal view, otherwise the row
    /// header cell's value, which must be non-null.
    /// </summary>
    private string kellonaika(int sarake, int rivi)
    {
        string zzz = "";
        if (AppSettings.HorizontalView)
        {
            zzz = varaukset.Columns[sarake].HeaderText;
        }

        else
        {
            zzz = varaukset.Rows[rivi].HeaderCell.Value.ToString();
        }

        return zzz;

    }

    /// <summary>
    /// Subtracts maara from each colour channel, clamped at 0. The three-argument FromArgb gives an
    /// opaque colour. Example: (200, 100, 50) darkened by 70 becomes (130, 30, 0).
    /// </summary>
    private System.Drawing.Color tummennaVaria(System.Drawing.Color vanha, int maara)
    {
        return System.Drawing.Color.FromArgb(Math.Max(0, vanha.R - maara), Math.Max(0, vanha.G - maara), Math.Max(0, vanha.B - maara));
    }

    /// <summary>
    /// Maps Tauko values 1 to 4 to their configured background colours and any other value to
    /// white, then darkens the result by 30.
    /// </summary>
    private System.Drawing.Color annaTauonVari(int tauko)
    {
        System.Drawing.Color varaus_temp = System.Drawing.Color.White;

        switch (tauko)
        {

            case 1:
                varaus_temp = AppSettings.LunchBreakBackColor;
                break;
            case 2:
                varaus_temp = AppSettings.BreakBackColor;
                break;
            case 3:
                varaus_temp = AppSettings.Editable1BackColor;
                break;
            case 4:
                varaus_temp = AppSettings.Editable2BackColor;
                break;
            default:
                varaus_temp = System.Drawing.Color.White;
                break;
        }
        return tummennaVaria(varaus_temp, 30);

    }





}
