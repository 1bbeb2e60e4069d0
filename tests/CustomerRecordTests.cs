using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using asiakashallinta;
using Xunit;
using static Ohjelma;

/// <summary>
/// Customer records: assessments, medical statements, referrals with their procedures and
/// doctors, the physiotherapy assessment and the procedures browser, run through the program's
/// own forms from the customer card and the main window's menu handlers on the local database
/// (demo licence). Every test removes the customer it made, since the demo limit counts them.
/// </summary>
public class CustomerRecordTests
{
    /// <summary>
    /// Each test gets a fresh instance, so every test has its own main window and its own list of
    /// recorded dialogs.
    /// </summary>
    private readonly SessionRecovery paaikkuna;
    private readonly List<string> viestit = new List<string>();

    public CustomerRecordTests()
    {
        // Alusta returns the main window that the forms below are opened into as MDI children.
        paaikkuna = Ohjelma.Alusta();
    }

    [Fact]
    public void ArvioLisataanJaAvataanKortilta()
    {
        Asiakas asiakas = LisaaAsiakas("Arvioitava");
        try
        {
            Aja(() =>
            {
                // AvaaKortti makes sure the card's records are loaded before the list boxes are
                // counted.
                CustomerForm kortti = AvaaKortti(asiakas);
                Kasittele(kortti, "Button_lisaa_arvioClick");
                RatingForm lomake = Lapsi<RatingForm>();
                Kirjoita(lomake, "text_teksti1", "Selkä jäykkä");
                Kasittele(lomake, "Button_tallennaClick");
                Assert.True(lomake.IsDisposed);
                // One saved assessment gives exactly one entry on the card, so a second save from
                // the same form would show up here.
                Assert.Equal(1, Kentta<ListBox>(kortti, "list_arviot").Items.Count);

                // Opened again from the card, the same assessment is updated, not added again.
                Kasittele(kortti, "Button_nayta_arvioClick");
                lomake = Lapsi<RatingForm>();
                Assert.Equal("Selkä jäykkä", Kentta<TextBox>(lomake, "text_teksti1").Text);
                Kirjoita(lomake, "text_teksti2", "Venyttely");
                Kasittele(lomake, "Button_tallennaClick");
                Assert.Equal("Venyttely", Kentta<TextBox>(kortti, "boxi_arvioteksti2").Text);
                kortti.Close();
            });
            // Single fails if the second save from the card added a row instead of updating the
            // first one.
            Arvio arvio = SessionManager.getArvioDAO().haeAsiakkaanArviot(asiakas.Asiakas_id).Single();
            Assert.Equal("Selkä jäykkä", arvio.Teksti1);
            Assert.Equal("Venyttely", arvio.Teksti2);
            Assert.Empty(viestit.Where(v => v.StartsWith("ErrorDialog")));
        }
        finally
        {
            Poista(asiakas);
        }
    }

    [Fact]
    public void LausuntoDiagnoosillaTallentuuKortille()
    {
        Asiakas asiakas = LisaaAsiakas("Lausuttava");
        try
        {
            Aja(() =>
            {
                CustomerForm kortti = AvaaKortti(asiakas);
                Kasittele(kortti, "Button_lausunto_uusiClick");
                StatementForm lomake = Lapsi<StatementForm>();
                ComboBox diagnoosit = Kentta<ComboBox>(lomake, "combo_diagnoosi");
                // The diagnosis is picked by its code from the form's own items. First throws if
                // the code is not among them.
                diagnoosit.SelectedItem = diagnoosit.Items.Cast<Diagnoosi>().First(d => d.Koodi == "M54.5");
                Kasittele(lomake, "Button_lisaa_diagnoosiClick");
                Kentta<RichTextBox>(lomake, "rich_teksti").AppendText("Kuntoutus jatkuu");
                Kasittele(lomake, "Button_tallennaClick");

                Assert.Equal(1, Kentta<ListBox>(kortti, "list_lausunnot").Items.Count);
                // The card shows the diagnosis as its code followed by its name.
                Assert.Contains("M54.5 Alaselkäkipu", Kentta<RichTextBox>(kortti, "richTextBox1").Text);
                kortti.Close();
            });
            Lausunto lausunto = SessionManager.getLausuntoDAO().haeAsiakkaanLausunnot(asiakas.Asiakas_id).Single();
            Assert.Contains("Kuntoutus jatkuu", lausunto.Isoteksti1);
            Assert.Empty(viestit.Where(v => v.StartsWith("ErrorDialog")));
        }
        finally
        {
            Poista(asiakas);
        }
    }

    [Fact]
    public void AvattuLausuntoPoistetaanKortilta()
    {
        Asiakas asiakas = LisaaAsiakas("Poistolausunto");
        // The statement is stored directly with RTF text, so the card lists it before any form is
        // opened.
        Lausunto lausunto = new Lausunto { Asiakas_id = asiakas.Asiakas_id };
        lausunto.Isoteksti1 = @"{\rtf1 vanha}";
        SessionManager.getLausuntoDAO().tallenna(lausunto);
        try
        {
            Aja(() =>
            {
                CustomerForm kortti = AvaaKortti(asiakas);
                // Index 0 is the only statement this customer has.
                Kentta<ListBox>(kortti, "list_lausunnot").SelectedIndex = 0;
                Kasittele(kortti, "Button_lausunto_avaaClick");
                StatementForm lomake = Lapsi<StatementForm>();
                Assert.Contains("vanha", Kentta<RichTextBox>(lomake, "rich_teksti").Text);
                Kasittele(lomake, "Button_poistaClick");
                Assert.Empty(Kentta<ListBox>(kortti, "list_lausunnot").Items);
                kortti.Close();
            });
            Assert.Empty(SessionManager.getLausuntoDAO().haeAsiakkaanLausunnot(asiakas.Asiakas_id));
            // Deleting only marks the row: the customer's list leaves it out, but the row is still
            // there with Poistettu set to 1.
            Assert.Equal(1, SessionManager.getLausuntoDAO().annaIdlla(lausunto.Lausunto_id).Poistettu);
        }
        finally
        {
            Poista(asiakas);
        }
    }

    [Fact]
    public void LaheteLaakarillaJaToimenpiteellaTallentuuKortilta()
    {
        Asiakas asiakas = LisaaAsiakas("Lahetetty");
        // Its reimbursement of 20 is what the referral row must copy (checked below).
        Toimenpide toimenpide = LisaaToimenpide("FT1", 20);
        try
        {
            Aja(() =>
            {
                CustomerForm kortti = AvaaKortti(asiakas);
                Kasittele(kortti, "Button_uusi_laheteClick");
                DeliveryForm lomake = Lapsi<DeliveryForm>();

                // A doctor added from the referral is chosen on it.
                Kasittele(lomake, "Button_uusi_laakariClick");
                DoctorForm laakarilomake = Lapsi<DoctorForm>();
                Kirjoita(laakarilomake, "text_nimi", "Tohtori Testinen");
                Kasittele(laakarilomake, "Button_tallennaClick");
                Assert.Equal("Tohtori Testinen", Kentta<ComboBox>(lomake, "combo_laakari").SelectedItem.ToString());

                // Valitse matches by Id, so the doctor and procedure lists hold the form's own
                // objects.
                Valitse(lomake, "combo_toimenpide", toimenpide);
                Kentta<NumericUpDown>(lomake, "numeric_kappalemaara").Value = 10;
                Kasittele(lomake, "Button_lisaa_toimenpideClick");
                Kasittele(lomake, "Button_tallennaClick");
                Assert.True(lomake.IsDisposed);
                Assert.Equal(1, Kentta<ListBox>(kortti, "list_lahetteet").Items.Count);
                kortti.Close();
            });
            Lahete lahete = SessionManager.annaLahetteDAO().haeAsiakkaanLahetteet(asiakas.Asiakas_id).Single();
            Assert.Equal("Tohtori Testinen", SessionManager.GetDoctorDao().annaIdlla(lahete.Laakari_id).Nimi);
            LahetteenToimenpide tallennettu = SessionManager.annaLahetteenToimenpideDAO().annaLahetteella(lahete.Lahete_id).Single();
            Assert.Equal("FT1", tallennettu.Koodi);
            Assert.Equal(10, tallennettu.Kappalemaara);
            // The reimbursement comes from the procedure (20), not from the count of 10.
            Assert.Equal(20.0, tallennettu.Korvaus);
            Assert.Empty(viestit.Where(v => v.StartsWith("ErrorDialog")));
        }
        finally
        {
            Poista(asiakas);
        }
    }

    [Fact]
    public void PoistettuToimenpideMerkitaanJaUusiLisataanLahetteelle()
    {
        Asiakas asiakas = LisaaAsiakas("Toimenpiteet");
        Lahete lahete = new Lahete { Asiakas_id = asiakas.Asiakas_id, Paivamaara = DateTime.Today };
        SessionManager.annaLahetteDAO().tallenna(lahete);
        ILahetteenToimenpideDAO dao = SessionManager.annaLahetteenToimenpideDAO();
        // Referral rows are built from a procedure and tied to the referral by Lahete_id.
        LahetteenToimenpide pois = new LahetteenToimenpide(LisaaToimenpide("A1", 10)) { Lahete_id = lahete.Lahete_id };
        LahetteenToimenpide jaa = new LahetteenToimenpide(LisaaToimenpide("A2", 10)) { Lahete_id = lahete.Lahete_id };
        dao.tallenna(pois);
        dao.tallenna(jaa);
        Toimenpide uusi = LisaaToimenpide("A3", 10);
        try
        {
            Aja(() =>
            {
                DeliveryForm lomake = new DeliveryForm(asiakas, lahete);
                lomake.MdiParent = paaikkuna;
                lomake.ShowCascaded();
                ListBox lista = Kentta<ListBox>(lomake, "list_toimenpiteet");
                // The list holds strings that start with the procedure code.
                lista.SelectedIndex = lista.Items.Cast<string>().ToList().FindIndex(s => s.StartsWith("A1"));
                Kasittele(lomake, "Button_poista_toimenpideClick");
                Valitse(lomake, "combo_toimenpide", uusi);
                Kasittele(lomake, "Button_lisaa_toimenpideClick");
                Kasittele(lomake, "Button_tallennaClick");
            });
            List<LahetteenToimenpide> rivit = dao.annaLahetteella(lahete.Lahete_id);
            // Three rows: A1 stays, marked as deleted, A2 is untouched and A3 is new.
            Assert.Equal(3, rivit.Count);
            Assert.Equal(1, rivit.Single(r => r.Koodi == "A1").Poistettu);
            Assert.Equal(0, rivit.Single(r => r.Koodi == "A2").Poistettu);
            Assert.Equal(0, rivit.Single(r => r.Koodi == "A3").Poistettu);
        }
        finally
        {
            Poista(asiakas);
        }
    }

    [Fact]
    public void VirheellinenOmavastuuEiTallennaLahetetta()
    {
        Asiakas asiakas = LisaaAsiakas("Omavastuu");
        try
        {
            Aja(() =>
            {
                DeliveryForm lomake = new DeliveryForm(asiakas);
                lomake.MdiParent = paaikkuna;
                lomake.ShowCascaded();
                // Non-numeric text, so the save must refuse, keep the form open and show the
                // virhe_omavastuu message.
                Kirjoita(lomake, "text_omavastuu", "kymppi");
                Kasittele(lomake, "Button_tallennaClick");
                Assert.False(lomake.IsDisposed);
                lomake.Close();
            });
            Assert.Contains(viestit, v => v.Contains("virhe_omavastuu"));
            Assert.Empty(SessionManager.annaLahetteDAO().haeAsiakkaanLahetteet(asiakas.Asiakas_id));
        }
        finally
        {
            Poista(asiakas);
        }
    }

    [Fact]
    public void FysioselvitysTallentuuAktiiviselleAsiakkaalle()
    {
        Asiakas asiakas = LisaaAsiakas("Fysio");
        try
        {
            Aja(() =>
            {
                // The menu handler takes the active customer, not a card.
                SessionManager.SetActiveCustomer(asiakas);
                Kasittele(paaikkuna, "LisaafysioselvitysToolStripMenuItemClick");
                PhysioAssessmentForm lomake = Lapsi<PhysioAssessmentForm>();
                Kentta<RichTextBox>(lomake, "rich_selvitys").AppendText("Liikkuvuus parani");
                Kasittele(lomake, "Button_tallennaClick");
                Assert.True(lomake.IsDisposed);
            });
            Lausunto selvitys = SessionManager.getLausuntoDAO().haeAsiakkaanLausunnot(asiakas.Asiakas_id).Single();
            Assert.Contains("Liikkuvuus parani", selvitys.Isoteksti1);
            Assert.Empty(viestit.Where(v => v.StartsWith("ErrorDialog")));
        }
        finally
        {
            // Cleared so that a later test does not start with this customer active.
            SessionManager.SetActiveCustomer(null);
            Poista(asiakas);
        }
    }

    [Fact]
    public void FysioselvitysIlmanAsiakastaEiTallennu()
    {
        // A count taken before the attempt; comparing it after shows that nothing was stored.
        int ennen = SessionManager.getLausuntoDAO().Kappalemaara(true);
        Aja(() =>
        {
            PhysioAssessmentForm lomake = new PhysioAssessmentForm(null);
            lomake.MdiParent = paaikkuna;
            lomake.ShowCascaded();
            Kasittele(lomake, "Button_tallennaClick");
            Assert.False(lomake.IsDisposed);
            lomake.Close();
        });
        Assert.Contains(viestit, v => v.Contains("ei_asiakasta"));
        Assert.Equal(ennen, SessionManager.getLausuntoDAO().Kappalemaara(true));
    }

    [Fact]
    public void ToimenpideLisataanJaPoistetaanSelausnakymassa()
    {
        // Kept outside the steps so that its id can be checked after the UI thread has finished.
        Toimenpide toimenpide = null;
        Aja(() =>
        {
            Kasittele(paaikkuna, "ToimenpiteetToolStripMenuItemClick");
            Toimenpiteenselausnakyma nakyma = Lapsi<Toimenpiteenselausnakyma>();
            Kasittele(nakyma, "Button_uusiClick");
            Kirjoita(nakyma, "text_koodi", "SN1");
            Kirjoita(nakyma, "text_nimi", "Selkähieronta");
            Kirjoita(nakyma, "text_korvaus", "12");
            Kasittele(nakyma, "Button_tallennaClick");
            toimenpide = SessionManager.annaToimenpideDAO().annaKaikki().Single(t => t.Koodi == "SN1");
            Assert.Equal("Selkähieronta", toimenpide.Nimi);
            Assert.Equal(12.0, toimenpide.Korvaus);

            Kasittele(nakyma, "Button_poistaClick");
            Assert.DoesNotContain(Kentta<ListBox>(nakyma, "listBox1").Items.Cast<Toimenpide>(), t => t.Koodi == "SN1");
            nakyma.Close();
        });
        // Deleting from the browser only marks the procedure, as deleting a statement does.
        Assert.Equal(1, SessionManager.annaToimenpideDAO().annaIdlla(toimenpide.Id).Poistettu);
    }

    private void Aja(Action toiminto)
    {
        // Each dialog is recorded before it is answered. The tests match message keys against
        // these lines.
        Ohjelma.Aja(toiminto, f =>
        {
            lock (viestit)
                viestit.Add(f is ErrorDialog ? "ErrorDialog|" + string.Join("|", f.Controls.OfType<Control>().Select(c => c.Text))
                    : f.Text + "|" + string.Join("|", f.Controls.OfType<Label>().Select(l => l.Text)));
            return false;
        });
    }

    /// <summary>
    /// The main window is not shown in the tests, so neither is the card: its Shown handler, which
    /// loads the employees and the customer's records, is called as the event would.
    /// </summary>
    private CustomerForm AvaaKortti(Asiakas asiakas)
    {
        CustomerForm kortti = AppHelpers.avaaAsiakaskortti(asiakas);
        // The Shown handler is run only if it has not run yet, so the records are not loaded
        // twice.
        if (!Kentta<bool>(kortti, "FormShown"))
            Kasittele(kortti, "AsiakaslomakeShown");
        return kortti;
    }

    /// <summary>
    /// The form the last action opened in the main window.
    /// </summary>
    private T Lapsi<T>() where T : Form
    {
        return paaikkuna.MdiChildren.OfType<T>().Last();
    }

    private static void Valitse(object lomake, string kentta, Toimenpide toimenpide)
    {
        ComboBox combo = Kentta<ComboBox>(lomake, kentta);
        // Matched by Id, since the combo's items are objects the form loaded, not the instance the
        // test saved.
        combo.SelectedItem = combo.Items.Cast<Toimenpide>().First(t => t.Id == toimenpide.Id);
    }

    private static void Kirjoita(object lomake, string kentta, string teksti)
    {
        Kentta<TextBox>(lomake, kentta).Text = teksti;
    }

    /// <summary>
    /// Calls a method of the form as the program does; a click handler gets (null, Empty).
    /// </summary>
    private static void Kasittele(object olio, string metodi)
    {
        // GetMethod throws if the name has overloads; m is null if the name is wrong.
        MethodInfo m = olio.GetType().GetMethod(metodi, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        // A handler with two parameters gets (null, Empty). Any other method is called with no
        // arguments.
        object[] parametrit = m.GetParameters().Length == 2 ? new object[] { null, EventArgs.Empty } : new object[0];
        try
        {
            m.Invoke(olio, parametrit);
        }
        catch (TargetInvocationException e)
        {
            // Rethrows the handler's own exception with its stack, so a failing assertion or error
            // inside the form is reported as itself.
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
    }

    private static Asiakas LisaaAsiakas(string sukunimi)
    {
        Asiakas a = new Asiakas { Etunimi = "Testi", Sukunimi = sukunimi, Tyyppi = 1 };
        SessionManager.GetCustomerDao().tallenna(a);
        return a;
    }

    private static Toimenpide LisaaToimenpide(string koodi, double korvaus)
    {
        Toimenpide t = new Toimenpide(koodi, "Toimenpide " + koodi) { Korvaus = korvaus };
        SessionManager.annaToimenpideDAO().tallenna(t);
        return t;
    }

    /// <summary>
    /// A local id is reused once its row is gone, so the customer's records go with it.
    /// </summary>
    private static void Poista(Asiakas asiakas)
    {
        // Referral procedures carry only lahete_id, so they are found through the referrals and
        // must go before the referral rows do.
        foreach (Lahete lahete in SessionManager.annaLahetteDAO().annaRiippuvuudella(typeof(Asiakas), asiakas.Asiakas_id))
            new SqliteTableAccess(typeof(LahetteenToimenpide)).Delete("lahete_id = " + lahete.Lahete_id);
        // These rows are removed outright, not marked, with the customer row last.
        foreach (Type tyyppi in new[] { typeof(Arvio), typeof(Lausunto), typeof(Lahete), typeof(Asiakas) })
            new SqliteTableAccess(tyyppi).Delete("asiakas_id = " + asiakas.Asiakas_id);
    }
}
