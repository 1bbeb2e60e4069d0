using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using asiakashallinta;
using Xunit;
using static Ohjelma;

/// <summary>
/// The booking calendar (BookingTabsForm and BookingMenuControl): its views, menus, print and CSV,
/// through the calendar's own handlers on the local (demo) database.
/// </summary>
public class CalendarTests
{
    /// <summary>
    /// The setup below runs once per class. The lock makes a concurrent first call wait, and piste
    /// is the flag that the setup is done.
    /// </summary>
    private static readonly object lukko = new object();
    private static Toimipiste piste;
    private static Tyontekija eka;
    private static Tyontekija toka;
    private static Asiakas asiakas;
    private static Palvelu palvelu;

    /// <summary>
    /// The start up to the data, and once a branch with opening hours (the demo shows one branch:
    /// the first one), two employees, a customer and a service.
    /// </summary>
    private static void Alusta()
    {
        Ohjelma.Alusta();
        lock (lukko)
        {
            if (piste != null) return;
            Ohjelma.Aja(() =>
            {
                // Deleted branches, such as the ones the opening-hours tests leave marked deleted,
                // are passed over.
                piste = SessionManager.GetBranchDao().annaKaikki().FirstOrDefault(p => p.Poistettu != 1);
                if (piste == null)
                {
                    piste = new Toimipiste { Nimi = "Kalenteripiste" };
                    SessionManager.GetBranchDao().tallenna(piste);
                }
                if (!SessionManager.GetOpeningHoursDao().annaKaikki(false).Any(a => a.Toimipiste_id == piste.Toimipiste_id))
                    SessionManager.GetOpeningHoursDao().tallenna(new Aukiolo { Toimipiste_id = piste.Toimipiste_id });
                eka = new Tyontekija { Etunimi = "Kaisa", Sukunimi = "Kalenteri", Toimipiste_id = piste.Toimipiste_id };
                toka = new Tyontekija { Etunimi = "Kalle", Sukunimi = "Kalenteri", Toimipiste_id = piste.Toimipiste_id };
                SessionManager.annaTyontekijaDAO().tallenna(eka);
                SessionManager.annaTyontekijaDAO().tallenna(toka);
                asiakas = new Asiakas { Etunimi = "Kerttu", Sukunimi = "Kalenterinen" };
                SessionManager.GetCustomerDao().tallenna(asiakas);
                palvelu = new Palvelu { Nimi = "Kalenterihoito", Hinta = 30 };
                SessionManager.annaPalveluDAO().tallenna(palvelu);
                SessionManager.LoadEmployees(true, true);
                SessionManager.LoadBranches(true);
                SessionManager.LoadServices(true, true);
                LoadingIndicator.Reload(true, false);
            });
        }
    }

    /// <summary>
    /// A Tuesday well ahead (other test classes use other years), one week per test.
    /// </summary>
    private static DateTime Tiistai(int viikko)
    {
        // Tiistai(n) is the Tuesday of week n, which is the Monday + 1 day + 7n days. Tests that
        // store bookings each have a week of their own. Week 4 is shared only by tests that store
        // none.
        return BookingMenuControl.WeekStart(new DateTime(DateTime.Today.Year + 3, 2, 10)).AddDays(1 + 7 * viikko);
    }

    private static object Kutsu(object olio, string nimi, params object[] arvot)
    {
        try
        {
            // Public members are found too, unlike in BookingTests.
            return olio.GetType().GetMethod(nimi, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(olio, arvot);
        }
        catch (TargetInvocationException e)
        {
            throw e.InnerException;
        }
    }

    private static void Klikkaa(object lomake, string kasittelija)
    {
        Kutsu(lomake, kasittelija, null, EventArgs.Empty);
    }

    private static string Tekstit(Form lomake)
    {
        return lomake.Text + " " + string.Join(" ", lomake.Controls.OfType<Control>().Select(c => c.Text));
    }

    private static Varaus Tallenna(Tyontekija tekija, DateTime alku, DateTime loppu)
    {
        // Stored straight through the DAO, so the controller's checks do not apply. The customer
        // and service are what the paste, invoice and payment tests assert on.
        Varaus v = new Varaus { Aika_alkaa = alku, Aika_paattyy = loppu, Tyontekija_id = tekija.Tyontekija_id, Toimipiste_id = piste.Toimipiste_id, Asiakas_id = asiakas.Asiakas_id, Palvelu_id = palvelu.Palvelu_id };
        SessionManager.GetVarausDAO().tallenna(v);
        return v;
    }

    private static Varaus Hae(Varaus v)
    {
        // The window reaches a week either side of the start. With these flags deleted bookings
        // are also returned: the delete test reads Poistettu = 1 back through this.
        return SessionManager.GetVarausDAO().haeSanalla(new string[] { "" }, v.Aika_alkaa.Date.AddDays(-7), v.Aika_alkaa.Date.AddDays(7), false, true, null)
            .Single(x => x.Varaus_id == v.Varaus_id);
    }

    private static List<Varaus> Paivan(Tyontekija tekija, DateTime paiva)
    {
        return SessionManager.GetVarausDAO().haeSanalla(new string[] { "" }, paiva.Date, paiva.Date.AddDays(1), false, false, null)
            .Where(v => v.Tyontekija_id == tekija.Tyontekija_id).ToList();
    }

    /// <summary>
    /// The open calendar: its tab form, the view of the test branch and its two grids.
    /// </summary>
    private class Kalenteri
    {
        public BookingTabsForm Valilehdet;
        public BookingMenuControl Nakyma;

        // A change of view builds the grids again: they are looked up each time.
        public DataGridView Varaukset { get { return Nakyma.ReservationGrid; } }
        public DataGridView Tekijat { get { return Kentta<DataGridView>(Nakyma, "dataGridView_Tekijat"); } }

        /// <summary>
        /// Vertical day view: the column of the employee.
        /// </summary>
        public int Sarake(Tyontekija t)
        {
            // Columns of the employee grid line up with columns of the booking grid, so this index
            // serves both.
            return Enumerable.Range(0, Tekijat.Columns.Count).Single(c => (Tekijat.Rows[0].Cells[c].Value as Tyontekija)?.Tyontekija_id == t.Tyontekija_id);
        }

        /// <summary>
        /// Vertical view: the row of the time "HH:mm".
        /// </summary>
        public int Rivi(string aika)
        {
            // Single throws when the time has no row, for example outside the opening hours.
            return Enumerable.Range(0, Varaukset.Rows.Count).Single(r => Varaukset.Rows[r].HeaderCell.Value.ToString() == aika);
        }

        public DataGridViewCell Solu(Tyontekija t, string aika)
        {
            return Varaukset.Rows[Rivi(aika)].Cells[Sarake(t)];
        }

        /// <summary>
        /// Selects the cells of the employee from alku to loppu (both "HH:mm", inclusive).
        /// </summary>
        public void Valitse(Tyontekija t, string alku, string loppu)
        {
            Varaukset.ClearSelection();
            // Both ends are inclusive. "09:00" to "09:45" selects four 15-minute rows.
            for (int r = Rivi(alku); r <= Rivi(loppu); r++) Varaukset.Rows[r].Cells[Sarake(t)].Selected = true;
        }

        /// <summary>
        /// The calendar closes only with the program (a user's close minimises it): as then, its
        /// controller lets go of it.
        /// </summary>
        public void Sulje()
        {
            // The menus of the current view are gathered before it goes.
            Muista(Nakyma);
            // The controller's own handler for a closed tab form is called with
            // ApplicationExitCall, as when the program ends.
            typeof(AppContext).GetMethod("valilehdetSuljettu", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(AppContext.Current, new object[] { Valilehdet, new FormClosedEventArgs(CloseReason.ApplicationExitCall) });
            // The menus are disposed only after the form, since the form's view still refers to
            // them until then.
            Valilehdet.Dispose();
            foreach (ToolStripDropDown valikko in valikot) valikko.Dispose();
        }

        /// <summary>
        /// Day or week view from the view button; the views are built again.
        /// </summary>
        public void VaihdaNakyma()
        {
            // The old view's menus are gathered before the switch and the new view's after it.
            Muista(Nakyma);
            Klikkaa(Nakyma, "Button_nakymaClick");
            // The rebuild comes through the message queue, so it is handled here before the grids
            // are read.
            Application.DoEvents();
            Muista(Nakyma);
        }

        private readonly List<ToolStripDropDown> valikot = new List<ToolStripDropDown>();

        /// <summary>
        /// Under Mono a view's context menus and their sub-menus are not disposed with it. Their text
        /// and combo boxes would be finalized when the test run ends, when they can no longer be
        /// laid out: they are disposed with the calendar instead.
        /// </summary>
        public void Muista(BookingMenuControl nakyma)
        {
            // This is a depth-first walk over the three context menus and all their sub-menus.
            var kohdat = new Stack<ToolStripDropDown>(new[] { "Varausvalikko", "tekijaValikko", "pikaVarausValikko" }.Select(n => Kentta<ContextMenuStrip>(nakyma, n)));
            while (kohdat.Count > 0)
            {
                ToolStripDropDown valikko = kohdat.Pop();
                // Already gathered: Avaa, VaihdaNakyma and Sulje all gather the same view.
                if (valikot.Contains(valikko)) continue;
                valikot.Add(valikko);
                foreach (ToolStripDropDownItem kohta in valikko.Items.OfType<ToolStripDropDownItem>())
                    if (kohta.HasDropDownItems) kohdat.Push(kohta.DropDown);
            }
        }
    }

    /// <summary>
    /// Opens the calendar as the start does, on the given day.
    /// </summary>
    private static Kalenteri Avaa(DateTime paiva)
    {
        Kalenteri k = new Kalenteri();
        k.Valilehdet = new BookingTabsForm(Ohjelma.Alusta());
        // A fixed size gives the grid a known number of displayed rows, which the scroll test
        // relies on.
        k.Valilehdet.Size = new Size(1000, 700);
        k.Valilehdet.Show();
        // The tab of the test branch is found through the view's private branch id.
        k.Nakyma = Kentta<TabControl>(k.Valilehdet, "tabControl1").TabPages.Cast<TabPage>()
            .SelectMany(p => p.Controls.OfType<BookingMenuControl>())
            .Single(n => Kentta<int>(n, "toimipiste") == piste.Toimipiste_id);
        // The menus are gathered at once, so that a failing test still has them to dispose of.
        k.Muista(k.Nakyma);
        AppContext.Current.NavigateToDate(paiva);
        return k;
    }

    /// <summary>
    /// Opens the booking menu as a right click does.
    /// </summary>
    private static void AvaaValikko(Kalenteri k)
    {
        // The handler sets the menu items' Enabled state from the current selection. The tests
        // read that state right after.
        Kutsu(k.Nakyma, "VarausvalikkoOpening", null, new System.ComponentModel.CancelEventArgs());
    }

    private static bool Paalla(Kalenteri k, string kohta)
    {
        return Kentta<ToolStripMenuItem>(k.Nakyma, kohta).Enabled;
    }

    /// <summary>
    /// Runs toiminto with the given licence bits on (LicenseForm.bits1, bits3), as a licence with
    /// those features would set them; the demo's bits come back afterwards.
    /// </summary>
    private static void Lisenssilla(string kentta, int bitit, Action toiminto)
    {
        // The licence bits are read and written through the static field, with no instance.
        FieldInfo f = typeof(LicenseForm).GetField(kentta, BindingFlags.NonPublic | BindingFlags.Static);
        int vanha = (int)f.GetValue(null);
        // The bits are ORed in and the exact old value comes back even when toiminto throws.
        // Example: with bits3 at 0, ("bits3", 0x10) runs with 0x10 and then sets 0 again.
        f.SetValue(null, vanha | bitit);
        try { toiminto(); }
        finally { f.SetValue(null, vanha); }
    }

    /// <summary>
    /// Draws the printed pages into bitmaps instead of sending them to the printer.
    /// </summary>
    private class KuvaTulostin : System.Drawing.Printing.PrintController
    {
        public readonly List<Bitmap> Sivut = new List<Bitmap>();

        public override Graphics OnStartPage(System.Drawing.Printing.PrintDocument dokumentti, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // PageBounds is in hundredths of an inch and is used here as pixels. An A4 page of 827
            // × 1169 gives a bitmap of that size.
            Bitmap sivu = new Bitmap(e.PageBounds.Width, e.PageBounds.Height);
            Sivut.Add(sivu);
            Graphics g = Graphics.FromImage(sivu);
            g.Clear(Color.White);
            return g;
        }

        public override void OnEndPage(System.Drawing.Printing.PrintDocument dokumentti, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Only the Graphics is disposed. The bitmaps are kept for the assertions.
            e.Graphics.Dispose();
        }
    }

    [Fact]
    public void CalendarHasOneTabPerBranchWithinTheLicenceOrAPanelWithoutBranches()
    {
        Alusta();
        var viestit = new List<string>();
        Ohjelma.Aja(() =>
        {
            Kalenteri k = Avaa(Tiistai(0));
            TabControl valilehdet = Kentta<TabControl>(k.Valilehdet, "tabControl1");
            Assert.Equal(piste.Nimi, valilehdet.TabPages[0].Text);
            // One tab per branch, up to the licence's branch count.
            Assert.Equal(LicenseForm.BranchCount, valilehdet.TabPages.Count);

            // The demo licence has one branch: the second gets no tab but a notice.
            viestit.Clear();
            BookingMenuControl oma = k.Nakyma;
            k.Valilehdet.ClearTabs();
            // The negative ids keep these branches clear of the database's own.
            k.Valilehdet.LoadBranchTabs(new List<Toimipiste> { new Toimipiste { Toimipiste_id = -9001, Nimi = "Eka" }, new Toimipiste { Toimipiste_id = -9002, Nimi = "Toka" } });
            Assert.Equal(new[] { "Eka" }, valilehdet.TabPages.Cast<TabPage>().Select(t => t.Text));
            // viestit was cleared just above, so only the notice from this load counts.
            Assert.Contains(viestit, t => t.Contains("liikaa_toimipisteita"));
            k.Nakyma = valilehdet.TabPages[0].Controls.OfType<BookingMenuControl>().Single();
            k.Muista(k.Nakyma);

            k.Valilehdet.ClearTabs();
            k.Nakyma.Dispose();
            // The original view is put back, so that Sulje gathers and closes a view that still
            // exists.
            k.Nakyma = oma;
            // With no branches the single tab holds the no-branch panel.
            k.Valilehdet.LoadBranchTabs(new List<Toimipiste>());
            Assert.IsType<NoBranchPanel>(Assert.Single(Assert.Single(valilehdet.TabPages.Cast<TabPage>()).Controls.Cast<Control>()));
            k.Sulje();
            oma.Dispose();
        }, f => { viestit.Add(Tekstit(f)); return false; });
    }

    [Fact]
    public void DayViewShowsTheDaysBookingsAndTheButtonsAndPickerChangeTheDay()
    {
        Alusta();
        DateTime tiistai = Tiistai(1);
        Ohjelma.Aja(() =>
        {
            Varaus aamu = Tallenna(eka, tiistai.AddHours(9), tiistai.AddHours(10));
            Varaus huomenna = Tallenna(toka, tiistai.AddDays(1).AddHours(10), tiistai.AddDays(1).AddHours(10.5));
            Kalenteri k = Avaa(tiistai);
            Assert.Equal(aamu.Varaus_id, (k.Solu(eka, "09:00").Value as Varaus).Varaus_id);
            // 09:45 is the last 15-minute slot of the 09:00–10:00 booking. 10:00 is already free,
            // so the end is exclusive.
            Assert.Equal(aamu.Varaus_id, (k.Solu(eka, "09:45").Value as Varaus).Varaus_id);
            Assert.Equal(DBNull.Value, k.Solu(eka, "10:00").Value);
            Assert.Equal(DBNull.Value, k.Solu(toka, "10:00").Value);

            Klikkaa(k.Nakyma, "Nappula_eteenClick");
            Assert.Equal(tiistai.AddDays(1), AppContext.Current.SelectedDate);
            // 10:15 falls inside the next day's 10:00–10:30 booking.
            Assert.Equal(huomenna.Varaus_id, (k.Solu(toka, "10:15").Value as Varaus).Varaus_id);
            Assert.Equal(DBNull.Value, k.Solu(eka, "09:00").Value);

            Klikkaa(k.Nakyma, "Nappula_taakseClick");
            Assert.Equal(tiistai, k.Nakyma.GetSelectedDate());
            Assert.Equal(aamu.Varaus_id, (k.Solu(eka, "09:00").Value as Varaus).Varaus_id);

            Kentta<DateTimePicker>(k.Nakyma, "dateTimePicker1").Value = tiistai.AddDays(1);
            Assert.Equal(tiistai.AddDays(1), AppContext.Current.SelectedDate);
            Assert.Equal(huomenna.Varaus_id, (k.Solu(toka, "10:00").Value as Varaus).Varaus_id);

            Klikkaa(k.Nakyma, "Nappula_vaihda_nykyhetkeenClick");
            // This button returns to today, whatever day was shown.
            Assert.Equal(DateTime.Today, AppContext.Current.SelectedDate);
            k.Sulje();
        });
    }

    [Fact]
    public void WeekViewShowsTheWeekOfTheChosenEmployee()
    {
        Alusta();
        DateTime tiistai = Tiistai(2);
        Ohjelma.Aja(() =>
        {
            Varaus ekan = Tallenna(eka, tiistai.AddHours(9), tiistai.AddHours(10));
            Varaus tokan = Tallenna(toka, tiistai.AddDays(1).AddHours(10), tiistai.AddDays(1).AddHours(10.5));
            // The view setting rebuilds the calendar through the main window's message queue.
            IntPtr kahva = Ohjelma.Alusta().Handle;
            Kalenteri k = Avaa(tiistai);
            try
            {
                // WeekView is a stored setting. The finally below switches it back so that the
                // other tests open in the day view.
                k.VaihdaNakyma();
                Assert.True(AppSettings.WeekView);
                ComboBox tekijat = Kentta<ComboBox>(k.Nakyma, "comboBox_Asiakaspalvelija");
                Assert.True(tekijat.Visible);
                tekijat.SelectedItem = tekijat.Items.OfType<Tyontekija>().Single(t => t.Tyontekija_id == eka.Tyontekija_id);
                // One column per weekday from Monday.
                Assert.Equal(7, k.Varaukset.Columns.Count);
                // Column 0 is Monday, so Tuesday is column 1 and Wednesday column 2.
                Assert.Equal(ekan.Varaus_id, (k.Varaukset.Rows[k.Rivi("09:00")].Cells[1].Value as Varaus).Varaus_id);
                Assert.Equal(DBNull.Value, k.Varaukset.Rows[k.Rivi("10:00")].Cells[2].Value);

                tekijat.SelectedItem = tekijat.Items.OfType<Tyontekija>().Single(t => t.Tyontekija_id == toka.Tyontekija_id);
                Assert.Equal(tokan.Varaus_id, (k.Varaukset.Rows[k.Rivi("10:00")].Cells[2].Value as Varaus).Varaus_id);
                Assert.Equal(DBNull.Value, k.Varaukset.Rows[k.Rivi("09:00")].Cells[1].Value);
            }
            finally
            {
                if (AppSettings.WeekView) k.VaihdaNakyma();
            }
            Assert.False(AppSettings.WeekView);
            Assert.Equal(ekan.Varaus_id, (k.Solu(eka, "09:00").Value as Varaus).Varaus_id);
            k.Sulje();
        });
    }

    [Fact]
    public void RefreshButtonAndAutomaticRefreshReloadTheBookings()
    {
        Alusta();
        DateTime tiistai = Tiistai(3);
        Ohjelma.Aja(() =>
        {
            Kalenteri k = Avaa(tiistai);
            Varaus uusi = Tallenna(eka, tiistai.AddHours(13), tiistai.AddHours(14));
            // A booking stored after opening the calendar is not shown until a refresh.
            Assert.Equal(DBNull.Value, k.Solu(eka, "13:00").Value);
            Klikkaa(k.Nakyma, "Nappula_paivitaClick");
            Assert.Equal(uusi.Varaus_id, (k.Solu(eka, "13:00").Value as Varaus).Varaus_id);

            ComboBox vali = Kentta<ComboBox>(k.Valilehdet, "combo_paivitys_vali");
            CheckBox automaattinen = Kentta<CheckBox>(k.Valilehdet, "check_automaattipaivitys");
            int vanhaVali = AppSettings.RefreshBookingViewDelay;
            try
            {
                vali.SelectedItem = 15;
                // The list is in seconds and the timer in milliseconds: 15 becomes 15000.
                Assert.Equal(15000, Kentta<System.Windows.Forms.Timer>(k.Valilehdet, "timer1").Interval);
                Assert.Equal(15, AppSettings.RefreshBookingViewDelay);
                automaattinen.Checked = true;
                Assert.True(AppSettings.RefreshBookingView);
                Varaus toinen = Tallenna(toka, tiistai.AddHours(13), tiistai.AddHours(14));
                // A booking search or employee form left open (by other tests) would hold the
                // refresh back, as it does for a user.
                FieldInfo haku = typeof(AppState).GetField("varaushaku", BindingFlags.NonPublic | BindingFlags.Static);
                FieldInfo lomakkeet = typeof(AppState).GetField("tyontekijalomakkeet", BindingFlags.NonPublic | BindingFlags.Static);
                object avoinHaku = haku.GetValue(null);
                var avoimet = new List<EmployeeForm>((List<EmployeeForm>)lomakkeet.GetValue(null));
                haku.SetValue(null, null);
                ((List<EmployeeForm>)lomakkeet.GetValue(null)).Clear();
                try
                {
                    // The timer tick is called directly instead of waiting the 15 s.
                    Klikkaa(k.Valilehdet, "Timer1Tick");
                }
                finally
                {
                    haku.SetValue(null, avoinHaku);
                    ((List<EmployeeForm>)lomakkeet.GetValue(null)).AddRange(avoimet);
                }
                Assert.Equal(toinen.Varaus_id, (k.Solu(toka, "13:00").Value as Varaus).Varaus_id);
            }
            finally
            {
                // The saved settings are put back whatever happened, since AppSettings outlive the
                // test.
                automaattinen.Checked = false;
                vali.SelectedItem = vanhaVali;
            }
            k.Sulje();
        });
    }

    [Fact]
    public void AutoScrollShowsTheCurrentTime()
    {
        Alusta();
        Ohjelma.Aja(() =>
        {
            Kalenteri k = Avaa(Tiistai(4));
            // Row 14:00 goes to the top.
            k.Nakyma.PaivitaScrollaus(Tiistai(4).AddHours(14));
            Assert.Equal(k.Rivi("14:00"), k.Varaukset.FirstDisplayedScrollingRowIndex);
            // The grid is scrolled back to the top first, so that the check below sees the
            // automatic scroll and not the 14:00 one.
            k.Varaukset.FirstDisplayedScrollingRowIndex = 0;
            string nyt = DateTime.Now.ToString("HH:mm", System.Globalization.CultureInfo.InvariantCulture);
            Kentta<CheckBox>(k.Nakyma, "check_automaattivieritys").Checked = true;
            // The last time slot that has begun goes to the top (none before the opening time).
            int odotettu = Enumerable.Range(0, k.Varaukset.Rows.Count)
                .Where(r => k.Varaukset.Rows[r].Visible && k.Varaukset.Rows[r].HeaderCell.Value.ToString().CompareTo(nyt) <= 0)
                .DefaultIfEmpty(0).Max();
            int ylin = k.Varaukset.FirstDisplayedScrollingRowIndex;
            // The row only has to be on screen, not at the top: near the end of the day the grid
            // cannot scroll that far. The HH:mm strings are zero-padded, so comparing them as text
            // orders them by time.
            Assert.True(ylin <= odotettu && odotettu < ylin + k.Varaukset.DisplayedRowCount(false), "rivi " + odotettu + ", näkyvissä " + ylin);
            Kentta<CheckBox>(k.Nakyma, "check_automaattivieritys").Checked = false;
            k.Sulje();
        });
    }

    [Fact]
    public void CommentsCheckboxShowsOrHidesTheComments()
    {
        Alusta();
        Ohjelma.Aja(() =>
        {
            Kalenteri k = Avaa(Tiistai(4));
            CheckBox kommentit = Kentta<CheckBox>(k.Valilehdet, "checkKommentit");
            // The stored setting is put back afterwards.
            bool vanha = kommentit.Checked;
            kommentit.Checked = true;
            Assert.True(AppSettings.Lomake_varauskommentit);
            Assert.True(BookingTabsForm.naytaKommentit());
            kommentit.Checked = false;
            Assert.False(AppSettings.Lomake_varauskommentit);
            Assert.False(BookingTabsForm.naytaKommentit());
            kommentit.Checked = vanha;
            k.Sulje();
        });
    }

    [Fact]
    public void OtherWindowsHideBehindTheCalendarAndComeBack()
    {
        Alusta();
        Ohjelma.Aja(() =>
        {
            Kalenteri k = Avaa(Tiistai(4));
            BookingClipboard ikkuna = new BookingClipboard(new Varaus { Aika_alkaa = Tiistai(4), Aika_paattyy = Tiistai(4) });
            ikkuna.Show();
            // The clipboard window is hidden behind the calendar and listed in HiddenForms until
            // it is shown again.
            Klikkaa(k.Valilehdet, "Picture_nayta_vnakymaClick");
            Assert.False(ikkuna.Visible);
            Assert.Contains(ikkuna, k.Valilehdet.HiddenForms);
            Assert.True(k.Valilehdet.Visible);
            Klikkaa(k.Valilehdet, "Picture_nayta_lomakkeetClick");
            Assert.True(ikkuna.Visible);
            Assert.Empty(k.Valilehdet.HiddenForms);
            ikkuna.Close();
            k.Sulje();
        });
    }

    [Fact]
    public void OpenMenuOpensTheBookingInTheBookingForm()
    {
        Alusta();
        DateTime tiistai = Tiistai(5);
        Ohjelma.Aja(() =>
        {
            Varaus varaus = Tallenna(eka, tiistai.AddHours(9), tiistai.AddHours(10));
            Kalenteri k = Avaa(tiistai);
            // Any cell inside the booking opens the whole booking: the form starts at 09:00.
            k.Valitse(eka, "09:15", "09:15");
            AvaaValikko(k);
            Assert.True(Paalla(k, "Varausvalikko_avaa"));
            int ennen = SessionManager.GetMainForm().MdiChildren.OfType<BookingForm>().Count();
            Klikkaa(k.Nakyma, "Varausvalikko_avaaClick");
            BookingForm lomake = SessionManager.GetMainForm().MdiChildren.OfType<BookingForm>().Last();
            Assert.Equal(ennen + 1, SessionManager.GetMainForm().MdiChildren.OfType<BookingForm>().Count());
            Assert.Equal(tiistai.AddHours(9), Kentta<DateTimePicker>(lomake, "time_alkaa").Value);
            lomake.Close();
            k.Sulje();
        });
    }

    [Fact]
    public void DeleteAsksAndDeletesTheBooking()
    {
        Alusta();
        DateTime tiistai = Tiistai(6);
        var viestit = new List<string>();
        bool kylla = false;
        Ohjelma.Aja(() =>
        {
            Varaus varaus = Tallenna(eka, tiistai.AddHours(9), tiistai.AddHours(10));
            Kalenteri k = Avaa(tiistai);
            k.Valitse(eka, "09:00", "09:00");
            // The first delete is answered "ei", so the booking stays.
            Klikkaa(k.Nakyma, "Varausvalikko_poistaClick");
            Assert.Equal(0, Hae(varaus).Poistettu);

            // From here the handler no longer answers "ei", and the test expects the delete to go
            // through.
            kylla = true;
            Klikkaa(k.Nakyma, "Varausvalikko_poistaClick");
            Assert.Equal(1, Hae(varaus).Poistettu);
            Assert.Equal(DBNull.Value, k.Solu(eka, "09:00").Value);
            k.Sulje();
        }, f =>
        {
            viestit.Add(Tekstit(f));
            // Every window is recorded. Only while kylla is false is "ei" clicked on it.
            return !kylla && Ohjelma.Klikkaa(f, "ei");
        });
        Assert.Contains(viestit, t => t.Contains("poisto_otsikko"));
        Assert.Contains(viestit, t => t.Contains("poistettu_otsikko"));
    }

    [Fact]
    public void CutBookingIsPastedIntoFreeCellsOfAnotherEmployee()
    {
        Alusta();
        DateTime tiistai = Tiistai(7);
        Ohjelma.Aja(() =>
        {
            Varaus varaus = Tallenna(eka, tiistai.AddHours(9), tiistai.AddHours(10));
            Kalenteri k = Avaa(tiistai);
            // The four cells 09:00–09:45 cover the whole booking.
            k.Valitse(eka, "09:00", "09:45");
            AvaaValikko(k);
            Assert.True(Paalla(k, "Varausvalikko_leikkaa"));
            Klikkaa(k.Nakyma, "Varausvalikko_leikkaaClick");
            BookingClipboard leikepoyta = BookingMenuControl.Clipboard;
            Assert.Contains(leikepoyta, SessionManager.GetMainForm().MdiChildren);
            Assert.Equal(varaus.Varaus_id, BookingMenuControl.CutReservation.Varaus_id);
            // The cut booking leaves its place until it is pasted.
            Assert.Equal(DBNull.Value, k.Solu(eka, "09:00").Value);

            // The paste keeps the booking's one-hour length, so a start at 11:00 gives
            // 11:00–12:00.
            k.Valitse(toka, "11:00", "11:00");
            AvaaValikko(k);
            Assert.True(Paalla(k, "Varausvalikko_liimaa"));
            Klikkaa(k.Nakyma, "Varausvalikko_liimaaClick");

            Varaus siirretty = Hae(varaus);
            Assert.Equal(toka.Tyontekija_id, siirretty.Tyontekija_id);
            Assert.Equal(tiistai.AddHours(11), siirretty.Aika_alkaa);
            Assert.Equal(tiistai.AddHours(12), siirretty.Aika_paattyy);
            Assert.Equal(asiakas.Asiakas_id, siirretty.Asiakas_id);
            Assert.Null(BookingMenuControl.CutReservation);
            Assert.True(leikepoyta.IsDisposed);
            Assert.Equal(varaus.Varaus_id, (k.Solu(toka, "11:45").Value as Varaus).Varaus_id);
            Assert.Equal(DBNull.Value, k.Solu(eka, "09:00").Value);
            k.Sulje();
        });
    }

    [Fact]
    public void PasteOntoAnOccupiedCellIsRefusedAndClosingTheClipboardGivesTheBookingBack()
    {
        Alusta();
        DateTime tiistai = Tiistai(8);
        var viestit = new List<string>();
        Varaus varaus = null;
        Ohjelma.Aja(() =>
        {
            varaus = Tallenna(eka, tiistai.AddHours(9), tiistai.AddHours(10));
            Varaus este = Tallenna(toka, tiistai.AddHours(9.5), tiistai.AddHours(10));
            Kalenteri k = Avaa(tiistai);
            k.Valitse(eka, "09:00", "09:00");
            Klikkaa(k.Nakyma, "Varausvalikko_leikkaaClick");

            // On the other booking the paste is not offered.
            k.Valitse(toka, "09:30", "09:30");
            AvaaValikko(k);
            Assert.False(Paalla(k, "Varausvalikko_liimaa"));
            // From a free cell the cut hour would run over it.
            k.Valitse(toka, "09:00", "09:00");
            // 09:00 is free for this employee, so the paste is offered. The one-hour booking would
            // still reach the 09:30 booking and is refused there.
            AvaaValikko(k);
            Assert.True(Paalla(k, "Varausvalikko_liimaa"));
            Klikkaa(k.Nakyma, "Varausvalikko_liimaaClick");
            // Nor does it fit before the closing time.
            k.Valitse(toka, "15:30", "15:30");
            // The second refusal comes from a paste that does not fit before the closing time.
            Klikkaa(k.Nakyma, "Varausvalikko_liimaaClick");
            // Both refusals give the same message, and the cut booking stays where it was.
            Assert.Equal(2, viestit.Count(t => t.Contains("ei_tilaa")));
            Assert.Equal(eka.Tyontekija_id, Hae(varaus).Tyontekija_id);
            Assert.Equal(tiistai.AddHours(9), Hae(varaus).Aika_alkaa);

            // (The test's main window is not shown, so the clipboard window gets its window here.)
            IntPtr kahva = BookingMenuControl.Clipboard.Handle;
            BookingMenuControl.Clipboard.Close();
            Assert.Null(BookingMenuControl.CutReservation);
            Assert.Equal(varaus.Varaus_id, (k.Solu(eka, "09:00").Value as Varaus).Varaus_id);
            k.Sulje();
        }, f => { viestit.Add(Tekstit(f)); return false; });
    }

    [Fact]
    public void BreaksAreBookedInTheSelectedCellsOnePerEmployee()
    {
        Alusta();
        DateTime tiistai = Tiistai(9);
        Ohjelma.Aja(() =>
        {
            Kalenteri k = Avaa(tiistai);
            // The two cells 12:00 and 12:15 give a break from 12:00 to 12:30: the end is the last
            // cell plus its 15 minutes.
            k.Valitse(eka, "12:00", "12:15");
            AvaaValikko(k);
            Assert.True(Paalla(k, "varausvalikko_varaa_ruokatauko"));
            Klikkaa(k.Nakyma, "Varausvalikko_varaa_ruokataukoClick");
            Varaus ruokatauko = Assert.Single(Paivan(eka, tiistai));
            Assert.Equal(1, ruokatauko.Tauko);
            Assert.Equal(tiistai.AddHours(12), ruokatauko.Aika_alkaa);
            Assert.Equal(tiistai.AddHours(12.5), ruokatauko.Aika_paattyy);
            Assert.Equal("ruokatauko", ruokatauko.Teksti1);

            // Cells of two employees: a break for each.
            k.Varaukset.ClearSelection();
            k.Solu(eka, "14:00").Selected = true;
            k.Solu(toka, "14:00").Selected = true;
            // A break is booked for each employee with a selected cell, each on their own cell:
            // 14:00–14:15.
            Klikkaa(k.Nakyma, "Varausvalikko_varaa_taukoClick");
            Varaus ekan = Assert.Single(Paivan(eka, tiistai), v => v.Tauko == 2);
            Varaus tokan = Assert.Single(Paivan(toka, tiistai), v => v.Tauko == 2);
            Assert.Equal(tiistai.AddHours(14.25), ekan.Aika_paattyy);
            Assert.Equal(tiistai.AddHours(14), tokan.Aika_alkaa);

            // The settings' own entry types go the same way.
            k.Valitse(toka, "15:00", "15:00");
            Klikkaa(k.Nakyma, "Valikko_muokattava1Click");
            Assert.Single(Paivan(toka, tiistai), v => v.Tauko == 3 && v.Aika_alkaa == tiistai.AddHours(15));

            // A break shows in the calendar, and it is not opened as a booking.
            k.Valitse(eka, "12:00", "12:00");
            Assert.Equal(ruokatauko.Varaus_id, (k.Solu(eka, "12:15").Value as Varaus).Varaus_id);
            AvaaValikko(k);
            Assert.False(Paalla(k, "Varausvalikko_avaa"));
            Assert.True(Paalla(k, "Varausvalikko_poista"));
            k.Sulje();
        });
    }

    [Fact]
    public void NoShowFreeFlagAndExtraInfoAreSavedOnTheBooking()
    {
        Alusta();
        DateTime tiistai = Tiistai(10);
        Ohjelma.Aja(() =>
        {
            Varaus varaus = Tallenna(eka, tiistai.AddHours(9), tiistai.AddHours(10));
            Kalenteri k = Avaa(tiistai);
            k.Valitse(eka, "09:00", "09:00");
            AvaaValikko(k);
            Assert.True(Paalla(k, "varausvalikko_eisaapunut"));
            Klikkaa(k.Nakyma, "MerkitseEiSaapuneeksiToolStripMenuItemClick");
            Assert.Equal(1, Hae(varaus).Eisaapunut);
            Assert.Equal(AppSettings.NotArrivedBackColor, (k.Solu(eka, "09:00").Value as Varaus).TaustanVari);
            AvaaValikko(k);
            Assert.False(Paalla(k, "varausvalikko_eisaapunut"));

            // The first click sets the flag and the second clears it. Item n sets flag n − 1, so
            // Vapaa3 sets flag 2.
            Klikkaa(k.Nakyma, "Vapaa1ToolStripMenuItemClick");
            Assert.True(Hae(varaus).VapaaValintainen(0));
            Klikkaa(k.Nakyma, "Vapaa1ToolStripMenuItemClick");
            Assert.False(Hae(varaus).VapaaValintainen(0));
            Klikkaa(k.Nakyma, "Vapaa3ToolStripMenuItemClick");
            Assert.True(Hae(varaus).VapaaValintainen(2));

            AvaaValikko(k);
            Kentta<ToolStripTextBox>(k.Nakyma, "toolStripTextBox_varauksen_lisatiedot").Text = "tuo lähete";
            Klikkaa(k.Nakyma, "ToolStripMenuItem_tallenna_lisatClick");
            Assert.Equal("tuo lähete", Hae(varaus).Teksti2);
            k.Sulje();
        });
    }

    [Fact]
    public void CommentsAreAddedWithTheLicenceAndDeletedFromTheMenu()
    {
        Alusta();
        DateTime tiistai = Tiistai(11);
        var viestit = new List<string>();
        Ohjelma.Aja(() =>
        {
            Kalenteri k = Avaa(tiistai);
            Func<List<VarausKommentti>> kommentit = () => SessionManager.annaVarausKommenttiDAO().haeValilta(tiistai, tiistai.AddDays(1))
                .Where(c => c.Tyontekija_id == eka.Tyontekija_id && c.Poistettu != 1).ToList();
            k.Valitse(eka, "10:00", "10:00");
            AvaaValikko(k);
            Kentta<ToolStripTextBox>(k.Nakyma, "kommentitTekstiText").Text = "Soita asiakkaalle";
            // The demo has no booking comments.
            Klikkaa(k.Nakyma, "KommentitLuoClick");
            Assert.Contains(viestit, t => t.Contains("ei_oikeuksia"));
            Assert.Empty(kommentit());

            // The same click succeeds once bits3 0x10 is on.
            Lisenssilla("bits3", 0x10, () => Klikkaa(k.Nakyma, "KommentitLuoClick"));
            VarausKommentti kommentti = Assert.Single(kommentit());
            // The comment takes the time of the selected cell, 10:00.
            Assert.Equal(tiistai.AddHours(10), kommentti.Paivamaara);
            Assert.Equal("Soita asiakkaalle", kommentti.Teksti);
            Assert.Equal(piste.Toimipiste_id, kommentti.Toimipiste_id);

            AvaaValikko(k);
            ToolStripComboBox lista = Kentta<ToolStripComboBox>(k.Nakyma, "comboKommentit");
            lista.SelectedItem = lista.Items.OfType<VarausKommentti>().Single(c => c.Id == kommentti.Id);
            Klikkaa(k.Nakyma, "PoistaKommenttiToolStripMenuItemClick");
            Assert.Empty(kommentit());
            k.Sulje();
        }, f => { viestit.Add(Tekstit(f)); return false; });
    }

    [Fact]
    public void MarkPaidMakesAnInvoiceAndAPaymentForTheBooking()
    {
        Alusta();
        DateTime tiistai = Tiistai(12);
        Ohjelma.Aja(() =>
        {
            Varaus varaus = Tallenna(eka, tiistai.AddHours(9), tiistai.AddHours(10));
            Kalenteri k = Avaa(tiistai);
            k.Valitse(eka, "09:00", "09:00");
            AvaaValikko(k);
            Assert.True(Paalla(k, "merkitseMaksetuksiToolStripMenuItem"));
            Klikkaa(k.Nakyma, "MerkitseMaksetuksiToolStripMenuItemClick");

            Laskutapahtuma rivi = Assert.Single(SessionManager.annaLaskutapahtumaDAO().haeVarauksella(varaus.Varaus_id));
            // One charge of type 3 at the service's price, 30, put on an invoice for the booking's
            // customer.
            Assert.Equal(3, rivi.Tyyppi);
            Assert.Equal(palvelu.Hinta, rivi.Hinta);
            Lasku lasku = SessionManager.annaLaskuDAO().annaKaikki().Single(l => l.Lasku_id == rivi.Lasku_id);
            Assert.Equal(asiakas.Asiakas_id, lasku.Asiakas_id);
            Maksusuoritus maksu = Assert.Single(SessionManager.annaMaksusuoritusDAO().haeLaskulla(lasku.Lasku_id));
            // The payment covers the invoice total, compared to 2 decimals.
            Assert.Equal(lasku.kokonaisSumma(new List<Laskutapahtuma> { rivi }), maksu.Summa, 2);

            // Paid once, it is shown so and not offered again.
            Assert.Equal(AppSettings.PaidBackColor, (k.Solu(eka, "09:00").Value as Varaus).TaustanVari);
            AvaaValikko(k);
            Assert.False(Paalla(k, "merkitseMaksetuksiToolStripMenuItem"));
            Assert.Equal("valikko_laskuta_varaus_nayta", Kentta<ToolStripMenuItem>(k.Nakyma, "laskutaVarausToolStripMenuItem").Text);
            k.Sulje();
        });
    }

    [Fact]
    public void InvoiceMenuMakesTheBookingsInvoiceRowForTheInvoiceForm()
    {
        Alusta();
        DateTime tiistai = Tiistai(13);
        var ikkunat = new List<Form>();
        Ohjelma.Aja(() =>
        {
            Varaus varaus = Tallenna(eka, tiistai.AddHours(9), tiistai.AddHours(10));
            Kalenteri k = Avaa(tiistai);
            k.Valitse(eka, "09:00", "09:00");
            Klikkaa(k.Nakyma, "LaskutaVarausToolStripMenuItemClick");
            Laskutapahtuma rivi = Assert.Single(SessionManager.annaLaskutapahtumaDAO().haeVarauksella(varaus.Varaus_id));
            Assert.Equal(3, rivi.Tyyppi);
            // Lasku_id 0 marks a row that is not on an invoice yet.
            Assert.Equal(0, rivi.Lasku_id);
            Assert.Equal(asiakas.Asiakas_id, rivi.Asiakas_id);
            Assert.Equal(palvelu.Hinta, rivi.Hinta);
            // The row not yet on an invoice is used again.
            Klikkaa(k.Nakyma, "LaskutaVarausToolStripMenuItemClick");
            // A second click makes no new row.
            Assert.Single(SessionManager.annaLaskutapahtumaDAO().haeVarauksella(varaus.Varaus_id));
            // Marked paid, the row goes on the new invoice, and the payment covers it.
            Klikkaa(k.Nakyma, "MerkitseMaksetuksiToolStripMenuItemClick");
            // Marking it paid puts the same row on an invoice, which gives it a non-zero Lasku_id.
            rivi = Assert.Single(SessionManager.annaLaskutapahtumaDAO().haeVarauksella(varaus.Varaus_id));
            Assert.NotEqual(0, rivi.Lasku_id);
            Assert.Equal(palvelu.Hinta, Assert.Single(SessionManager.annaMaksusuoritusDAO().haeLaskulla(rivi.Lasku_id)).Summa, 2);
            foreach (InvoiceForm f in SessionManager.GetMainForm().MdiChildren.OfType<InvoiceForm>()) f.Close();
            k.Sulje();
        }, f => { ikkunat.Add(f); return false; });
        // InvoiceForm holds WPF controls, which do not run under Mono: there it ends in the error
        // dialog.
        Assert.All(ikkunat, f => Assert.IsType<ErrorDialog>(f));
    }

    [Fact]
    public void CreateVisitOpensTheVisitFormForTheBooking()
    {
        Alusta();
        DateTime tiistai = Tiistai(14);
        Ohjelma.Aja(() =>
        {
            Varaus varaus = Tallenna(eka, tiistai.AddHours(9), tiistai.AddHours(10));
            Kalenteri k = Avaa(tiistai);
            k.Valitse(eka, "09:00", "09:00");
            AvaaValikko(k);
            Assert.True(Paalla(k, "luoKayntiToolStripMenuItem"));
            int ennen = SessionManager.GetMainForm().MdiChildren.OfType<VisitForm>().Count();
            Klikkaa(k.Nakyma, "LuoKayntiToolStripMenuItemClick");
            VisitForm lomake = SessionManager.GetMainForm().MdiChildren.OfType<VisitForm>().Last();
            Assert.Equal(ennen + 1, SessionManager.GetMainForm().MdiChildren.OfType<VisitForm>().Count());
            Assert.True(lomake.AllowSave);
            lomake.Close();
            k.Sulje();
        });
    }

    [Fact]
    public void BookingWithoutAServiceIsVisitedInvoicedAndPaidAtPriceZero()
    {
        Alusta();
        DateTime tiistai = Tiistai(21);
        var ikkunat = new List<Form>();
        Ohjelma.Aja(() =>
        {
            // The quick booking and the booking form allow a booking without a service.
            Varaus laskutettava = Tallenna(eka, tiistai.AddHours(9), tiistai.AddHours(10));
            Varaus maksettava = Tallenna(toka, tiistai.AddHours(9), tiistai.AddHours(10));
            foreach (Varaus v in new[] { laskutettava, maksettava })
            {
                // The service is removed after storing, since Tallenna always sets one.
                v.Palvelu_id = 0;
                SessionManager.GetVarausDAO().paivita(v);
            }
            Kalenteri k = Avaa(tiistai);
            k.Valitse(eka, "09:00", "09:00");
            Klikkaa(k.Nakyma, "LuoKayntiToolStripMenuItemClick");
            VisitForm lomake = SessionManager.GetMainForm().MdiChildren.OfType<VisitForm>().Last();
            // "f2" follows the current culture, so the expected text is formatted the same way and
            // not written as a literal.
            Assert.Equal(0.0.ToString("f2"), Kentta<TextBox>(lomake, "text_hinta").Text);
            lomake.Close();
            Klikkaa(k.Nakyma, "LaskutaVarausToolStripMenuItemClick");
            k.Valitse(toka, "09:00", "09:00");
            Klikkaa(k.Nakyma, "MerkitseMaksetuksiToolStripMenuItemClick");
            foreach (Varaus v in new[] { laskutettava, maksettava })
            {
                Laskutapahtuma rivi = Assert.Single(SessionManager.annaLaskutapahtumaDAO().haeVarauksella(v.Varaus_id));
                Assert.Equal(3, rivi.Tyyppi);
                Assert.Equal(0.0, rivi.Hinta);
                Assert.Equal(0, rivi.Alv);
            }
            // Only the paid booking's row has an invoice, and its payment is 0.
            int lasku = SessionManager.annaLaskutapahtumaDAO().haeVarauksella(maksettava.Varaus_id).Single().Lasku_id;
            Assert.Equal(0, Assert.Single(SessionManager.annaMaksusuoritusDAO().haeLaskulla(lasku)).Summa, 2);
            foreach (InvoiceForm f in SessionManager.GetMainForm().MdiChildren.OfType<InvoiceForm>()) f.Close();
            k.Sulje();
        }, f => { ikkunat.Add(f); return false; });
        // Only the invoice form's own error dialog under Mono (as in the invoice menu test).
        Assert.Single(ikkunat, f => f is ErrorDialog);
    }

    [Fact]
    public void ConfirmMenuMakesAWebBookingAnOrdinaryBooking()
    {
        Alusta();
        DateTime tiistai = Tiistai(22);
        Ohjelma.Aja(() =>
        {
            // A web booking waits for confirmation with Poistettu 2.
            Varaus varaus = Tallenna(eka, tiistai.AddHours(9), tiistai.AddHours(10));
            // Poistettu is set after storing, since Tallenna stores 0.
            varaus.Poistettu = 2;
            SessionManager.GetVarausDAO().paivita(varaus);
            Kalenteri k = Avaa(tiistai);
            string vahvistamaton = Language.Translate("Varausnakyma", "tooltip_nettivaraus_vahvistamaton");
            Assert.Contains(vahvistamaton, (k.Solu(eka, "09:00").Value as Varaus).tooltip_lisat);
            k.Valitse(eka, "09:00", "09:00");
            AvaaValikko(k);
            Assert.True(Paalla(k, "varausvalikko_vahvistaNettivaraus"));
            // Clicked as a user does, through the menu item's own click event.
            Kentta<ToolStripMenuItem>(k.Nakyma, "varausvalikko_vahvistaNettivaraus").PerformClick();
            // PerformClick goes through the item's wired event, so it covers the handler's hook-up
            // too. Confirming sets Poistettu back to 0.
            Assert.Equal(0, Hae(varaus).Poistettu);
            Assert.DoesNotContain(vahvistamaton, (k.Solu(eka, "09:00").Value as Varaus).tooltip_lisat);
            AvaaValikko(k);
            Assert.False(Paalla(k, "varausvalikko_vahvistaNettivaraus"));
            k.Sulje();
        });
    }

    [Fact]
    public void StaffMenuMarksTheEmployeeAbsentForTheDayAndBack()
    {
        Alusta();
        DateTime tiistai = Tiistai(15);
        Ohjelma.Aja(() =>
        {
            Kalenteri k = Avaa(tiistai);
            Func<List<Poissaolo>> poissaolot = () => SessionManager.annaPoissaoloDAO().haePaivanPoissaolot(tiistai).Where(p => p.Tyontekija_id == eka.Tyontekija_id).ToList();
            // The order is as with the mouse: first into the grid, then onto the employee's cell,
            // then the menu opening.
            Action osoita = () =>
            {
                Klikkaa(k.Nakyma, "DataGridView_TekijatMouseEnter");
                Kutsu(k.Nakyma, "DataGridView_TekijatCellMouseEnter", null, new DataGridViewCellEventArgs(k.Sarake(eka), 0));
                Kutsu(k.Nakyma, "TekijaValikkoOpening", null, new System.ComponentModel.CancelEventArgs());
            };
            osoita();
            ToolStripMenuItem poissa = Kentta<ToolStripMenuItem>(k.Nakyma, "merkitsePoissaolevaksiToolStripMenuItem");
            Assert.Equal("merkitse_poissaolevaksi", poissa.Text);
            // The same item marks the employee absent and removes the absence. Its text shows
            // which it will do.
            Klikkaa(k.Nakyma, "MerkitsePoissaolevaksiToolStripMenuItemClick");
            Assert.Single(poissaolot());
            Assert.Equal(AppSettings.AbsenceBackColor, k.Solu(eka, "09:00").Style.BackColor);
            // No bookings for an absent employee.
            k.Valitse(eka, "09:00", "09:00");
            AvaaValikko(k);
            Assert.False(Paalla(k, "Varausvalikko_varaa_valittuihin"));

            osoita();
            // Once absent, the item's text turns to removing the absence.
            Assert.Equal("poista_poissaolo", poissa.Text);
            Klikkaa(k.Nakyma, "MerkitsePoissaolevaksiToolStripMenuItemClick");
            Assert.Empty(poissaolot());
            k.Valitse(eka, "09:00", "09:00");
            AvaaValikko(k);
            Assert.True(Paalla(k, "Varausvalikko_varaa_valittuihin"));
            k.Sulje();
        });
    }

    /// <summary>
    /// Mono's print dialog and page settings need an installed printer (CUPS, for example its PDF
    /// printer); the pages themselves go into bitmaps.
    /// </summary>
    [Fact]
    public void PrintPrintsTheViewAndTheStaffMenuOneEmployee()
    {
        Alusta();
        DateTime tiistai = Tiistai(16);
        var tulostin = new KuvaTulostin();
        var sarakkeita = new List<int>();
        Kalenteri k = null;
        Ohjelma.Aja(() =>
        {
            Varaus varaus = Tallenna(eka, tiistai.AddHours(9), tiistai.AddHours(10));
            k = Avaa(tiistai);
            // The print should see every column; the staff menu print further down sees one.
            int kaikki = k.Varaukset.Columns.Count;
            Klikkaa(k.Nakyma, "Button_tulostaClick");
            Assert.Equal(kaikki, sarakkeita.Single());
            Bitmap sivu = Assert.Single(tulostin.Sivut);
            Color vari = AppSettings.BookingBackColor;
            // Every fourth pixel in each direction is sampled, enough to find the booking's colour
            // in a printed cell.
            Assert.Contains(Enumerable.Range(0, sivu.Width / 4).SelectMany(x => Enumerable.Range(0, sivu.Height / 4).Select(y => sivu.GetPixel(x * 4, y * 4))),
                c => c.ToArgb() == vari.ToArgb());

            // The staff menu prints the column of the employee under the mouse.
            Klikkaa(k.Nakyma, "DataGridView_TekijatMouseEnter");
            Kutsu(k.Nakyma, "DataGridView_TekijatCellMouseEnter", null, new DataGridViewCellEventArgs(k.Sarake(eka), 0));
            Klikkaa(k.Nakyma, "TulostaVarauksetToolStripMenuItemClick");
            Assert.Equal(1, sarakkeita.Last());
            Assert.Equal(2, tulostin.Sivut.Count);
            // After printing the view is whole again.
            Assert.Equal(kaikki, k.Varaukset.Columns.Count);
            k.Sulje();
        }, f =>
        {
            // Windows that open before the calendar is set up are left alone.
            if (k == null)
                return false;
            var dokumentti = Kentta<System.Drawing.Printing.PrintDocument>(k.Nakyma, "MyPrintDocument");
            // The print controller is swapped in when the print dialog shows, before any page is
            // drawn. The check keeps PrintPage from being hooked twice.
            if (f is Form && dokumentti != null && dokumentti.PrintController != tulostin)
            {
                dokumentti.PrintController = tulostin;
                // This records how many columns the grid has while each page is printed.
                dokumentti.PrintPage += (s, e) => sarakkeita.Add(k.Varaukset.Columns.Count);
            }
            return false;
        });
    }

    [Fact]
    public void CsvExportWritesTheViewOfTheSelectedTab()
    {
        Alusta();
        DateTime tiistai = Tiistai(17);
        // The unique name keeps parallel or leftover runs from reading each other's file.
        string tiedosto = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "kalenteri-" + Guid.NewGuid().ToString("N") + ".csv");
        var viestit = new List<string>();
        Varaus varaus = null;
        Ohjelma.Aja(() =>
        {
            varaus = Tallenna(eka, tiistai.AddHours(9), tiistai.AddHours(10));
            Kalenteri k = Avaa(tiistai);
            Klikkaa(Ohjelma.Alusta(), "ValikkotallennaexcelToolStripMenuItemClick");
            k.Sulje();
        }, f =>
        {
            viestit.Add(Tekstit(f));
            // The save dialog gets the file name; the question to open the file is answered no.
            ComboBox nimi = f.Controls.OfType<ComboBox>().FirstOrDefault(c => c.Text.EndsWith(".csv"));
            // The name is set on the save dialog's text box. "ei" then answers the question of
            // opening the file.
            if (nimi != null) nimi.Text = tiedosto;
            return Ohjelma.Klikkaa(f, "ei");
        });
        // The file is read as ISO-8859-1, the encoding the test expects it to be written in.
        string[] rivit = System.IO.File.ReadAllLines(tiedosto, System.Text.Encoding.GetEncoding("ISO-8859-1"));
        System.IO.File.Delete(tiedosto);
        Assert.Contains("\"" + eka.ToString() + "\"", rivit[0]);
        Assert.Contains("\"" + toka.ToString() + "\"", rivit[0]);
        // Each row starts with the quoted time. The 09:00–10:00 booking shows at 09:00 but not at
        // 10:00.
        string yhdeksan = rivit.Single(r => r.StartsWith("\"09:00\""));
        Assert.Contains(asiakas.Sukunimi, yhdeksan);
        Assert.DoesNotContain(asiakas.Sukunimi, rivit.Single(r => r.StartsWith("\"10:00\"")));
        Assert.Contains(viestit, t => t.Contains("tallenna_excel_otsikko"));
    }

    [Fact]
    public void QuickBookingBooksTheSelectedCellsForTheChosenCustomer()
    {
        Alusta();
        DateTime tiistai = Tiistai(18);
        var viestit = new List<string>();
        Ohjelma.Aja(() =>
        {
            Kalenteri k = Avaa(tiistai);
            k.Valitse(toka, "14:00", "14:15");
            k.Varaukset.Focus();
            // Typing a letter on the selection opens the quick booking with it.
            Kutsu(k.Nakyma, "nayta_pikavaraus_valikko", k.Varaukset, new KeyEventArgs(Keys.K));
            // The key K opened the quick menu and put "K" in its name box.
            ContextMenuStrip valikko = Kentta<ContextMenuStrip>(k.Nakyma, "pikaVarausValikko");
            ToolStripTextBox nimi = Kentta<ToolStripTextBox>(k.Nakyma, "pikaVaraus");
            Assert.True(valikko.Visible);
            Assert.Equal("K", nimi.Text);
            nimi.Text = "Kerttu Kalenterin";
            // The key press updates the customer suggestions from the typed name.
            Kutsu(k.Nakyma, "paivita_ennusteet", nimi, new KeyPressEventArgs('e'));
            ToolStripComboBox ennusteet = Kentta<ToolStripComboBox>(k.Nakyma, "ennusteBoxi");
            ennusteet.SelectedItem = ennusteet.Items.OfType<Asiakas>().Single(a => a.Asiakas_id == asiakas.Asiakas_id);
            Assert.True(Kentta<ToolStripMenuItem>(k.Nakyma, "nappula_pikavaraus_vanha").Enabled);
            Klikkaa(k.Nakyma, "pikavaraus_valittiin_vanha_asiakas");
            Assert.False(valikko.Visible);

            Varaus varaus = Assert.Single(Paivan(toka, tiistai));
            Assert.Equal(asiakas.Asiakas_id, varaus.Asiakas_id);
            Assert.Equal(tiistai.AddHours(14), varaus.Aika_alkaa);
            // The two cells 14:00 and 14:15 give 14:00–14:30.
            Assert.Equal(tiistai.AddHours(14.5), varaus.Aika_paattyy);
            Assert.Equal(varaus.Varaus_id, (k.Solu(toka, "14:15").Value as Varaus).Varaus_id);
            k.Sulje();
        }, f => { viestit.Add(Tekstit(f)); return false; });
        Assert.Contains(viestit, t => t.Contains("varaus_onnistunut"));
    }

    [Fact]
    public void OutsideTheShiftOrTheWorkGroupNoBookingIsOffered()
    {
        Alusta();
        DateTime tiistai = Tiistai(19);
        Ohjelma.Aja(() =>
        {
            // An employee whose group works 09:00-12:00 on Tuesdays.
            Tyovuorovaihtoehto vuoro = new Tyovuorovaihtoehto { Nimi = "Aamu", Ti_alkaa = new DateTime(2000, 1, 1, 9, 0, 0), Ti_loppuu = new DateTime(2000, 1, 1, 12, 0, 0) };
            // The list is valid from Monday to Sunday of the test's week.
            SessionManager.getTyovuorovaihtoehtoDAO().tallenna(vuoro);
            Tyoryhma ryhma = new Tyoryhma { Ryhma_nimi = "Aamuvuoro" };
            SessionManager.getTyoryhmaDAO().tallenna(ryhma);
            SessionManager.getTyovuorolistaDAO().tallenna(new Tyovuorolista { Ryhma_id = ryhma.Ryhma_id, Vaihtoehto_id = vuoro.Vaihtoehto_id, Voimassaolo_alkaa = tiistai.AddDays(-1), Voimassaolo_paattyy = tiistai.AddDays(5) });
            Tyontekija vuorolainen = new Tyontekija { Etunimi = "Ville", Sukunimi = "Vuorolainen", Toimipiste_id = piste.Toimipiste_id, Tyovuororyhma_id = ryhma.Ryhma_id };
            SessionManager.annaTyontekijaDAO().tallenna(vuorolainen);
            SessionManager.LoadEmployees(true, true);
            Kalenteri k = Avaa(tiistai);
            // The setting is changed below and put back in the finally.
            bool ilmanRyhmaa = AppSettings.AllowBookingWithoutWorkgroup;
            try
            {
                // Without the feature in the licence nothing is checked.
                Assert.Equal(0, k.Nakyma.OnkoTyoryhmanUlkopuolella(k.Rivi("12:00"), k.Sarake(vuorolainen)));
                Lisenssilla("bits1", 0x01, () =>
                {
                    Assert.Equal(0, k.Nakyma.OnkoTyoryhmanUlkopuolella(k.Rivi("09:00"), k.Sarake(vuorolainen)));
                    Assert.Equal(0, k.Nakyma.OnkoTyoryhmanUlkopuolella(k.Rivi("11:45"), k.Sarake(vuorolainen)));
                    // The shift's end is exclusive: 11:45 is inside it, and 12:00 and 08:45 are
                    // outside. A range such as 11:00–13:00 that passes 12:00 is outside as well.
                    Assert.Equal(1, k.Nakyma.OnkoTyoryhmanUlkopuolella(k.Rivi("12:00"), k.Sarake(vuorolainen)));
                    Assert.Equal(1, k.Nakyma.OnkoTyoryhmanUlkopuolella(k.Rivi("08:45"), k.Sarake(vuorolainen)));
                    Assert.Equal(0, BookingMenuControl.OnkoTyoryhmanUlkopuolella(vuorolainen, tiistai.AddHours(9), tiistai.AddHours(11)));
                    Assert.Equal(1, BookingMenuControl.OnkoTyoryhmanUlkopuolella(vuorolainen, tiistai.AddHours(11), tiistai.AddHours(13)));

                    k.Valitse(vuorolainen, "12:00", "12:00");
                    AvaaValikko(k);
                    Assert.False(Paalla(k, "Varausvalikko_varaa_valittuihin"));
                    k.Valitse(vuorolainen, "10:00", "10:00");
                    AvaaValikko(k);
                    Assert.True(Paalla(k, "Varausvalikko_varaa_valittuihin"));

                    // An employee without a work group is booked only when the settings allow it.
                    AppSettings.AllowBookingWithoutWorkgroup = false;
                    Assert.Equal(1, k.Nakyma.OnkoTyoryhmanUlkopuolella(k.Rivi("10:00"), k.Sarake(eka)));
                    AppSettings.AllowBookingWithoutWorkgroup = true;
                    Assert.Equal(0, k.Nakyma.OnkoTyoryhmanUlkopuolella(k.Rivi("10:00"), k.Sarake(eka)));

                    // A shift closed to web bookings is marked so.
                    vuoro.Vain_nettivaraus = 2;
                    // The cache is cleared so that the changed shift is read again.
                    SessionManager.getTyovuorovaihtoehtoDAO().paivita(vuoro);
                    BookingMenuControl.ClearShiftCache();
                    Assert.Equal(2, k.Nakyma.OnkoTyoryhmanUlkopuolella(k.Rivi("10:00"), k.Sarake(vuorolainen)));
                });
            }
            finally
            {
                AppSettings.AllowBookingWithoutWorkgroup = ilmanRyhmaa;
                // The employee is marked deleted and the employees reloaded, so that later
                // calendars do not get its column.
                vuorolainen.Poistettu = 1;
                SessionManager.annaTyontekijaDAO().paivita(vuorolainen);
                SessionManager.LoadEmployees(true, true);
            }
            k.Sulje();
        });
    }

    [Fact]
    public void WeekViewOffersNoBookingOnTheDaysTheBranchIsClosed()
    {
        Alusta();
        DateTime tiistai = Tiistai(20);
        Ohjelma.Aja(() =>
        {
            // As in the week view test, the main window's handle must exist before the view
            // switch.
            IntPtr kahva = Ohjelma.Alusta().Handle;
            Kalenteri k = Avaa(tiistai);
            try
            {
                k.VaihdaNakyma();
                ComboBox tekijat = Kentta<ComboBox>(k.Nakyma, "comboBox_Asiakaspalvelija");
                tekijat.SelectedItem = tekijat.Items.OfType<Tyontekija>().Single(t => t.Tyontekija_id == eka.Tyontekija_id);
                // Saturday (column 5) is closed in the branch's opening hours, Tuesday open.
                DataGridViewCell lauantai = k.Varaukset.Rows[k.Rivi("10:00")].Cells[5];
                DataGridViewCell tiistaina = k.Varaukset.Rows[k.Rivi("10:00")].Cells[1];
                // The branch's opening hours colour a closed day's cells, and neither bookings nor
                // breaks are offered on them.
                Assert.Equal(AppSettings.ClosedBackColor, lauantai.Style.BackColor);
                k.Varaukset.ClearSelection();
                lauantai.Selected = true;
                AvaaValikko(k);
                Assert.False(Paalla(k, "Varausvalikko_varaa_valittuihin"));
                Assert.False(Paalla(k, "Varausvalikko_varaa_tauko"));
                k.Varaukset.ClearSelection();
                tiistaina.Selected = true;
                AvaaValikko(k);
                Assert.True(Paalla(k, "Varausvalikko_varaa_valittuihin"));
            }
            finally
            {
                if (AppSettings.WeekView) k.VaihdaNakyma();
            }
            k.Sulje();
        });
    }
}
