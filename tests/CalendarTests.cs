using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using asiakashallinta;
using Xunit;

/// <summary>
/// The booking calendar (BookingTabsForm and BookingMenuControl): its views, menus, print and CSV,
/// through the calendar's own handlers on the local (demo) database.
/// </summary>
public class CalendarTests
{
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
                piste = SessionManager.GetBranchDao().annaKaikki(false).FirstOrDefault(p => p.Poistettu != 1);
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
        return BookingMenuControl.WeekStart(new DateTime(DateTime.Today.Year + 3, 2, 10)).AddDays(1 + 7 * viikko);
    }

    private static T Kentta<T>(object olio, string nimi)
    {
        return (T)olio.GetType().GetField(nimi, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(olio);
    }

    private static object Kutsu(object olio, string nimi, params object[] arvot)
    {
        try
        {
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
        Varaus v = new Varaus { Aika_alkaa = alku, Aika_paattyy = loppu, Tyontekija_id = tekija.Tyontekija_id, Toimipiste_id = piste.Toimipiste_id, Asiakas_id = asiakas.Asiakas_id, Palvelu_id = palvelu.Palvelu_id };
        SessionManager.GetVarausDAO().tallenna(v);
        return v;
    }

    private static Varaus Hae(Varaus v)
    {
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
        public DataGridView Varaukset;
        public DataGridView Tekijat;

        /// <summary>
        /// Vertical day view: the column of the employee.
        /// </summary>
        public int Sarake(Tyontekija t)
        {
            return Enumerable.Range(0, Tekijat.Columns.Count).Single(c => (Tekijat.Rows[0].Cells[c].Value as Tyontekija)?.Tyontekija_id == t.Tyontekija_id);
        }

        /// <summary>
        /// Vertical view: the row of the time "HH:mm".
        /// </summary>
        public int Rivi(string aika)
        {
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
            for (int r = Rivi(alku); r <= Rivi(loppu); r++) Varaukset.Rows[r].Cells[Sarake(t)].Selected = true;
        }

        public void Sulje()
        {
            Valilehdet.Close();
        }
    }

    /// <summary>
    /// Opens the calendar as the start does, on the given day.
    /// </summary>
    private static Kalenteri Avaa(DateTime paiva)
    {
        Kalenteri k = new Kalenteri();
        k.Valilehdet = new BookingTabsForm(Ohjelma.Alusta());
        k.Valilehdet.Size = new Size(1000, 700);
        k.Valilehdet.Show();
        k.Nakyma = Kentta<TabControl>(k.Valilehdet, "tabControl1").TabPages.Cast<TabPage>()
            .SelectMany(p => p.Controls.OfType<BookingMenuControl>())
            .Single(n => Kentta<int>(n, "toimipiste") == piste.Toimipiste_id);
        k.Varaukset = k.Nakyma.ReservationGrid;
        k.Tekijat = Kentta<DataGridView>(k.Nakyma, "dataGridView_Tekijat");
        AppContext.Current.NavigateToDate(paiva);
        return k;
    }

    private static void Nayta(string v, BookingMenuControl n)
    {
        Console.WriteLine(v + ": ctl " + n.Bounds + " var " + n.ReservationGrid.Bounds + " tek " + Kentta<DataGridView>(n, "dataGridView_Tekijat").Bounds
            + " paiv " + Kentta<Button>(n, "nappula_paivita").Bounds + " auto " + n.CurrentAutoScaleDimensions + " dock " + n.Dock + " parent " + (n.Parent == null ? "-" : n.Parent.ClientSize.ToString()));
    }

    [Fact]
    public void Kokeilu()
    {
        Alusta();
        DateTime paiva = Tiistai(0);
        Ohjelma.Aja(() =>
        {
            typeof(AppSettings).GetField("vaaka", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
            Kalenteri k = Avaa(paiva);
            for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(50); }
            Nayta("tab", k.Nakyma);
            System.Diagnostics.Process.Start("import", "-window root /tmp/kal-p2.png").WaitForExit();
            typeof(AppSettings).GetField("vaaka", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            k = Avaa(paiva);
            for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(50); }
            Nayta("vtab", k.Nakyma);
            System.Diagnostics.Process.Start("import", "-window root /tmp/kal-p1.png").WaitForExit();
        });
    }
}
