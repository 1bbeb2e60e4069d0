using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using asiakashallinta;
using Xunit;
using static Ohjelma;

/// <summary>
/// Purchase invoices and bookkeeping (licensed by OstoReskontra and Kirjanpito; the code is
/// called directly). Ostolaskulomake, TilitLomake and KirjanpitoTapahtumatLomake host WPF controls
/// and do not open under Mono: their steps are taken here through the same DAO calls and
/// conditions. Ostohakulomake runs as it is.
/// </summary>
public class BookkeepingTests
{
	private static readonly Random arpa = new Random();

	public BookkeepingTests()
	{
		Ohjelma.Alusta();
	}

	/// <summary>
	/// Calls a form's event handler as its control would.
	/// </summary>
	private static void Kasittele(object lomake, string kasittelija)
	{
		lomake.GetType().GetMethod(kasittelija, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lomake, new object[] { null, EventArgs.Empty });
	}

	private static object Viivakoodi(string metodi, params object[] argumentit)
	{
		Type tyyppi = typeof(Ostolasku).Assembly.GetType("asiakashallinta.Virtuaaliviivakoodi");
		return tyyppi.GetMethod(metodi).Invoke(null, argumentit);
	}

	/// <summary>
	/// A purchase invoice stored as Ostolaskulomake.hoidaTallennus stores a new one.
	/// </summary>
	private static Ostolasku UusiOstolasku(string saaja, decimal summa, decimal alv, DateTime erapaiva)
	{
		Ostolasku lasku = new Ostolasku { Saaja = saaja, Summa = summa, Alv_osuus = alv, Laskun_numero = "123", Tilinumero = "FI21 1234 5600 0007 85", Viitenumero = "13", Paivamaara = DateTime.Now, Erapaiva = erapaiva };
		SessionManager.annaYleisDAO<Ostolasku>().tallenna(lasku);
		return lasku;
	}

	/// <summary>
	/// A payment stored as Ostolaskulomake.hoidaMaksu stores it.
	/// </summary>
	private static Ostomaksutapahtuma Maksa(Ostolasku lasku, decimal summa)
	{
		Ostomaksutapahtuma maksu = new Ostomaksutapahtuma { Ostolasku_id = lasku.Id, Summa = summa, Maksutapa = 1, Paivamaara = DateTime.Now.Date };
		SessionManager.annaYleisDAO<Ostomaksutapahtuma>().tallenna(maksu);
		return maksu;
	}

	/// <summary>
	/// The invoice's payments as Ostolaskulomake.haeVanhatMaksuRivit reads them.
	/// </summary>
	private static List<Ostomaksutapahtuma> Maksut(Ostolasku lasku)
	{
		return SessionManager.annaYleisDAO<Ostomaksutapahtuma>().haeEhdoilla("olio.Poistettu != 1 AND olio.Ostolasku_id = :ostolasku", new object[,] { { "ostolasku", lasku.Id } });
	}

	private static string Sana()
	{
		return "Toimittaja" + arpa.Next(100000, 999999);
	}

	[Fact]
	public void VirtuaaliviivakoodiLuodaanJaLuetaanTakaisin()
	{
		DateTime erapaiva = new DateTime(2025, 3, 31);
		string koodi = (string)Viivakoodi("LuoViivakoodi", "FI21 1234 5600 0007 85", 1234.5m, "13", erapaiva);
		Assert.Equal("4" + "2112345600000785" + "001234" + "50" + "000" + "00000000000000000013" + "250331", koodi);

		object[] luettu = (object[])Viivakoodi("LueViivakoodi", koodi);
		// The form puts "FI" back in front of the account read from the code.
		Assert.Equal("2112345600000785", luettu[0]);
		Assert.Equal(1234.50m, luettu[1]);
		Assert.Equal("00000000000000000013", luettu[2]);
		Assert.Equal(erapaiva, luettu[3]);
		Assert.Equal(koodi, Viivakoodi("LuoViivakoodi", "FI" + luettu[0], luettu[1], luettu[2], luettu[3]));
		// A due date of 000000 means none.
		Assert.Null(((object[])Viivakoodi("LueViivakoodi", koodi.Substring(0, 48) + "000000"))[3]);

		// Not a Finnish IBAN, or not a version 4 code of 54 characters: nothing.
		Assert.Null(Viivakoodi("LuoViivakoodi", "FI21 1234", 10m, "13", erapaiva));
		Assert.Null(Viivakoodi("LueViivakoodi", koodi.Substring(1)));
		Assert.Null(Viivakoodi("LueViivakoodi", "5" + koodi.Substring(1)));
	}

	[Fact]
	public void OstolaskuMaksetaanOsinJaKokonaan()
	{
		Ostolasku lasku = UusiOstolasku(Sana(), 124m, 24m, DateTime.Now.AddDays(14));
		Ostolasku toinen = UusiOstolasku(Sana(), 10m, 0m, DateTime.Now.AddDays(14));
		Maksa(toinen, 10m);

		Maksa(lasku, 40m);
		List<Ostomaksutapahtuma> maksut = Maksut(lasku);
		Assert.Equal(40m, lasku.maksettuSumma(maksut));
		Assert.False(lasku.maksettuKokonaan(maksut));

		// "Mark paid" pays what is left; a deleted payment does not count.
		Ostomaksutapahtuma loput = Maksa(lasku, lasku.Summa - lasku.maksettuSumma(maksut));
		Assert.Equal(84m, loput.Summa);
		Assert.True(lasku.maksettuKokonaan(Maksut(lasku)));
		loput.Poistettu = 1;
		SessionManager.annaYleisDAO<Ostomaksutapahtuma>().paivita(loput);
		List<Ostomaksutapahtuma> kaikki = SessionManager.annaOstomaksutapahtumaDAO().haeOstolaskuilla(new List<Ostolasku> { lasku, toinen });
		Assert.Equal(3, kaikki.Count);
		Assert.False(lasku.maksettuKokonaan(kaikki));
		Assert.True(toinen.maksettuKokonaan(kaikki));

		Ostolasku luettu = SessionManager.annaYleisDAO<Ostolasku>().annaIdlla(lasku.Id);
		Assert.Equal(124m, luettu.Summa);
		Assert.Equal(24m, luettu.Alv_osuus);
		Assert.Equal(lasku.Saaja, luettu.Saaja);
		Assert.Equal(lasku.Erapaiva.Date, luettu.Erapaiva.Date);
	}

	[Fact]
	public void OstohakulomakeHakeeNayttaaMaksettavanMerkitseeMaksetuksiJaPoistaa()
	{
		string sana = Sana();
		Ostolasku osin = UusiOstolasku(sana, 100m, 0m, DateTime.Now.AddDays(3));
		Ostolasku maksamaton = UusiOstolasku(sana, 50m, 0m, DateTime.Now.AddDays(30));
		Ostolasku maksettu = UusiOstolasku(sana, 20m, 0m, DateTime.Now.AddDays(3));
		Maksa(osin, 40m);
		Maksa(maksettu, 20m);
		Ohjelma.Aja(() =>
		{
			Ostohakulomake lomake = new Ostohakulomake();
			DataGridView grid = Kentta<DataGridView>(lomake, "dataGridView1");
			Label maksettavaa = Kentta<Label>(lomake, "labelMaksettavaaArvo");
			Kentta<TextBox>(lomake, "textHaku").Text = sana;
			Kasittele(lomake, "ButtonHakuClick");
			// Unpaid ones by default: 60.00 + 50.00 to pay.
			Assert.Equal(new[] { osin.Id, maksamaton.Id }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((Ostolasku)r.Cells["ColumnOlio"].Value).Id).OrderByDescending(i => i));
			Assert.Equal(110m.ToString("f2") + " €", maksettavaa.Text);

			// Within 14 days of today by due date: the one due in 30 days drops out.
			Kentta<CheckBox>(lomake, "checkAikavali").Checked = true;
			Kasittele(lomake, "ButtonHakuClick");
			Assert.Equal(osin.Id, ((Ostolasku)grid.Rows.Cast<DataGridViewRow>().Single().Cells["ColumnOlio"].Value).Id);
			Kentta<CheckBox>(lomake, "checkAikavali").Checked = false;

			Kasittele(lomake, "ButtonHakuClick");
			Kasittele(lomake, "ButtonValitseKaikkiClick");
			Kasittele(lomake, "ButtonMaksetuksiClick");
			Assert.Equal(0, grid.Rows.Count);
			Assert.Equal(0m.ToString("f2") + " €", maksettavaa.Text);

			// Paid ones: all three, and one of them is deleted.
			Kentta<ComboBox>(lomake, "comboMaksettu").SelectedIndex = 1;
			Kasittele(lomake, "ButtonHakuClick");
			Assert.Equal(3, grid.Rows.Count);
			foreach (DataGridViewRow rivi in grid.Rows)
				rivi.Cells["ColumnValinta"].Value = ((Ostolasku)rivi.Cells["ColumnOlio"].Value).Id == maksamaton.Id;
			Kasittele(lomake, "ButtonPoistaClick");
			Assert.Equal(2, grid.Rows.Count);
			lomake.Close();
		});
		Assert.Equal(50m, maksamaton.maksettuSumma(Maksut(maksamaton)));
		Assert.Equal(new[] { 40m, 60m }, Maksut(osin).Select(m => m.Summa).OrderBy(m => m));
		Assert.Equal(1, SessionManager.annaYleisDAO<Ostolasku>().annaIdlla(maksamaton.Id).Poistettu);
	}

	[Fact]
	public void TilikarttaTallentuuHakuLoytaaJaPoistettuJaaPois()
	{
		IGeneerinenDAO<KirjanpitoTili> dao = SessionManager.annaYleisDAO<KirjanpitoTili>();
		// A name without digits, so that the number search cannot match it.
		string nimi = new string(Guid.NewGuid().ToString("N").Select(c => (char)('a' + c % 26)).ToArray());
		int numero = arpa.Next(10000, 99999);
		// New rows of TilitGrid have id 0; TilitLomake saves the whole list.
		KirjanpitoTili a = new KirjanpitoTili { Numero = numero + 1, Nimi = nimi + " A" };
		KirjanpitoTili b = new KirjanpitoTili { Numero = numero, Nimi = nimi + " B", Oletus_kaytto = 9 };
		dao.tallenna(new ObservableCollection<KirjanpitoTili> { a, b });
		Assert.True(a.Id < 0 && b.Id < 0 && a.Id != b.Id);

		// HaeTileja: a number finds by number or name, other text by name.
		Assert.Equal(new[] { nimi + " B" }, dao.haeEhdoilla("olio.Poistettu != 1 AND (olio.Numero = :numero OR olio.Nimi LIKE :nimi)", new object[,] { { "numero", numero }, { "nimi", "%" + numero + "%" } }).Select(t => t.Nimi));
		List<KirjanpitoTili> nimella = dao.haeEhdoilla("olio.Poistettu != 1 AND olio.Nimi LIKE :nimi", new object[,] { { "nimi", "%" + nimi + "%" } });
		Assert.Equal(2, nimella.Count);

		// A row removed from the grid is marked deleted.
		a.Poistettu = 1;
		dao.paivita(a);
		Assert.Equal(new[] { b.Id }, dao.haeEhdoilla("olio.Poistettu != 1 AND olio.Nimi LIKE :nimi", new object[,] { { "nimi", "%" + nimi + "%" } }).Select(t => t.Id));

		KirjanpitoTilit.NollaaTilit();
		List<KirjanpitoTili> tilit = KirjanpitoTilit.AnnaTilit();
		Assert.Equal(0, tilit[0].Id);
		Assert.Equal(tilit.Skip(1).Select(t => t.Numero).OrderBy(n => n), tilit.Skip(1).Select(t => t.Numero));
		Assert.DoesNotContain(tilit, t => t.Id == a.Id);
		Assert.Equal(b.Id, KirjanpitoTilit.annaOletusKaytolla(9).Id);
	}

	private static KirjanpitoTili Tili(int oletusKaytto)
	{
		KirjanpitoTili tili = KirjanpitoTilit.annaOletusKaytolla(oletusKaytto);
		if (tili == null)
		{
			tili = new KirjanpitoTili { Numero = arpa.Next(1000, 9999), Nimi = "tili " + oletusKaytto, Oletus_kaytto = oletusKaytto };
			SessionManager.annaYleisDAO<KirjanpitoTili>().tallenna(tili);
			KirjanpitoTilit.NollaaTilit();
		}
		return tili;
	}

	private static KirjanpitoTapahtumaRivi Rivi(int oletusKaytto, decimal debet, decimal kredit, int automaattinen = 0)
	{
		KirjanpitoTili tili = Tili(oletusKaytto);
		return new KirjanpitoTapahtumaRivi { Tili_id = tili.Id, tili = tili, Debet = debet, Kredit = kredit, Automaattinen = automaattinen };
	}

	/// <summary>
	/// An entry with its rows, stored as Ostolaskulomake.tallennaKirjanpito and
	/// tallennaMaksuKirjanpito store them: the entry first, then its rows with its id.
	/// </summary>
	private static KirjanpitoTapahtuma Kirjaa(DateTime paiva, int tyyppi, int tapahtumaId, params KirjanpitoTapahtumaRivi[] rivit)
	{
		KirjanpitoTapahtuma kp = new KirjanpitoTapahtuma { Paivamaara = paiva.Date, Tapahtuma_id = tapahtumaId, Tapahtuma_tyyppi = tyyppi };
		SessionManager.annaYleisDAO<KirjanpitoTapahtuma>().tallenna(kp);
		foreach (KirjanpitoTapahtumaRivi rivi in rivit)
		{
			rivi.Kp_tapahtuma_id = kp.Id;
			SessionManager.annaYleisDAO<KirjanpitoTapahtumaRivi>().tallenna(rivi);
		}
		return kp;
	}

	private static List<KirjanpitoTapahtumaRivi> Rivit(KirjanpitoTapahtuma kp)
	{
		return SessionManager.annaYleisDAO<KirjanpitoTapahtumaRivi>().haeEhdoilla("olio.Poistettu != 1 AND olio.Kp_tapahtuma_id = :tapa", new object[,] { { "tapa", kp.Id } });
	}

	/// <summary>
	/// KirjanpitoTapahtumatLomake.suoritaHaku: the entries from alku to the end of loppu.
	/// </summary>
	private static List<KirjanpitoTapahtuma> Tapahtumat(DateTime alku, DateTime loppu)
	{
		return SessionManager.annaYleisDAO<KirjanpitoTapahtuma>().haeEhdoilla("olio.Poistettu != 1 AND olio.Paivamaara >= :alku AND olio.Paivamaara < :loppu", new object[,] { { "alku", alku.Date }, { "loppu", loppu.Date.AddDays(1) } });
	}

	[Fact]
	public void OstolaskunJaMaksunKirjanpitoTasmaaJaLoytyyLaskulle()
	{
		Ostolasku lasku = UusiOstolasku(Sana(), 124m, 24m, DateTime.Now.AddDays(14));
		// The form's rows for sum 124 and VAT 24: purchases payable (4) in credit, purchases (3)
		// and VAT (8) in debit.
		KirjanpitoTapahtuma kp = Kirjaa(lasku.Paivamaara, 1, lasku.Id, Rivi(4, 0, 124m, 1), Rivi(3, 100m, 0, 2), Rivi(8, 24m, 0, 3));
		Ostomaksutapahtuma maksu = Maksa(lasku, 124m);
		KirjanpitoTapahtuma maksunKp = Kirjaa(maksu.Paivamaara, 2, maksu.Id, Rivi(5, 0, 124m), Rivi(4, 124m, 0));

		// Opened again, the form finds the invoice's entry and rows by type 1 and the invoice id.
		KirjanpitoTapahtuma loydetty = Assert.Single(SessionManager.annaYleisDAO<KirjanpitoTapahtuma>().haeEhdoilla("olio.Poistettu != 1 AND olio.Tapahtuma_tyyppi = 1 AND olio.Tapahtuma_id = :tapa", new object[,] { { "tapa", lasku.Id } }));
		Assert.Equal(kp.Id, loydetty.Id);
		List<KirjanpitoTapahtumaRivi> rivit = Rivit(loydetty);
		Assert.Equal(new[] { 1, 2, 3 }, rivit.Select(r => r.Automaattinen).OrderBy(a => a));
		Assert.Equal(Tili(8).Id, rivit.Single(r => r.Automaattinen == 3).Tili.Id);
		Assert.Equal(124m, loydetty.debetYhteensa(rivit));
		Assert.Equal(124m, loydetty.kreditYhteensa(rivit));
		// The totals count only the entry's own rows.
		rivit.AddRange(Rivit(maksunKp));
		Assert.Equal(124m, loydetty.debetYhteensa(rivit));
		Assert.Equal(124m, maksunKp.kreditYhteensa(rivit));
	}

	[Fact]
	public void KirjanpitoTapahtumatHaetaanMuokataanLinkitetaanJaPoistetaan()
	{
		Ostolasku lasku = UusiOstolasku(Sana(), 50m, 0m, DateTime.Now.AddDays(14));
		Ostomaksutapahtuma maksu = Maksa(lasku, 50m);
		KirjanpitoTapahtuma kp = Kirjaa(DateTime.Now, 2, maksu.Id, Rivi(5, 0, 50m), Rivi(4, 50m, 0));
		KirjanpitoTapahtuma eilen = Kirjaa(DateTime.Now.AddDays(-1), 0, 0, Rivi(5, 0, 1m), Rivi(4, 1m, 0));

		// Today only, and the last 14 days up to today (the form's default).
		List<KirjanpitoTapahtuma> tanaan = Tapahtumat(DateTime.Now, DateTime.Now);
		Assert.Contains(tanaan, t => t.Id == kp.Id);
		Assert.DoesNotContain(tanaan, t => t.Id == eilen.Id);
		Assert.Contains(Tapahtumat(DateTime.Now.AddDays(-14), DateTime.Now), t => t.Id == eilen.Id);

		// The link of a payment's entry leads to its purchase invoice.
		Ostomaksutapahtuma omt = SessionManager.annaYleisDAO<Ostomaksutapahtuma>().annaIdlla(kp.Tapahtuma_id);
		Assert.Equal(lasku.Id, SessionManager.annaYleisDAO<Ostolasku>().annaIdlla(omt.Ostolasku_id).Id);

		// Saving the edit: a row added in the grid (Kp_tapahtuma_id 0) is inserted, a removed one
		// is marked deleted.
		List<KirjanpitoTapahtumaRivi> rivit = Rivit(kp);
		kp.Selite = "muokattu";
		kp.Paivamaara = DateTime.Now.AddDays(-2).Date;
		SessionManager.annaYleisDAO<KirjanpitoTapahtuma>().paivita(kp);
		KirjanpitoTapahtumaRivi uusi = Rivi(3, 0, 0);
		uusi.Kp_tapahtuma_id = kp.Id;
		SessionManager.annaYleisDAO<KirjanpitoTapahtumaRivi>().tallenna(uusi);
		rivit[0].Poistettu = 1;
		SessionManager.annaYleisDAO<KirjanpitoTapahtumaRivi>().paivita(rivit[0]);
		KirjanpitoTapahtuma luettu = Assert.Single(Tapahtumat(DateTime.Now.AddDays(-2), DateTime.Now.AddDays(-2)), t => t.Id == kp.Id);
		Assert.Equal("muokattu", luettu.Selite);
		Assert.Equal(new[] { rivit[1].Id, uusi.Id }.OrderBy(i => i), Rivit(kp).Select(r => r.Id).OrderBy(i => i));

		kp.Poistettu = 1;
		SessionManager.annaYleisDAO<KirjanpitoTapahtuma>().paivita(kp);
		Assert.DoesNotContain(Tapahtumat(DateTime.Now.AddDays(-14), DateTime.Now), t => t.Id == kp.Id);
	}

	[Fact]
	public void KirjanpitoTapahtumanLahdeVaihtuuSynkronoinnissaVainSenTyypille()
	{
		// Tapahtuma_id points into another table for each type, so only an id of that table is
		// rewritten when it gets its server id.
		KirjanpitoTapahtuma osto = new KirjanpitoTapahtuma { Tapahtuma_tyyppi = 1, Tapahtuma_id = -5 };
		KirjanpitoTapahtuma maksu = new KirjanpitoTapahtuma { Tapahtuma_tyyppi = 2, Tapahtuma_id = -5 };
		foreach (KirjanpitoTapahtuma kp in new[] { osto, maksu })
			kp.paivitaRiippuvuus(typeof(Ostolasku), -5, 42);
		Assert.Equal(42, osto.Tapahtuma_id);
		Assert.Equal(-5, maksu.Tapahtuma_id);
		Assert.False(maksu.onkoSynkronoitavissa());
	}

	/// <summary>
	/// Online (behind the licence) the search uses OstolaskuDAO and OstomaksutapahtumaDAO on the
	/// server, reached through the program's settings as in ServerDatabaseTests.
	/// </summary>
	[Fact]
	public void OstolaskutHaetaanPalvelimeltaSanallaJaAikavalilla()
	{
		AppSettings.DbServer = Environment.GetEnvironmentVariable("TESTI_DB_SERVER") ?? "localhost";
		AppSettings.DbName = Environment.GetEnvironmentVariable("TESTI_DB_NAME") ?? "asiakashallinta_testi";
		AppSettings.DbUser = Environment.GetEnvironmentVariable("TESTI_DB_USER") ?? "testi";
		AppSettings.DbPassword = Environment.GetEnvironmentVariable("TESTI_DB_PASSWORD") ?? "testi";
		new GeneerinenDAO<Asiakas>().testaaYhteys();
		string sana = Sana();
		OstolaskuDAO dao = new OstolaskuDAO();
		Ostolasku lasku = new Ostolasku { Saaja = sana + " Oy", Summa = 12.5m, Paivamaara = DateTime.Now, Erapaiva = DateTime.Now.AddDays(3) };
		dao.tallenna(lasku);
		List<Ostolasku> loydetyt = dao.haeHakusanalla(sana);
		Assert.Equal(lasku.Id, Assert.Single(loydetyt).Id);
		Assert.Single(dao.annaValilta(sana, DateTime.Now.Date, DateTime.Now.Date.AddDays(3).AddMinutes(1439), true));
		Assert.Empty(dao.annaValilta(sana, DateTime.Now.Date.AddDays(4), DateTime.Now.Date.AddDays(5), true));
		OstomaksutapahtumaDAO maksuDao = new OstomaksutapahtumaDAO();
		maksuDao.tallenna(new Ostomaksutapahtuma { Ostolasku_id = lasku.Id, Summa = 12.5m });
		Assert.True(loydetyt[0].maksettuKokonaan(maksuDao.haeOstolaskuilla(loydetyt)));
	}
}
