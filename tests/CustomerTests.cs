using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using asiakashallinta;
using Xunit;
using static Ohjelma;

/// <summary>
/// Customers: the customer card, the customer search, groups, extra-info keys, import, the active
/// customer and the remote control, run through the program's own forms on the local database
/// (demo licence). Every test removes the customers it made, since the demo limit counts them.
/// </summary>
public class CustomerTests
{
    private readonly SessionRecovery paaikkuna;
    private readonly List<string> viestit = new List<string>();

    public CustomerTests()
    {
        paaikkuna = Ohjelma.Alusta();
    }

    [Fact]
    public void UusiAsiakasTallentuuKortilta()
    {
        Asiakas tallennettu = null;
        DataTable sivussa = SiirraSivuun(1);
        try
        {
            Aja(() =>
            {
                Kasittele(paaikkuna, "Nappula_lisaa_asiakasClick");
                CustomerForm kortti = CustomerForm.OpenCustomerForms.Last();
                Kirjoita(kortti, "boxi_etunimi", "Matti");
                Kirjoita(kortti, "boxi_sukunimi", "Korhonen");
                Kirjoita(kortti, "boxi_puhelinnumero", "040 123");
                Kirjoita(kortti, "boxi_osoite", "Kotikatu 1");
                Kirjoita(kortti, "text_pnumero", "00100");
                Kirjoita(kortti, "text_ppaikka", "Helsinki");
                Kasittele(kortti, "Nappula_talletaClick");

                tallennettu = Hae("Korhonen").Single();
                // The saved customer is shown again on a card of its own.
                Assert.True(kortti.IsDisposed || !kortti.Visible);
                Assert.Contains(CustomerForm.OpenCustomerForms, k => k.CurrentCustomer != null && k.CurrentCustomer.Asiakas_id == tallennettu.Asiakas_id);

                // With the setting on, a new card closes every card open before it.
                new CustomerForm().ShowNew();
                new CustomerForm().ShowNew();
                Application.DoEvents();
                // Cards that were never shown (the tests' own) are already disposed.
                CustomerForm.OpenCustomerForms.RemoveAll(f => f.IsDisposed);
                AppSettings.CloseCustomerCardsOnNew = true;
                try
                {
                    CustomerForm uusi = new CustomerForm();
                    Assert.Equal(new[] { uusi }, CustomerForm.OpenCustomerForms);
                }
                finally
                {
                    AppSettings.CloseCustomerCardsOnNew = false;
                }
                SuljeKortit();
            });
            Assert.Equal("Matti", tallennettu.Etunimi);
            Assert.Equal("040 123", tallennettu.Puhelinnumero);
            Assert.Equal("Kotikatu 1, 00100 Helsinki", tallennettu.KokoOsoite);
            Assert.Equal(0, tallennettu.Poistettu);
            Assert.DoesNotContain(viestit, v => v.StartsWith("ErrorDialog"));
        }
        finally
        {
            Poista(tallennettu);
            Palauta(sivussa);
        }
    }

    [Fact]
    public void TyhjaSukunimiNayttaaVirheenEikaTallenna()
    {
        DataTable sivussa = SiirraSivuun(1);
        try
        {
            int ennen = Maara();
            Aja(() =>
            {
                CustomerForm kortti = new CustomerForm();
                kortti.MdiParent = paaikkuna;
                kortti.ShowNew();
                Kirjoita(kortti, "boxi_etunimi", "Liisa");
                Kasittele(kortti, "Nappula_talletaClick");
                Assert.False(kortti.IsDisposed);
                SuljeKortit();
            });
            Assert.Equal(ennen, Maara());
            Assert.Contains(viestit, v => v.Contains("sukunimi_puuttuu"));
        }
        finally
        {
            Palauta(sivussa);
        }
    }

    [Fact]
    public void MuokkausJaRyhmaTallentuvatKortilta()
    {
        Asiakasryhma ryhma = new Asiakasryhma { Nimi = "Vakioasiakkaat" };
        SessionManager.GetCustomerGroupDao().tallenna(ryhma);
        Asiakas asiakas = Lisaa("Anna", "Lehtonen");
        try
        {
            Aja(() =>
            {
                CustomerForm kortti = new CustomerForm();
                kortti.AvaaAsiakkaalla(asiakas, true);
                Odota(() => Kentta<bool>(kortti, "FormShown"));
                // The fields are read-only until editing is allowed.
                Assert.True(Kentta<TextBox>(kortti, "boxi_puhelinnumero").ReadOnly);
                Kentta<CheckBox>(kortti, "checkBox1").Checked = true;
                Assert.False(Kentta<TextBox>(kortti, "boxi_puhelinnumero").ReadOnly);
                Kirjoita(kortti, "boxi_puhelinnumero", "050 999");
                ComboBox ryhmat = Kentta<ComboBox>(kortti, "combo_asiakasryhma");
                ryhmat.SelectedItem = ryhmat.Items.OfType<Asiakasryhma>().Single(r => r.Asiakasryhma_id == ryhma.Asiakasryhma_id);
                Kasittele(kortti, "Nappula_talletaClick");
                SuljeKortit();
            });
            Asiakas tallennettu = SessionManager.GetCustomerDao().annaIdlla(asiakas.Asiakas_id);
            Assert.Equal("050 999", tallennettu.Puhelinnumero);
            Assert.Equal("Lehtonen", tallennettu.Sukunimi);
            Assert.Equal(ryhma.Asiakasryhma_id, tallennettu.Luku2);
            Assert.Equal(1, Hae("Lehtonen").Count);
            Assert.DoesNotContain(viestit, v => v.StartsWith("ErrorDialog"));
        }
        finally
        {
            new SqliteTableAccess(typeof(Asiakasryhma)).Delete("asiakasryhma_id = " + ryhma.Asiakasryhma_id);
            Poista(asiakas);
        }
    }

    [Fact]
    public void PoistoKortiltaMerkitseeAsiakkaanPoistetuksi()
    {
        Asiakas asiakas = Lisaa("Pekka", "Poistuva");
        try
        {
            Aja(() =>
            {
                CustomerForm kortti = AppHelpers.avaaAsiakaskortti(asiakas);
                Kasittele(kortti, "Nappula_poistaClick");
                Assert.True(kortti.IsDisposed || !kortti.Visible);
                SuljeKortit();
            });
            Assert.Equal(1, SessionManager.GetCustomerDao().annaIdlla(asiakas.Asiakas_id).Poistettu);
            Assert.Contains(viestit, v => v.Contains("haluatko_poistaa"));
        }
        finally
        {
            Poista(asiakas);
        }
    }

    [Fact]
    public void KortinTiedotTulostuvat()
    {
        Asiakas asiakas = Lisaa("Tuula", "Tulostettava");
        try
        {
            Aja(() =>
            {
                CustomerForm kortti = new CustomerForm();
                kortti.AvaaAsiakkaalla(asiakas, true);
                Odota(() => Kentta<bool>(kortti, "FormShown"));
                Kasittele(kortti, "nappula_tulosta_click");
                Assert.Equal(1, Kentta<int>(kortti, "sivuNumero"));
                Assert.True(Kentta<bool>(kortti, "alkuTulostettu"));
                SuljeKortit();
            });
            Assert.DoesNotContain(viestit, v => v.StartsWith("ErrorDialog"));
        }
        finally
        {
            Poista(asiakas);
        }
    }

    [Fact]
    public void DemoRajaEstaaUudenAsiakkaanKunRajaOnTaynna()
    {
        Assert.True(LicenseForm.IsDemo);
        List<Asiakas> taytteet = new List<Asiakas>();
        try
        {
            while (Maara() < LicenseForm.DemoCustomerLimit)
                taytteet.Add(Lisaa("Täyte", "Asiakas" + taytteet.Count));
            Aja(() =>
            {
                CustomerForm kortti = new CustomerForm();
                kortti.MdiParent = paaikkuna;
                kortti.ShowNew();
                Kirjoita(kortti, "boxi_etunimi", "Yli");
                Kirjoita(kortti, "boxi_sukunimi", "Rajan");
                Kasittele(kortti, "Nappula_talletaClick");
                SuljeKortit();
            });
            Assert.Equal(10, LicenseForm.DemoCustomerLimit);
            Assert.Equal(LicenseForm.DemoCustomerLimit, Maara());
            Assert.Empty(Hae("Rajan"));
            Assert.Contains(viestit, v => v.Contains("ei_oikeuksia"));
        }
        finally
        {
            Poista(taytteet.ToArray());
        }
    }

    [Fact]
    public void HakuLoytaaNimenOsilla()
    {
        Asiakas matti = Lisaa("Mattias", "Vinkkelinen");
        Asiakas maija = Lisaa("Maija", "Vinkkala");
        try
        {
            Aja(() =>
            {
                CustomerListForm haku = AvaaHaku();
                Assert.Equal(new[] { matti.Asiakas_id }, Hakutulos(haku, "vinkk mat"));
                Assert.Equal(new[] { maija.Asiakas_id, matti.Asiakas_id }.OrderBy(i => i), Hakutulos(haku, "Vinkk").OrderBy(i => i));
                Assert.Empty(Hakutulos(haku, "Vinkkelinen Maija"));
                haku.Close();
            });
        }
        finally
        {
            Poista(matti, maija);
        }
    }

    [Fact]
    public void LaskuttamattomatRajaaAsiakkaatJoillaOnLaskuttamatonRivi()
    {
        Asiakas laskutettava = Lisaa("Lasse", "Laskuttamo");
        Asiakas muu = Lisaa("Leena", "Laskuttamo");
        Laskutapahtuma rivi = new Laskutapahtuma { Asiakas_id = laskutettava.Asiakas_id, Lasku_id = 0, Paivamaara = DateTime.Today };
        SessionManager.annaYleisDAO<Laskutapahtuma>().tallenna(rivi);
        try
        {
            Aja(() =>
            {
                CustomerListForm haku = AvaaHaku();
                Assert.Equal(2, Hakutulos(haku, "Laskuttamo").Count);
                Kentta<CheckBox>(haku, "check_laskuttamattomat").Checked = true;
                Assert.Equal(new[] { laskutettava.Asiakas_id }, Hakutulos(haku, "Laskuttamo"));
                haku.Close();
            });
        }
        finally
        {
            new SqliteTableAccess(typeof(Laskutapahtuma)).Delete("laskutapahtuma_id = " + rivi.annaId());
            Poista(laskutettava, muu);
        }
    }

    [Fact]
    public void YhdistaminenSiirtaaKaikkiViittauksetKohdeasiakkaalle()
    {
        Asiakas kohde = Lisaa("Eero", "Kaksonen");
        Asiakas kopio = Lisaa("Eero", "Kaksonen");
        Kaynti kaynti = new Kaynti { Asiakas_id = kopio.Asiakas_id, Maksaja_id = kopio.Asiakas_id, Paivamaara = DateTime.Today };
        Varaus varaus = new Varaus { Asiakas_id = kopio.Asiakas_id, Maksaja_id = kopio.Asiakas_id };
        Lasku lasku = new Lasku { Asiakas_id = kopio.Asiakas_id, Maksaja_id = kopio.Asiakas_id, Paivamaara = DateTime.Today };
        AsiakkaanLisatiedotArvo arvo = new AsiakkaanLisatiedotArvo { Asiakas_id = kopio.Asiakas_id, Avain = "Huom", Arvo = "x" };
        SessionManager.annaYleisDAO<Kaynti>().tallenna(kaynti);
        SessionManager.annaYleisDAO<Varaus>().tallenna(varaus);
        SessionManager.annaYleisDAO<Lasku>().tallenna(lasku);
        SessionManager.annaYleisDAO<AsiakkaanLisatiedotArvo>().tallenna(arvo);
        bool asetus = AppSettings.Asiakaskorttien_yhdistaminen;
        AppSettings.Asiakaskorttien_yhdistaminen = true;
        try
        {
            Aja(() =>
            {
                CustomerListForm haku = AvaaHaku();
                Hakutulos(haku, "Kaksonen");
                DataGridView grid = Kentta<DataGridView>(haku, "dataGrid_asiakas");
                foreach (DataGridViewRow rivi in grid.Rows)
                {
                    int id = Convert.ToInt32(rivi.Cells["asiakas_id"].Value);
                    rivi.Cells["valinta"].Value = id == kopio.Asiakas_id;
                    rivi.Selected = id == kohde.Asiakas_id;
                }
                Kasittele(haku, "ButtonYhdistaClick");
                haku.Close();
            });
            Assert.Equal(kohde.Asiakas_id, SessionManager.annaYleisDAO<Kaynti>().annaIdlla(kaynti.Kaynti_id).Asiakas_id);
            Assert.Equal(kohde.Asiakas_id, SessionManager.annaYleisDAO<Kaynti>().annaIdlla(kaynti.Kaynti_id).Maksaja_id);
            Assert.Equal(kohde.Asiakas_id, SessionManager.annaYleisDAO<Varaus>().annaIdlla(varaus.Varaus_id).Asiakas_id);
            Assert.Equal(kohde.Asiakas_id, SessionManager.annaYleisDAO<Varaus>().annaIdlla(varaus.Varaus_id).Maksaja_id);
            Assert.Equal(kohde.Asiakas_id, SessionManager.annaYleisDAO<Lasku>().annaIdlla(lasku.Lasku_id).Asiakas_id);
            Assert.Equal(kohde.Asiakas_id, SessionManager.annaYleisDAO<Lasku>().annaIdlla(lasku.Lasku_id).Maksaja_id);
            Assert.Equal(kohde.Asiakas_id, SessionManager.annaYleisDAO<AsiakkaanLisatiedotArvo>().annaIdlla(arvo.Id).Asiakas_id);
            Assert.Equal(1, SessionManager.GetCustomerDao().annaIdlla(kopio.Asiakas_id).Poistettu);
            Assert.Equal(0, SessionManager.GetCustomerDao().annaIdlla(kohde.Asiakas_id).Poistettu);
        }
        finally
        {
            AppSettings.Asiakaskorttien_yhdistaminen = asetus;
            new SqliteTableAccess(typeof(Kaynti)).Delete("kaynti_id = " + kaynti.Kaynti_id);
            new SqliteTableAccess(typeof(Varaus)).Delete("varaus_id = " + varaus.Varaus_id);
            new SqliteTableAccess(typeof(Lasku)).Delete("lasku_id = " + lasku.Lasku_id);
            new SqliteTableAccess(typeof(AsiakkaanLisatiedotArvo)).Delete("id = " + arvo.Id);
            Poista(kohde, kopio);
        }
    }

    [Fact]
    public void PoistoJaPalautusHakulomakkeelta()
    {
        Asiakas asiakas = Lisaa("Ville", "Valittava");
        try
        {
            Aja(() =>
            {
                CustomerListForm haku = AvaaHaku();
                Hakutulos(haku, "Valittava");
                Kasittele(haku, "Button_valitse_kaikkiClick");
                Kasittele(haku, "Button_poista_asiakkaatClick");
                OdotaHaku(haku);
                Assert.Equal(1, SessionManager.GetCustomerDao().annaIdlla(asiakas.Asiakas_id).Poistettu);

                // Listing and restoring deleted customers needs licence module 2: in the demo the
                // box and the button are hidden, and the restore runs here behind them.
                Assert.False(Kentta<Button>(haku, "buttonPalauta").Visible);
                Kentta<CheckBox>(haku, "check_poistetut").Checked = true;
                Assert.Single(Hakutulos(haku, "Valittava"));
                Kasittele(haku, "Button_valitse_kaikkiClick");
                Kasittele(haku, "ButtonPalautaClick");
                OdotaHaku(haku);
                haku.Close();
                Assert.Equal(0, SessionManager.GetCustomerDao().annaIdlla(asiakas.Asiakas_id).Poistettu);
            });
            Assert.Equal(0, SessionManager.GetCustomerDao().annaIdlla(asiakas.Asiakas_id).Poistettu);
        }
        finally
        {
            Poista(asiakas);
        }
    }

    [Fact]
    public void RyhmaAsetetaanValituilleHakulomakkeelta()
    {
        Asiakasryhma ryhma = new Asiakasryhma { Nimi = "Kanta-asiakkaat" };
        SessionManager.GetCustomerGroupDao().tallenna(ryhma);
        Asiakas asiakas = Lisaa("Kaisa", "Ryhmalainen");
        try
        {
            Aja(() =>
            {
                CustomerListForm haku = AvaaHaku();
                Hakutulos(haku, "Ryhmalainen");
                Kasittele(haku, "Button_valitse_kaikkiClick");
                ComboBox ryhmat = Kentta<ComboBox>(haku, "combo_asiakasryhma");
                ryhmat.SelectedItem = ryhmat.Items.OfType<Asiakasryhma>().Single(r => r.Asiakasryhma_id == ryhma.Asiakasryhma_id);
                Kasittele(haku, "ButtonAsiakasryhmaClick");
                haku.Close();
            });
            Assert.Equal(ryhma.Asiakasryhma_id, SessionManager.GetCustomerDao().annaIdlla(asiakas.Asiakas_id).Luku2);
        }
        finally
        {
            new SqliteTableAccess(typeof(Asiakasryhma)).Delete("asiakasryhma_id = " + ryhma.Asiakasryhma_id);
            Poista(asiakas);
        }
    }

    [Fact]
    public void OsoitetarratTulostuvatValituille()
    {
        Asiakas eka = Lisaa("Terttu", "Tarrala");
        Asiakas toka = Lisaa("Taisto", "Tarrala");
        try
        {
            Aja(() =>
            {
                CustomerListForm haku = AvaaHaku();
                Hakutulos(haku, "Tarrala");
                Kasittele(haku, "Button_valitse_kaikkiClick");
                Kasittele(haku, "Button_osoitetarratClick");
                Assert.Equal(2, Kentta<int>(haku, "tulostettuYhteensa"));
                haku.Close();
            });
            Assert.DoesNotContain(viestit, v => v.StartsWith("ErrorDialog"));
        }
        finally
        {
            Poista(eka, toka);
        }
    }

    [Fact]
    public void CsvVientiOnEstettyDemossa()
    {
        Aja(() =>
        {
            CustomerListForm haku = AvaaHaku();
            Kasittele(haku, "PictureCsvClick");
            haku.Close();
        });
        Assert.Equal(new[] { "ei_oikeuksia_otsikko|ei_oikeuksia" }, viestit);
    }

    [Fact]
    public void SahkopostiValituilleVaatiiLisenssin()
    {
        Asiakas asiakas = Lisaa("Sanna", "Postinen", "sanna@example.com");
        try
        {
            Aja(() =>
            {
                CustomerListForm haku = AvaaHaku();
                Hakutulos(haku, "Postinen");
                Kasittele(haku, "Button_valitse_kaikkiClick");
                Kasittele(haku, "ButtonEmailClick");
                haku.Close();
            });
            Assert.False(LicenseForm.AllowsLegacyInvoice);
            Assert.Equal(new[] { "ei_oikeuksia_otsikko|ei_oikeuksia" }, viestit);
            Assert.DoesNotContain(paaikkuna.MdiChildren, f => f is EmailSendForm);
        }
        finally
        {
            Poista(asiakas);
        }
    }

    [Fact]
    public void RyhmanLisaysJaMaksajanValintaKortilta()
    {
        Asiakas maksaja = Lisaa("Paula", "Maksaja");
        Asiakasryhma ryhma = null;
        // The payer belongs to a group of its own, which picking and linking it must keep.
        Asiakasryhma oma = new Asiakasryhma { Nimi = "Vakioasiakkaat" };
        SessionManager.GetCustomerGroupDao().tallenna(oma);
        maksaja.Luku2 = oma.Asiakasryhma_id;
        SessionManager.GetCustomerDao().paivita(maksaja);
        try
        {
            Aja(() =>
            {
                // Shown on its own (the main window is not shown here), so the card it opens is
                // visible and lists its suggestions.
                GroupForm lomake = new GroupForm();
                lomake.ShowCascaded();
                Kirjoita(lomake, "text_nimi", "Yritykset");
                Kasittele(lomake, "Button_lisaaClick");

                // The payer is picked on a customer card opened for the group form: the name typed
                // into the card lists the stored customer, a double click shows it and the link
                // button hands it back.
                Kasittele(lomake, "PictureValitseMaksajaClick");
                CustomerForm kortti = CustomerForm.OpenCustomerForms.Last();
                Kirjoita(kortti, "boxi_sukunimi", "Maksa");
                ListBox ehdotukset = Kentta<ListBox>(kortti, "boxi_asiakaslista");
                Odota(() => ehdotukset.Items.Count > 0 && !Kentta<System.ComponentModel.BackgroundWorker>(kortti, "backgroundWorker1").IsBusy);
                Assert.Equal(maksaja.ToString(), ehdotukset.GetItemText(ehdotukset.Items[0]));
                ehdotukset.SelectedIndex = 0;
                Kasittele(kortti, "asiakasListaTuplaClick");
                Assert.Equal("button_liita", Kentta<Button>(kortti, "nappula_tallenna").Text);
                Kasittele(kortti, "Nappula_talletaClick");
                Assert.Equal(maksaja.ToString(), Kentta<TextBox>(lomake, "textMaksaja").Text);

                Kasittele(lomake, "Button_tallennaClick");
                lomake.Close();
                SuljeKortit();
            });
            ryhma = SessionManager.GetCustomerGroupDao().annaKaikki().Single(r => r.Nimi == "Yritykset");
            Assert.Equal(maksaja.Asiakas_id, ryhma.Maksaja_id);
            Assert.Equal(oma.Asiakasryhma_id, SessionManager.GetCustomerDao().annaIdlla(maksaja.Asiakas_id).Luku2);
            Assert.DoesNotContain(viestit, v => v.StartsWith("ErrorDialog"));
        }
        finally
        {
            new SqliteTableAccess(typeof(Asiakasryhma)).Delete("asiakasryhma_id = " + oma.Asiakasryhma_id);
            if (ryhma != null)
                new SqliteTableAccess(typeof(Asiakasryhma)).Delete("asiakasryhma_id = " + ryhma.Asiakasryhma_id);
            Poista(maksaja);
        }
    }

    [Fact]
    public void LisatietoavainLisataanJaHakuLoytaaSenArvolla()
    {
        Asiakas asiakas = Lisaa("Heikki", "Harrastaja");
        AsiakkaanLisatiedotAvain avain = null;
        AsiakkaanLisatiedotArvo arvo = null;
        try
        {
            Aja(() =>
            {
                AsiakkaanLisatietoAvaimetLomake lomake = new AsiakkaanLisatietoAvaimetLomake();
                lomake.ShowCascaded();
                Kirjoita(lomake, "textNimi", "Harrastus");
                Kasittele(lomake, "ButtonLisaaClick");
                lomake.Close();
                avain = SessionManager.annaAsiakkaanLisatiedotAvainDAO().annaKaikki().Single(a => a.Nimi == "Harrastus");
                arvo = new AsiakkaanLisatiedotArvo { Asiakas_id = asiakas.Asiakas_id, Avain_id = avain.Id, Arvo = "suunnistus" };
                SessionManager.annaAsiakkaanLisatiedotArvoDAO().tallenna(arvo);

                CustomerListForm haku = AvaaHaku();
                try
                {
                    ComboBox kentat = Kentta<ComboBox>(haku, "comboLisatietokentat");
                    kentat.SelectedItem = kentat.Items.OfType<AsiakkaanLisatiedotAvain>().Single(a => a.Id == avain.Id);
                    Kirjoita(haku, "boxi_hakuteksti", "suunn");
                    Kasittele(haku, "buttonLisatietoHaku_Click");
                    OdotaHaku(haku);
                    DataRow rivi = Kentta<DataTable>(haku, "dataGridiin").Rows.Cast<DataRow>().Single();
                    Assert.Equal(asiakas.Asiakas_id, Convert.ToInt32(rivi["asiakas_id"]));
                    Assert.Equal("suunnistus", rivi["lisatieto"]);
                }
                finally
                {
                    haku.Close();
                }
            });
        }
        finally
        {
            if (arvo != null)
                new SqliteTableAccess(typeof(AsiakkaanLisatiedotArvo)).Delete("id = " + arvo.Id);
            if (avain != null)
                new SqliteTableAccess(typeof(AsiakkaanLisatiedotAvain)).Delete("id = " + avain.Id);
            Poista(asiakas);
        }
    }

    [Fact]
    public void LisatiedotOvatKortillaVainLisenssilla()
    {
        Assert.False(LicenseForm.SalliAsiakkaanLisatiedot);
        Aja(() =>
        {
            Kasittele(paaikkuna, "LisatietoavaimetToolStripMenuItemClick");
            CustomerForm kortti = new CustomerForm();
            kortti.ShowNew();
            Kasittele(kortti, "ButtonLisaaKenttaClick");
            Assert.Empty(Kentta<DataTable>(kortti, "lisatiedotTaulu").Rows);
            SuljeKortit();
        });
        Assert.Equal(2, viestit.Count(v => v == "ei_oikeuksia_otsikko|ei_oikeuksia"));
        Assert.DoesNotContain(paaikkuna.MdiChildren, f => f is AsiakkaanLisatietoAvaimetLomake);
    }

    [Fact]
    public void TuontiTallentaaTiedostonAsiakkaat()
    {
        string tiedosto = System.IO.Path.GetTempFileName();
        System.IO.File.WriteAllText(tiedosto, "1 2 0 4\nTuomas\tTuotu\tohitettava\t0401\n\nTiina\tTuotu\tx\t0402\n");
        List<Asiakas> tuodut = new List<Asiakas>();
        try
        {
            Aja(() => Kasittele(paaikkuna, "tuoAsiakkaita", tiedosto));
            tuodut = Hae("Tuotu");
            Assert.Equal(new[] { "Tiina 0402", "Tuomas 0401" }, tuodut.Select(a => a.Etunimi + " " + a.Puhelinnumero).OrderBy(s => s));
            Assert.Contains(viestit, v => v.Contains("import_valmis"));
        }
        finally
        {
            System.IO.File.Delete(tiedosto);
            Poista(tuodut.ToArray());
        }
    }

    [Fact]
    public void AktiivinenAsiakasValitaanJaVapautetaanAlapalkista()
    {
        Asiakas asiakas = Lisaa("Aino", "Aktiivinen");
        try
        {
            Aja(() =>
            {
                PikaAsiakasHakuForm pikahaku = AvaaPikahaku();
                Assert.True(pikahaku.Visible);
                Kirjoita(pikahaku.PikaAsiakasHaku, "text_asiakas_haku", "Aktiiv");
                Assert.Equal(asiakas.ToString(), Kentta<Label>(pikahaku.AsiakasEsikatselu, "label_nimi_sis").Text);
                Kasittele(pikahaku.PikaAsiakasHaku, "Button_valitseClick");
                Assert.Equal(asiakas.Asiakas_id, SessionManager.GetActiveCustomer().Asiakas_id);
                Assert.False(pikahaku.Visible);

                Kasittele(paaikkuna, "Button_vapauta_asiakasClick");
                Assert.Null(SessionManager.GetActiveCustomer());
            });
        }
        finally
        {
            Poista(asiakas);
        }
    }

    [Fact]
    public void PikahaunUusiAsiakasTuleeAktiiviseksiKunSeTallennetaan()
    {
        DataTable sivussa = SiirraSivuun(1);
        List<Asiakas> uudet = new List<Asiakas>();
        try
        {
            Aja(() =>
            {
                QuickCustomerSearch pikahaku = AvaaPikahaku().PikaAsiakasHaku;
                Kirjoita(pikahaku, "text_asiakas_haku", "Uuno Uusikainen");
                Kasittele(pikahaku, "Button_luoClick");
                // The card opens with the typed name split into first and last name.
                CustomerForm kortti = CustomerForm.OpenCustomerForms.Last();
                Assert.Equal("Uusikainen", Kentta<TextBox>(kortti, "boxi_sukunimi").Text);
                Kasittele(kortti, "Nappula_talletaClick");
                SuljeKortit();
            });
            uudet = Hae("Uusikainen");
            Assert.Equal("Uuno", Assert.Single(uudet).Etunimi);
            Assert.Equal(uudet[0].Asiakas_id, SessionManager.GetActiveCustomer().Asiakas_id);
        }
        finally
        {
            SessionManager.SetActiveCustomer(null);
            Poista(uudet.ToArray());
            Palauta(sivussa);
        }
    }

    [Fact]
    public void EtaohjausTallentaaJaAvaaAsiakkaan()
    {
        int portti = AppSettings.RemoteControlPort;
        int kaytettava = 47000 + Process.GetCurrentProcess().Id % 1000;
        List<Asiakas> saadut = new List<Asiakas>();
        // Saved, since every quick customer search reloads the settings.
        AppSettings.RemoteControlPort = kaytettava;
        AppSettings.SaveSettings();
        try
        {
            Aja(() =>
            {
                // The listener hands each command to the thread of the main window. Each test runs
                // on a thread of its own, so a main window made on this one takes the commands.
                SessionRecovery ikkuna = new SessionRecovery();
                Assert.NotEqual(IntPtr.Zero, ikkuna.Handle);
                CustomerSocketListener.StartListener();
                try
                {
                    string viesti = "<Asiakas><Komento>0</Komento><Henkilotunnus>010101-123A</Henkilotunnus>"
                        + "<Etunimi>Erkki</Etunimi><Sukunimi>Etainen</Sukunimi><Puhelin>0409</Puhelin></Asiakas>";
                    // A message cut short is skipped, and the listener goes on.
                    Laheta(kaytettava, viesti.Substring(0, 20));
                    Laheta(kaytettava, viesti);
                    Odota(() => CustomerForm.OpenCustomerForms.Any(k => k.CurrentCustomer != null && k.CurrentCustomer.Sukunimi == "Etainen"), 20000);
                    saadut = Hae("Etainen");
                    Assert.Equal("010101-123A", Assert.Single(saadut).Teksti5);

                    // The same identity number again opens the stored customer instead of a new one.
                    int kortteja = CustomerForm.OpenCustomerForms.Count;
                    Laheta(kaytettava, viesti.Replace("Erkki", "Toinen"));
                    Odota(() => CustomerForm.OpenCustomerForms.Count > kortteja, 20000);
                    Assert.Equal(saadut[0].Asiakas_id, CustomerForm.OpenCustomerForms.Last().CurrentCustomer.Asiakas_id);
                    SuljeKortit();
                }
                finally
                {
                    CustomerSocketListener.StopListener();
                }
            });
            Assert.Equal("Erkki", Hae("Etainen").Single().Etunimi);
        }
        finally
        {
            SessionRecovery.Instance = paaikkuna;
            AppSettings.RemoteControlPort = portti;
            AppSettings.SaveSettings();
            Poista(saadut.ToArray());
        }
    }

    /// <summary>
    /// Sends one command as another program would, from a thread of its own.
    /// </summary>
    private static void Laheta(int portti, string viesti)
    {
        new Thread(() =>
        {
            Thread.Sleep(200);
            using (var yhteys = new System.Net.Sockets.TcpClient("127.0.0.1", portti))
            {
                byte[] tavut = System.Text.Encoding.UTF8.GetBytes(viesti);
                yhteys.GetStream().Write(tavut, 0, tavut.Length);
            }
        }).Start();
    }

    // ---- helpers ----

    /// <summary>
    /// Runs the steps on a UI thread; every dialog that opens is noted (type, caption and texts)
    /// and answered with its first button.
    /// </summary>
    private void Aja(Action toiminto)
    {
        try
        {
            Ohjelma.Aja(() =>
            {
                WindowsFormsSynchronizationContext.AutoInstall = false;
                SynchronizationContext.SetSynchronizationContext(jono);
                toiminto();
            }, f =>
            {
                lock (viestit)
                    viestit.Add(f is ErrorDialog ? "ErrorDialog|" + string.Join("|", f.Controls.OfType<Control>().Select(c => c.Text))
                        : f.Text + "|" + string.Join("|", f.Controls.OfType<Label>().Select(l => l.Text)));
                return false;
            });
        }
        catch (Exception e)
        {
            throw new Exception(e.Message + " [dialogs: " + string.Join(" / ", viestit) + "]", e);
        }
    }

    /// <summary>
    /// Clicks the active-customer button of the bottom bar. The main window keeps the pop-up it
    /// made first; one made on an earlier test's thread cannot be shown on this one, so the main
    /// window makes a new one.
    /// </summary>
    private PikaAsiakasHakuForm AvaaPikahaku()
    {
        typeof(SessionRecovery).GetField("pikahaku", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(paaikkuna, null);
        Kasittele(paaikkuna, "Button_aktiivinenAsiakasClick", Kentta<Button>(paaikkuna, "button_aktiivinenAsiakas"), EventArgs.Empty);
        return Kentta<PikaAsiakasHakuForm>(paaikkuna, "pikahaku");
    }

    private static void Odota(Func<bool> ehto, int ms = 10000)
    {
        Stopwatch kello = Stopwatch.StartNew();
        while (!ehto() && kello.ElapsedMilliseconds < ms)
        {
            Application.DoEvents();
            jono.Suorita();
            Thread.Sleep(20);
        }
    }

    /// <summary>
    /// Every test runs on a new UI thread, but Mono's forms context sends the results of the
    /// forms' background searches to the first UI thread of the process. The steps therefore run
    /// with this context (and the forms do not put theirs in its place), whose posts Odota runs
    /// on the test's thread.
    /// </summary>
    private class Jono : SynchronizationContext
    {
        private readonly System.Collections.Concurrent.ConcurrentQueue<Action> tehtavat = new System.Collections.Concurrent.ConcurrentQueue<Action>();

        public override void Post(SendOrPostCallback d, object state)
        {
            tehtavat.Enqueue(() => d(state));
        }

        public void Suorita()
        {
            Action tehtava;
            while (tehtavat.TryDequeue(out tehtava))
                tehtava();
        }
    }

    private static readonly Jono jono = new Jono();

    private static void Kirjoita(object lomake, string kentta, string teksti)
    {
        Kentta<TextBox>(lomake, kentta).Text = teksti;
    }

    /// <summary>
    /// Calls a private method of the form as the program does; a click handler gets (null, Empty).
    /// </summary>
    private static void Kasittele(object olio, string metodi, params object[] parametrit)
    {
        MethodInfo m = olio.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
            .First(x => x.Name == metodi && (parametrit.Length > 0 ? x.GetParameters().Length == parametrit.Length : true));
        if (parametrit.Length == 0 && m.GetParameters().Length == 2)
            parametrit = new object[] { null, EventArgs.Empty };
        try
        {
            m.Invoke(olio, parametrit);
        }
        catch (TargetInvocationException e)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
    }

    private CustomerListForm AvaaHaku()
    {
        // A search form that a failed test left open would keep the place of the single one.
        CustomerListForm.CurrentInstance = null;
        // As Nappula_hae_asiakastaClick opens it, but on its own: the main window is not shown
        // here, and the grid of a form that is not shown does not follow its data.
        CustomerListForm haku = new CustomerListForm();
        haku.ShowCascaded();
        return haku;
    }

    /// <summary>
    /// Types the words into the search box, clicks search and returns the customer ids listed.
    /// </summary>
    private static List<int> Hakutulos(CustomerListForm haku, string sanat)
    {
        Kirjoita(haku, "boxi_hakuteksti", sanat);
        Kasittele(haku, "Nappula_haeClick");
        OdotaHaku(haku);
        DataTable taulu = Kentta<DataTable>(haku, "dataGridiin");
        return taulu == null ? new List<int>() : taulu.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["asiakas_id"])).ToList();
    }

    /// <summary>
    /// The search runs in the background; the status text leaves "status_haku" when its result
    /// is in the grid.
    /// </summary>
    private static void OdotaHaku(CustomerListForm haku)
    {
        var tyo = Kentta<System.ComponentModel.BackgroundWorker>(haku, "bgWorker");
        ToolStripStatusLabel tila = Kentta<ToolStripStatusLabel>(haku, "toolStripStatusLabel1");
        Odota(() => !tyo.IsBusy && tila.Text != "status_haku");
    }

    private static void SuljeKortit()
    {
        foreach (CustomerForm kortti in CustomerForm.OpenCustomerForms.ToList())
            kortti.Close();
    }

    private static Asiakas Lisaa(string etunimi, string sukunimi, string sahkoposti = "")
    {
        Asiakas a = new Asiakas { Etunimi = etunimi, Sukunimi = sukunimi, Sahkoposti = sahkoposti, Tyyppi = 1 };
        SessionManager.GetCustomerDao().tallenna(a);
        return a;
    }

    private static List<Asiakas> Hae(string sukunimi)
    {
        return SessionManager.GetCustomerDao().annaKaikki().Where(a => a.Sukunimi == sukunimi).ToList();
    }

    /// <summary>
    /// The demo allows 10 customers in all. Customers that other tests left are set aside while a
    /// test saves new ones through the card, and put back by Palauta.
    /// </summary>
    private static DataTable SiirraSivuun(int tarvitaan)
    {
        SqliteTableAccess taulu = new SqliteTableAccess(typeof(Asiakas));
        DataTable kaikki = taulu.SelectAll();
        DataTable sivussa = kaikki.Clone();
        for (int i = 0; i < kaikki.Rows.Count + tarvitaan - LicenseForm.DemoCustomerLimit; i++)
        {
            sivussa.ImportRow(kaikki.Rows[i]);
            taulu.Delete("asiakas_id = " + kaikki.Rows[i]["asiakas_id"]);
        }
        return sivussa;
    }

    private static void Palauta(DataTable sivussa)
    {
        foreach (DataRow rivi in sivussa.Rows)
            new SqliteTableAccess(typeof(Asiakas)).Insert(rivi);
    }

    private static int Maara()
    {
        return new SqliteTableAccess(typeof(Asiakas)).CountRows();
    }

    private static void Poista(params Asiakas[] asiakkaat)
    {
        foreach (Asiakas a in asiakkaat)
            if (a != null)
                new SqliteTableAccess(typeof(Asiakas)).Delete("asiakas_id = " + a.Asiakas_id);
    }
}
