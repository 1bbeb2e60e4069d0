using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using asiakashallinta;
using Xunit;
using static Ohjelma;

/// <summary>
/// Booking form, booking search, shifts and opening hours, through the program's own forms,
/// controllers and DAOs on the local (demo) database.
/// </summary>
public class BookingTests
{
    /// <summary>
    /// The setup below runs once per class. The lock makes a test that comes in while another is
    /// still setting up wait for it. piste serves as the flag that the setup is done.
    /// </summary>
    private static readonly object lukko = new object();
    private static Toimipiste piste;
    private static Tyontekija tekija;
    private static Palvelu palvelu;
    private static Palvelu lisapalvelu;

    /// <summary>
    /// The start up to the data, and once a branch with opening hours, an employee and two
    /// services for the bookings.
    /// </summary>
    private static void Alusta()
    {
        // The start is called on every test and outside the lock. Only the data below is made
        // once.
        Ohjelma.Alusta();
        lock (lukko)
        {
            if (piste != null) return;
            Ohjelma.Aja(() =>
            {
                // The demo allows one branch in the calendar: a branch already there is used.
                piste = SessionManager.GetBranchDao().annaKaikki(false).FirstOrDefault();
                if (piste == null)
                {
                    piste = new Toimipiste { Nimi = "Varauspiste" };
                    SessionManager.GetBranchDao().tallenna(piste);
                }
                // A branch with no opening hours gets one record holding only its id. A branch
                // that already has hours keeps them.
                if (!SessionManager.GetOpeningHoursDao().annaKaikki(false).Any(a => a.Toimipiste_id == piste.Toimipiste_id))
                    SessionManager.GetOpeningHoursDao().tallenna(new Aukiolo { Toimipiste_id = piste.Toimipiste_id });
                tekija = new Tyontekija { Etunimi = "Veera", Sukunimi = "Varaaja", Toimipiste_id = piste.Toimipiste_id };
                SessionManager.annaTyontekijaDAO().tallenna(tekija);
                palvelu = new Palvelu { Nimi = "Hieronta", Hinta = 40 };
                lisapalvelu = new Palvelu { Nimi = "Lämpöhoito", Hinta = 10 };
                SessionManager.annaPalveluDAO().tallenna(palvelu);
                SessionManager.annaPalveluDAO().tallenna(lisapalvelu);
                // These reloads come after the saves, so the session's lists hold the employee,
                // branch and services stored just above.
                SessionManager.LoadEmployees(true, true);
                SessionManager.LoadBranches(true);
                SessionManager.LoadServices(true, true);
                LoadingIndicator.Reload(true, false);
            });
        }
    }

    /// <summary>
    /// A Monday far enough ahead that the tests do not meet each other or the past; each test
    /// takes its own week.
    /// </summary>
    private static DateTime Maanantai(int viikko)
    {
        // Each test uses its own week because the tests count the bookings of the shared employee
        // on their day. Maanantai(1) is seven days after Maanantai(0). The start of year + 2 keeps
        // these weeks clear of CalendarTests, which uses year + 3.
        return BookingMenuControl.WeekStart(new DateTime(DateTime.Today.Year + 2, 1, 10)).AddDays(7 * viikko);
    }

    /// <summary>
    /// Only non-public instance methods are found. A public or misspelt name makes GetMethod return
    /// null, so the call fails with a NullReferenceException. The inner exception is rethrown so
    /// that a failing assertion inside the handler reaches xUnit as itself.
    /// </summary>
    private static object Kutsu(object olio, string nimi, params object[] arvot)
    {
        try
        {
            return olio.GetType().GetMethod(nimi, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(olio, arvot);
        }
        catch (TargetInvocationException e)
        {
            throw e.InnerException;
        }
    }

    private static void Klikkaa(object lomake, string kasittelija)
    {
        // Handlers take (sender, EventArgs). The sender is passed as null.
        Kutsu(lomake, kasittelija, null, EventArgs.Empty);
    }

    /// <summary>
    /// The texts of a modal window (message boxes show their text in a label).
    /// </summary>
    private static string Tekstit(Form lomake)
    {
        // The assertions look for substrings in this text, so the order of the controls does not
        // matter.
        return lomake.Text + " " + string.Join(" ", lomake.Controls.OfType<Control>().Select(c => c.Text));
    }

    /// <summary>
    /// Runs what the search's background worker hands back to the UI thread on this thread, as
    /// the program's message loop does. (Under Mono the forms' own context belongs to the first UI
    /// thread of the test run.)
    /// </summary>
    private class UiJono : SynchronizationContext
    {
        /// <summary>
        /// A concurrent queue, because Post is called from the worker's thread while this thread
        /// empties the queue.
        /// </summary>
        public readonly System.Collections.Concurrent.ConcurrentQueue<Action> Jono = new System.Collections.Concurrent.ConcurrentQueue<Action>();

        /// <summary>
        /// Only Post is queued. Send keeps the base behaviour and runs at once on the caller's
        /// thread.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state)
        {
            Jono.Enqueue(() => d(state));
        }
    }

    /// <summary>
    /// Clicks the search button handler and waits until the results are in the grid.
    /// </summary>
    private static void Hae(ReservationView haku, string kasittelija)
    {
        var jono = new UiJono();
        // The context is set before the click. A BackgroundWorker captures the current context
        // when it starts, so a context set later would never receive its callbacks.
        SynchronizationContext.SetSynchronizationContext(jono);
        Klikkaa(haku, kasittelija);
        var tyontekija = Kentta<System.ComponentModel.BackgroundWorker>(haku, "bgWorker");
        Action tehtava;
        // This waits at most 1000 rounds of 10 ms, about 10 s, and does not fail by itself: a late
        // search shows up as failing grid assertions. The queue is drained while waiting, because
        // what the worker posts runs only when this thread takes it out. The last drain after the
        // loop picks up callbacks posted as the worker finished.
        for (int i = 0; i < 1000 && tyontekija.IsBusy; i++)
        {
            while (jono.Jono.TryDequeue(out tehtava)) tehtava();
            Thread.Sleep(10);
        }
        while (jono.Jono.TryDequeue(out tehtava)) tehtava();
    }

    private static List<Varaus> Varaukset(DateTime paiva)
    {
        // The window runs from the start of the day to the next midnight. Other tests' bookings in
        // the shared database are filtered out by the employee.
        return SessionManager.GetVarausDAO().haeSanalla(new string[] { "" }, paiva.Date, paiva.Date.AddDays(1), false, false, null)
            .Where(v => v.Tyontekija_id == tekija.Tyontekija_id).ToList();
    }

    private static Varaus Tallenna(DateTime alku, DateTime loppu)
    {
        Varaus v = new Varaus { Aika_alkaa = alku, Aika_paattyy = loppu, Tyontekija_id = tekija.Tyontekija_id, Toimipiste_id = piste.Toimipiste_id };
        // The booking goes through the form's controller, with its checks, rather than straight to
        // the DAO.
        Assert.True(new ReservationFormController().SaveReservation(v, null, null, null, false));
        return v;
    }

    [Fact]
    public void BookingFormBooksANewCustomerInTheSelectedCells()
    {
        Alusta();
        DateTime paiva = Maanantai(0);
        var viestit = new List<string>();
        // The handler records the text of every modal window and returns false for each.
        Ohjelma.Aja(() =>
        {
            BookingForm lomake = new BookingForm();
            // 09:00–10:30 should come back as paiva + 9 h and paiva + 10.5 h.
            lomake.alustaUusi("09:00", "10:30", paiva, tekija.Tyontekija_id, piste.Toimipiste_id);
            Kentta<TextBox>(lomake, "text_etunimi").Text = "Uuno";
            Kentta<TextBox>(lomake, "text_sukunimi").Text = "Uusiasiakas";
            Kentta<TextBox>(lomake, "text_lisatiedot").Text = "ensikäynti";
            Klikkaa(lomake, "Nappula_tallennaClick");
            // A successful save closes the form.
            Assert.True(lomake.IsDisposed);
        }, f => { viestit.Add(Tekstit(f)); return false; });

        Varaus varaus = Assert.Single(Varaukset(paiva));
        Assert.Equal(paiva.AddHours(9), varaus.Aika_alkaa);
        Assert.Equal(paiva.AddHours(10.5), varaus.Aika_paattyy);
        Assert.Equal(piste.Toimipiste_id, varaus.Toimipiste_id);
        Assert.Equal("ensikäynti", varaus.Teksti2);
        Asiakas asiakas = SessionManager.annaAsiakas(varaus.Asiakas_id);
        Assert.Equal("Uusiasiakas", asiakas.Sukunimi);
        Assert.Contains(viestit, t => t.Contains("varaus_onnistunut"));
    }

    [Fact]
    public void OpenedBookingMovesToAnotherTimeAndKeepsItsId()
    {
        Alusta();
        DateTime paiva = Maanantai(1);
        Varaus vanha = Tallenna(paiva.AddHours(9), paiva.AddHours(10));
        Ohjelma.Aja(() =>
        {
            BookingForm lomake = new BookingForm();
            lomake.alustaVanha(vanha);
            // The time pickers still carry paiva's date. The test expects only their time of day
            // to count, with the day taken from date_paiva: 13:00 two days later.
            Kentta<DateTimePicker>(lomake, "date_paiva").Value = paiva.AddDays(2);
            Kentta<DateTimePicker>(lomake, "time_alkaa").Value = paiva.AddHours(13);
            Kentta<DateTimePicker>(lomake, "time_paattyy").Value = paiva.AddHours(14);
            Klikkaa(lomake, "Nappula_tallennaClick");
        });

        Assert.Empty(Varaukset(paiva));
        Varaus siirretty = Assert.Single(Varaukset(paiva.AddDays(2)));
        Assert.Equal(vanha.Varaus_id, siirretty.Varaus_id);
        Assert.Equal(paiva.AddDays(2).AddHours(13), siirretty.Aika_alkaa);
    }

    [Fact]
    public void OverlappingBookingOfTheSameEmployeeIsRefused()
    {
        Alusta();
        DateTime paiva = Maanantai(2);
        Tallenna(paiva.AddHours(10), paiva.AddHours(11));
        var viestit = new List<string>();
        Ohjelma.Aja(() =>
        {
            BookingForm lomake = new BookingForm();
            // This overlaps the 10:00–11:00 booking from 10:30 to 11:00.
            lomake.alustaUusi("10:30", "11:30", paiva, tekija.Tyontekija_id, piste.Toimipiste_id);
            Klikkaa(lomake, "Nappula_tallennaClick");
            // The form stays open for correction.
            Assert.False(lomake.IsDisposed);
            lomake.Close();
        }, f => { viestit.Add(Tekstit(f)); return false; });

        Assert.Single(Varaukset(paiva));
        Assert.Contains(viestit, t => t.Contains("paallekkainen_varaus"));
    }

    [Fact]
    public void RecurringBookingMakesAWeeklySeriesLinkedToTheFirst()
    {
        Alusta();
        DateTime paiva = Maanantai(20);
        Ohjelma.Aja(() =>
        {
            BookingForm lomake = new BookingForm();
            lomake.alustaUusi("08:00", "09:00", paiva, tekija.Tyontekija_id, piste.Toimipiste_id);
            // SelectedIndex 1 is taken as the weekly period, as the 7-day steps asserted below
            // show.
            Kentta<CheckBox>(lomake, "check_toistuva").Checked = true;
            Kentta<ComboBox>(lomake, "combo_jakso").SelectedIndex = 1;
            Kentta<NumericUpDown>(lomake, "numeric_kerrat").Value = 3;
            Klikkaa(lomake, "Nappula_tallennaClick");
        });

        Varaus ensimmainen = Assert.Single(Varaukset(paiva));
        // i = 0 is the first booking itself, so it also carries its own id as Toistuva_id. With 3
        // repeats the days are +0, +7 and +14, and +21 stays empty.
        for (int i = 0; i < 3; i++)
        {
            Varaus v = Assert.Single(Varaukset(paiva.AddDays(7 * i)));
            Assert.Equal(ensimmainen.Varaus_id, v.Toistuva_id);
            Assert.Equal(paiva.AddDays(7 * i).AddHours(8), v.Aika_alkaa);
        }
        Assert.Empty(Varaukset(paiva.AddDays(21)));
    }

    [Fact]
    public void ServiceAddOnAndPayerAreStoredWithTheirCharges()
    {
        Alusta();
        DateTime paiva = Maanantai(4);
        Asiakas maksaja = new Asiakas { Etunimi = "Maija", Sukunimi = "Maksaja" };
        Ohjelma.Aja(() =>
        {
            SessionManager.GetCustomerDao().tallenna(maksaja);
            BookingForm lomake = new BookingForm();
            lomake.alustaUusi("12:00", "13:00", paiva, tekija.Tyontekija_id, piste.Toimipiste_id);
            // The payer is stored first so that it has the id the booking and charges refer to.
            lomake.liitaMaksaja(maksaja);
            ComboBox palvelut = Kentta<ComboBox>(lomake, "combo_palvelu");
            palvelut.SelectedItem = palvelut.Items.OfType<Palvelu>().Single(p => p.Palvelu_id == palvelu.Palvelu_id);
            CheckedListBox lisat = Kentta<CheckedListBox>(lomake, "list_lisapalvelut");
            lisat.SetItemChecked(lisat.Items.IndexOf(lisat.Items.OfType<Palvelu>().Single(p => p.Palvelu_id == lisapalvelu.Palvelu_id)), true);
            Kentta<CheckBox>(lomake, "check_laskutapahtuma").Checked = true;
            Klikkaa(lomake, "Nappula_tallennaClick");
        });

        Varaus varaus = Assert.Single(Varaukset(paiva));
        Assert.Equal(palvelu.Palvelu_id, varaus.Palvelu_id);
        Assert.Equal(maksaja.Asiakas_id, varaus.Maksaja_id);
        // The add-on is linked to the booking by its id together with type 2.
        Lisapalvelu lisa = Assert.Single(SessionManager.annaLisapalveluDAO().annaKaikki(false), l => l.Tapahtuma_id == varaus.Varaus_id && l.Tapahtuma_tyyppi == 2);
        Assert.Equal(lisapalvelu.Palvelu_id, lisa.Palvelu_id);
        List<Laskutapahtuma> veloitukset = SessionManager.annaLaskutapahtumaDAO().haeVarauksella(varaus.Varaus_id);
        // One charge per priced item: 40 for the service and 10 for the add-on, sorted so the
        // order of storing does not matter.
        Assert.Equal(new double[] { 10, 40 }, veloitukset.Select(l => l.Hinta).OrderBy(h => h));
        Assert.All(veloitukset, l => Assert.Equal(maksaja.Asiakas_id, l.Maksaja_id));
    }

    [Fact]
    public void DeleteOnTheFormMarksTheBookingDeleted()
    {
        Alusta();
        DateTime paiva = Maanantai(5);
        Varaus vanha = Tallenna(paiva.AddHours(9), paiva.AddHours(10));
        Ohjelma.Aja(() =>
        {
            BookingForm lomake = new BookingForm();
            lomake.alustaVanha(vanha);
            Klikkaa(lomake, "Nappula_poistaClick");
            Assert.True(lomake.IsDisposed);
        });

        Assert.Empty(Varaukset(paiva));
        Assert.Equal(1, SessionManager.GetVarausDAO().annaIdlla(vanha.Varaus_id).Poistettu);
    }

    [Fact]
    public void DemoStopsNewBookingsAtItsLimit()
    {
        Alusta();
        DateTime paiva = Maanantai(6);
        var taulu = new SqliteTableAccess(typeof(Varaus));
        var lisatyt = new List<int>();
        var viestit = new List<string>();
        try
        {
            Ohjelma.Aja(() =>
            {
                // This fills the table up to the demo limit, counting every row. If the table is
                // already at the limit, nothing is added.
                for (int i = taulu.CountRows(); i < LicenseForm.DemoReservationLimit; i++)
                {
                    // The fillers are marked deleted and dated the day before, so no day search in
                    // these tests lists them. They still count toward the limit, since the refused
                    // save below depends on that.
                    var tayte = new Varaus { Aika_alkaa = paiva.AddDays(-1), Aika_paattyy = paiva.AddDays(-1).AddMinutes(15), Poistettu = 1 };
                    lisatyt.Add(SessionManager.GetVarausDAO().tallenna(tayte));
                }
                Assert.False(new ReservationFormController().SaveReservation(
                    new Varaus { Aika_alkaa = paiva.AddHours(9), Aika_paattyy = paiva.AddHours(10), Tyontekija_id = tekija.Tyontekija_id }, null, null, null, false));
            }, f => { viestit.Add(Tekstit(f)); return false; });
        }
        finally
        {
            // Only the fillers made here are removed, by their ids, even when an assertion failed.
            if (lisatyt.Count > 0)
                taulu.Delete("varaus_id in (" + string.Join(",", lisatyt) + ")");
        }
        Assert.True(LicenseForm.IsDemo);
        Assert.Empty(Varaukset(paiva));
        // The refusal shows exactly one window.
        Assert.Single(viestit);
    }

    [Fact]
    public void SearchFindsTheBookingAndOpensItInTheBookingForm()
    {
        Alusta();
        DateTime paiva = Maanantai(7);
        Asiakas asiakas = new Asiakas { Etunimi = "Hilkka", Sukunimi = "Hakutesti" };
        Ohjelma.Aja(() =>
        {
            Varaus varaus = new Varaus { Aika_alkaa = paiva.AddHours(9), Aika_paattyy = paiva.AddHours(10), Tyontekija_id = tekija.Tyontekija_id, Toimipiste_id = piste.Toimipiste_id };
            Assert.True(new ReservationFormController().SaveReservation(varaus, asiakas, null, null, false));

            ReservationView haku = new ReservationView();
            haku.Show();
            Kentta<TextBox>(haku, "boxi_hakuteksti").Text = "Hakutesti";
            Hae(haku, "Nappula_haeClick");

            DataGridView tulokset = Kentta<DataGridView>(haku, "dataGrid_varaus");
            DataGridViewRow rivi = Assert.Single(tulokset.Rows.Cast<DataGridViewRow>());
            Assert.Equal(varaus.Varaus_id, (int)rivi.Cells["varaus_id"].Value);
            rivi.Selected = true;
            Klikkaa(haku, "Nappula_avaaClick");
            BookingForm avattu = Ohjelma.Alusta().MdiChildren.OfType<BookingForm>().Single();
            Assert.Equal("Hakutesti", Kentta<TextBox>(avattu, "text_sukunimi").Text);
            avattu.Close();
            haku.Close();
        });
    }

    [Fact]
    public void OverlapSearchListsTheClashingBookings()
    {
        Alusta();
        DateTime paiva = Maanantai(8);
        var ids = new List<int>();
        var viestit = new List<string>();
        Ohjelma.Aja(() =>
        {
            // Stored past the form's own check, as a sync from another workstation would store them.
            // The one at 10 clashes with both others.
            foreach (int tunti in new[] { 9, 10, 11 })
            {
                // tunti + 2 makes two-hour bookings: 09–11, 10–12 and 11–13. The first and the
                // last only meet at 11:00.
                var v = new Varaus { Aika_alkaa = paiva.AddHours(tunti), Aika_paattyy = paiva.AddHours(tunti + 2), Tyontekija_id = tekija.Tyontekija_id, Toimipiste_id = piste.Toimipiste_id };
                ids.Add(SessionManager.GetVarausDAO().tallenna(v));
            }
            ReservationView haku = new ReservationView();
            haku.Show();
            // The second choice compares bookings with each other (the first, with absences).
            Kentta<ComboBox>(haku, "combo_paallek").SelectedIndex = 1;
            // The overlap search runs on the worker, like the word search, so it is waited for in
            // the same way.
            Hae(haku, "Button_paallekClick");
            var loydetyt = Kentta<DataGridView>(haku, "dataGrid_varaus").Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells["varaus_id"].Value).ToList();
            haku.Close();
            // Each clashing booking once, however many it clashes with (the results are keyed on it).
            foreach (int id in ids) Assert.Single(loydetyt, l => l == id);
        }, f => { viestit.Add(Tekstit(f)); return false; });
        // No modal window is expected during the overlap search.
        Assert.Empty(viestit);
    }

    /// <summary>
    /// Opens the opening hours with a branch of the test's own, edits its tab and saves. The branch
    /// is marked deleted afterwards, so the other tests' calendar keeps its one branch.
    /// </summary>
    private static List<string> TallennaAukiolot(Action<Toimipiste, OpeningTab> muokkaa)
    {
        var viestit = new List<string>();
        // The branch is stored inside Aja before the TabbedForm is built, so the form makes a tab
        // for it.
        var aukiolopiste = new Toimipiste { Nimi = "Aukiolopiste" };
        try
        {
            Ohjelma.Aja(() =>
            {
                SessionManager.GetBranchDao().tallenna(aukiolopiste);
                TabbedForm lomake = new TabbedForm();
                OpeningTab valilehti = Kentta<TabControl>(lomake, "valilehdet").TabPages.OfType<OpeningTab>().Single(t => t.Text == aukiolopiste.Nimi);
                // The tab is read-only until the edit button is clicked.
                Assert.False(valilehti.Enabled);
                Klikkaa(lomake, "Nappula_muokkaaClick");
                muokkaa(aukiolopiste, valilehti);
                Klikkaa(lomake, "Nappula_tallennaClick");
                lomake.Close();
            }, f => { viestit.Add(Tekstit(f)); return false; });
        }
        finally
        {
            // This runs even when an assertion failed, so the branch never stays in the other
            // tests' calendar.
            aukiolopiste.Poistettu = 1;
            SessionManager.GetBranchDao().paivita(aukiolopiste);
        }
        return viestit;
    }

    [Fact]
    public void OpeningHoursSavedOnTheTabsSetTheCalendarDay()
    {
        Alusta();
        DateTime paiva = Maanantai(9);
        Toimipiste aukiolopiste = null;
        List<string> viestit = TallennaAukiolot((toimipiste, valilehti) =>
        {
            aukiolopiste = toimipiste;
            // Index 0 is Monday and index 1 is Tuesday, as the assertions on paiva and paiva + 1
            // show. Only the time of day in these values is used.
            Kentta<DateTimePicker[]>(valilehti, "alut")[0].Value = new DateTime(2000, 1, 1, 7, 0, 0);
            Kentta<DateTimePicker[]>(valilehti, "loput")[0].Value = new DateTime(2000, 1, 1, 12, 0, 0);
            Kentta<CheckBox[]>(valilehti, "auki")[1].Checked = false;
        });

        Assert.Contains(viestit, t => t.Contains("ok_teksti"));
        Assert.Single(new LocalOpeningHoursDao().annaKaikki(false), a => a.Toimipiste_id == aukiolopiste.Toimipiste_id);
        Assert.Equal(paiva.AddHours(7), LoadingIndicator.GetOpeningTime(paiva, aukiolopiste.Toimipiste_id));
        // A closed day gives FarFutureDate instead of an opening time.
        Assert.Equal(AppConstants2.FarFutureDate, LoadingIndicator.GetOpeningTime(paiva.AddDays(1), aukiolopiste.Toimipiste_id));
        var sarakkeet = new ReservationViewController().CreateTimeTable(paiva, aukiolopiste.Toimipiste_id).Columns;
        // Columns run from the opening time, 07:00, to a last column named after the closing time,
        // 12:00.
        Assert.Equal("07:00", sarakkeet[0].ColumnName);
        Assert.Equal("12:00", sarakkeet[sarakkeet.Count - 1].ColumnName);
        // A closed day has no time table at all.
        Assert.Null(new ReservationViewController().CreateTimeTable(paiva.AddDays(1), aukiolopiste.Toimipiste_id));
    }

    [Fact]
    public void OpeningHoursThatCloseBeforeOpeningAreNotSaved()
    {
        Alusta();
        Toimipiste aukiolopiste = null;
        List<string> viestit = TallennaAukiolot((toimipiste, valilehti) =>
        {
            aukiolopiste = toimipiste;
            Kentta<DateTimePicker[]>(valilehti, "alut")[2].Value = new DateTime(2000, 1, 1, 15, 0, 0);
            Kentta<DateTimePicker[]>(valilehti, "loput")[2].Value = new DateTime(2000, 1, 1, 9, 0, 0);
        });

        // Closing at 09:00 after opening at 15:00 gives one error message.
        Assert.Contains("virheellinen", Assert.Single(viestit));
        // Deleted records are included in this check too: nothing may be stored for the branch.
        Assert.DoesNotContain(new LocalOpeningHoursDao().annaKaikki(true), a => a.Toimipiste_id == aukiolopiste.Toimipiste_id);
    }

    [Fact]
    public void ShiftFromTheStaffMenuAndItsListChoiceShowInTheCalendar()
    {
        Alusta();
        // Wednesday of week 10.
        DateTime paiva = Maanantai(10).AddDays(2);
        var ikkunat = new List<Form>();
        Ohjelma.Aja(() =>
        {
            BookingTabsForm valilehdet = new BookingTabsForm(Ohjelma.Alusta());
            // Shown, so that closing it ends its calendar (AppContext.Current).
            valilehdet.Show();
            BookingMenuControl kalenteri = new BookingMenuControl(piste.Toimipiste_id, AppContext.Current);
            // The host form gives the calendar a real size, so that its grid has rows and columns
            // to select.
            Form isanta = new Form { Width = 900, Height = 700 };
            isanta.Controls.Add(kalenteri);
            isanta.Show();
            AppContext.Current.NavigateToDate(paiva);

            DataGridView solut = kalenteri.ReservationGrid;
            int sarake = Enumerable.Range(0, solut.Columns.Count)
                .Single(c => (Kentta<DataGridView>(kalenteri, "dataGridView_Tekijat").Rows[0].Cells[c].Value as Tyontekija)?.Tyontekija_id == tekija.Tyontekija_id);
            Action<int, int> valitse = (eka, vika) =>
            {
                solut.ClearSelection();
                for (int r = eka; r <= vika; r++) solut.Rows[r].Cells[sarake].Selected = true;
            };

            // A first shift makes the employee a group of its own with a list for the period.
            valitse(0, 3);
            // The shift takes the times of the selected rows 0–3.
            Kutsu(kalenteri, "asetaPikavuoroTekijalle", null, 0, false);
            // The employee is read back from the DAO because the shift stores a work group on it,
            // and Tyovuororyhma_id is used below.
            Tyontekija tallennettu = SessionManager.annaTyontekijaDAO().annaKaikki().Single(t => t.Tyontekija_id == tekija.Tyontekija_id);
            // The cache is cleared so that the options are read from what was just stored.
            BookingMenuControl.ClearShiftCache();
            Tyovuorovaihtoehto vuoro = Assert.Single(BookingMenuControl.GetShiftOptions(tallennettu, paiva));
            Assert.Equal(solut.Rows[0].HeaderCell.Value.ToString(), vuoro.AlkuAika(paiva).ToString("HH:mm", System.Globalization.CultureInfo.InvariantCulture));

            // The next one asks which list it goes to; the list in the choice is kept.
            valitse(2, 5);
            // Rows 2–5 overlap the first shift. The asserts expect this shift to replace it in the
            // same list, with a single option starting at row 2.
            Kutsu(kalenteri, "asetaPikavuoroTekijalle", null, 0, false);
            BookingMenuControl.ClearShiftCache();
            vuoro = Assert.Single(BookingMenuControl.GetShiftOptions(tallennettu, paiva));
            Assert.Equal(solut.Rows[2].HeaderCell.Value.ToString(), vuoro.AlkuAika(paiva).ToString("HH:mm", System.Globalization.CultureInfo.InvariantCulture));
            Assert.Single(SessionManager.getTyovuorolistaDAO().annaKaikki(false), l => l.Ryhma_id == tallennettu.Tyovuororyhma_id);

            // The shift browser lists it.
            tyovuoro_selaus selaus = new tyovuoro_selaus();
            Assert.Contains(Kentta<DataGridView>(selaus, "grid_listat").Rows.Cast<DataGridViewRow>(),
                r => (r.Cells["lista"].Value as Tyovuorolista).Ryhma_id == tallennettu.Tyovuororyhma_id);
            selaus.Close();
            isanta.Close();
            valilehdet.Close();
        }, f => { ikkunat.Add(f); return false; });

        // The choice dialog appears only for the second shift. The first one made the group and
        // list without asking.
        Assert.Single(ikkunat.OfType<ShiftChoiceDialog>());
    }
}
