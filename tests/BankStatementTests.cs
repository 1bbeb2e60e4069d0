using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using asiakashallinta;
using Xunit;
using static Ohjelma;

/// <summary>
/// Bank statements (licensed by Module3Enabled/Module3Unrestricted; the forms are called
/// directly): reading a statement over the bank connection (AccountStatementForm and the helper's
/// stand-in Pankkiyhteys.exe beside the tests, after BankConnectionForm has set the connection),
/// importing one from a CSV file (StatementFileForm), matching its rows to invoices and saving the
/// payments (StatementForm2), and the rules they rest on.
/// </summary>
public class BankStatementTests
{
	// AccountStatementForm keeps its listener on the first port it is given.
	private static readonly int portti = VapaaPortti();

	public BankStatementTests()
	{
		Ohjelma.Alusta();
	}

	private static int VapaaPortti()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int p = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return p;
	}

	/// <summary>
	/// A click on the button: its Click handlers run.
	/// </summary>
	private static void Klikkaa(object lomake, string nappi)
	{
		typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Kentta<Control>(lomake, nappi), new object[] { EventArgs.Empty });
	}

	/// <summary>
	/// An open invoice of 124.00 (one row) with its reference number, stored as InvoiceForm does.
	/// </summary>
	private static Lasku UusiLasku()
	{
		Lasku lasku = new Lasku { Saaja = "Yritys Oy", Paivamaara = DateTime.Now, Erapaiva = DateTime.Now.AddDays(14), Viitenumero = "0" };
		ILaskuDAO dao = SessionManager.annaLaskuDAO();
		dao.tallenna(lasku);
		lasku.lisaaViitenumero();
		dao.paivita(lasku);
		SessionManager.annaLaskutapahtumaDAO().tallenna(new Laskutapahtuma { Tyyppi = 2, Lasku_id = lasku.Lasku_id, Hinta = 124, Alv = 24, MaaraYht = 1, Selite = "tuote", Paivamaara = DateTime.Now });
		return lasku;
	}

	/// <summary>
	/// A TITO transaction record (188 characters): booked 1.3.2025, value date 2.3., paid 28.2.
	/// </summary>
	private static string T10(string arkisto, string maksaja, string viite, long senttia)
	{
		return "T10188000001" + arkisto.PadRight(18) + "250301250302250228" + "1710" + "VIITESIIRTO".PadRight(35)
			+ (senttia < 0 ? "-" : "+") + Math.Abs(senttia).ToString("D18") + " A" + maksaja.PadRight(35) + "J"
			+ "12345600000785" + " " + viite.PadLeft(20, '0') + new string(' ', 9);
	}

	private static DataGridView Tapahtumat(StatementForm2 lomake)
	{
		return Kentta<DataGridView>(lomake, "dataGridView1");
	}

	private static StatementForm2 AvattuTapahtumalomake()
	{
		return Application.OpenForms.OfType<StatementForm2>().SingleOrDefault();
	}

	/// <summary>
	/// Gives the stand-in a statement file, lists the bank's files in AccountStatementForm, picks
	/// this one and reads it. Gives the window that opened (null if none) to check, then closes
	/// every window.
	/// </summary>
	private static void LuePankista(string[] rivit, Action<StatementForm2> tarkasta)
	{
		string kansio = AppDomain.CurrentDomain.BaseDirectory;
		string tiedosto = Path.Combine(kansio, "tiliotteet", "FI2112345600000785_" + Guid.NewGuid().ToString("N") + ".txt");
		Directory.CreateDirectory(Path.GetDirectoryName(tiedosto));
		File.WriteAllLines(tiedosto, rivit);
		string tyokansio = Environment.CurrentDirectory;
		// The form starts the helper from the current folder, as from the program's folder.
		Environment.CurrentDirectory = kansio;
		AppSettings.BankPort = portti;
		try
		{
			Ohjelma.Aja(() =>
			{
				AccountStatementForm lomake = new AccountStatementForm();
				try
				{
					Klikkaa(lomake, "button_lue_tilit");
					ComboBox tilit = Kentta<ComboBox>(lomake, "combo_tilit");
					tilit.SelectedItem = tilit.Items.Cast<AccountEntry>().Single(t => t.ᢉᙃ == Path.GetFileName(tiedosto));
					Klikkaa(lomake, "button_lue_tiliote");
					tarkasta(AvattuTapahtumalomake());
				}
				finally
				{
					foreach (Form f in Application.OpenForms.OfType<StatementForm2>().ToList())
						f.Close();
					lomake.Close();
				}
			});
		}
		finally
		{
			Environment.CurrentDirectory = tyokansio;
			File.Delete(tiedosto);
		}
	}

	[Fact]
	public void TilioteLuetaanPankkiyhteydellaKunYhteysOnAsetettu()
	{
		Ohjelma.Aja(() =>
		{
			// A new user has no certificate serials: the menu opens the connection settings.
			AppSettings.BankClientCertSerial = "";
			BankConnectionForm asetukset = new BankConnectionForm();
			Kentta<TextBox>(asetukset, "text_asiakasnumero").Text = "11111111";
			Kentta<TextBox>(asetukset, "text_aineistoryhma").Text = "TITO";
			Kentta<TextBox>(asetukset, "text_client_cert").Text = "0A1B2C";
			Kentta<TextBox>(asetukset, "text_server_cert").Text = "3D4E5F";
			Klikkaa(asetukset, "button_tallenna");
			Assert.True(asetukset.IsDisposed);
		});
		Assert.Equal("0A1B2C", AppSettings.BankClientCertSerial);
		Assert.Equal("3D4E5F", AppSettings.BankServerCertSerial);
		Assert.Equal("11111111", AppSettings.BankCustomerNumber);

		Lasku lasku = UusiLasku();
		LuePankista(new[] { "T00322100", T10("PANKKI0001", "MAIJA MAKSAJA", lasku.Viitenumero, 12400), T10("PANKKI0002", "OTTO", "", -5000), "T40" }, lomake =>
		{
			// Only incoming money is listed.
			DataGridViewRow rivi = Tapahtumat(lomake).Rows.Cast<DataGridViewRow>().Single();
			Assert.Equal(124.0, (double)rivi.Cells["ColumnMaksuSumma"].Value);
			Assert.Equal("MAIJA MAKSAJA", rivi.Cells["ColumnMaksuMaksaja"].Value);
			Assert.Equal(lasku.Lasku_id, ((Lasku)rivi.Cells["ColumnMaksuLasku"].Value).Lasku_id);
		});
	}

	[Fact]
	public void PankinTilioteJossaVirheellinenRiviEiAvaudu()
	{
		AppSettings.BankCustomerNumber = "11111111";
		AppSettings.BankFileGroup = "TITO";
		AppSettings.BankClientCertSerial = "0A1B2C";
		AppSettings.BankServerCertSerial = "3D4E5F";
		// The error box is answered; the good row alone is not offered either.
		LuePankista(new[] { T10("PANKKI0003", "MAIJA MAKSAJA", "10058", 12400), "T10188 katkennut rivi" }, lomake => Assert.Null(lomake));
	}

	[Fact]
	public void TilioteTuodaanTiedostosta()
	{
		string tiedosto = Path.GetTempFileName();
		File.WriteAllLines(tiedosto, new[] { "nimi;paiva;viite;summa", "Maija Maksaja; 5.3.2025;100 00058;1 240", "Palautus;6.3.2025;;-10" });
		try
		{
			Ohjelma.Aja(() =>
			{
				StatementFileForm lomake = new StatementFileForm();
				Kentta<TextBox>(lomake, "textBoxTiedosto").Text = tiedosto;
				Klikkaa(lomake, "buttonLue");
				StatementForm2 tapahtumat = AvattuTapahtumalomake();
				try
				{
					Assert.True(lomake.IsDisposed);
					Pankkitapahtuma tapa = (Pankkitapahtuma)Tapahtumat(tapahtumat).Rows.Cast<DataGridViewRow>().Single().Cells["ColumnMaksuTapahtuma"].Value;
					Assert.Equal("Maija Maksaja", tapa.Saaja_maksaja_nimi);
					Assert.Equal(new DateTime(2025, 3, 5), tapa.Maksupaiva);
					Assert.Equal("10000058", tapa.Viite);
					Assert.Equal(1240.0, tapa.Tapahtuman_rahamaara);
				}
				finally
				{
					tapahtumat?.Close();
				}
			});
		}
		finally
		{
			File.Delete(tiedosto);
		}
	}

	[Fact]
	public void TiedostonVirheellinenPaivaHylkaaTiedoston()
	{
		string tiedosto = Path.GetTempFileName();
		File.WriteAllLines(tiedosto, new[] { "nimi;paiva;viite;summa", "Maija Maksaja;5.3.2025;10058;124", "Matti Maksaja;32.3.2025;10058;124" });
		try
		{
			Ohjelma.Aja(() =>
			{
				StatementFileForm lomake = new StatementFileForm();
				Kentta<TextBox>(lomake, "textBoxTiedosto").Text = tiedosto;
				Klikkaa(lomake, "buttonLue");
				// After the error box nothing is imported, not even the good row, and the form
				// stays open for another file.
				Assert.Null(AvattuTapahtumalomake());
				Assert.False(lomake.IsDisposed);
				lomake.Close();
			});
		}
		finally
		{
			File.Delete(tiedosto);
		}
	}

	[Fact]
	public void TilioterivinKentatLuetaanPaikoiltaan()
	{
		Pankkitapahtuma tapa = new Pankkitapahtuma(T10("PANKKI0004", "MAIJA MAKSAJA", "10058", 12345));
		Assert.Equal("PANKKI0004", tapa.Arkistointitunnus);
		Assert.Equal(new DateTime(2025, 3, 1), tapa.Kirjauspaiva);
		Assert.Equal(new DateTime(2025, 3, 2), tapa.Arvopaiva);
		Assert.Equal(new DateTime(2025, 2, 28), tapa.Maksupaiva);
		Assert.Equal("VIITESIIRTO", tapa.Kirjausselite_teksti);
		Assert.Equal(123.45, tapa.Tapahtuman_rahamaara);
		Assert.Equal("MAIJA MAKSAJA", tapa.Saaja_maksaja_nimi);
		Assert.Equal("12345600000785", tapa.Saajan_tili_numero);
		Assert.Equal("00000000000000010058", tapa.Viite);
		Assert.Equal(-50.0, new Pankkitapahtuma(T10("PANKKI0005", "OTTO", "", -5000)).Tapahtuman_rahamaara);
	}

	[Fact]
	public void TunnetullaViitteellaMaksuKirjataanLaskulleJaTuntematonJaaKayttajalle()
	{
		Lasku lasku = UusiLasku();
		string arkisto = "ARK" + Guid.NewGuid().ToString("N").Substring(0, 12);
		List<Pankkitapahtuma> rivit = new List<Pankkitapahtuma> {
			new Pankkitapahtuma(T10(arkisto, "MAIJA MAKSAJA", lasku.Viitenumero, 12400)),
			new Pankkitapahtuma(T10(arkisto + "X", "TUNTEMATON", "99999999999999999", 5000)) };
		Ohjelma.Aja(() =>
		{
			StatementForm2 lomake = new StatementForm2(rivit);
			DataGridView grid = Tapahtumat(lomake);
			Assert.True((bool)grid.Rows[0].Cells["ColumnMaksuYhdista"].Value);
			Assert.Equal(lasku.annaNaytettavaLaskuId(), grid.Rows[0].Cells["ColumnMaksuLaskuNro"].Value);
			// No invoice has the other reference: it waits for the user to link it by hand.
			Assert.False((bool)grid.Rows[1].Cells["ColumnMaksuYhdista"].Value);
			Assert.Null(grid.Rows[1].Cells["ColumnMaksuLasku"].Value);
			Klikkaa(lomake, "button_tallenna");
			Assert.True(lomake.IsDisposed);
		});
		List<Maksusuoritus> maksut = SessionManager.annaMaksusuoritusDAO().annaKaikki().Where(m => (m.Arkistointitunnus ?? "").StartsWith(arkisto)).ToList();
		Maksusuoritus maksu = Assert.Single(maksut);
		Assert.Equal(lasku.Lasku_id, maksu.Lasku_id);
		Assert.Equal(124.0, maksu.Summa);
		Assert.Equal(new DateTime(2025, 2, 28), maksu.Maksu_paiva);

		// The same statement again: the row still finds its invoice, but it is not checked twice.
		Ohjelma.Aja(() =>
		{
			StatementForm2 lomake = new StatementForm2(rivit.Take(1).ToList());
			Assert.False((bool)Tapahtumat(lomake).Rows[0].Cells["ColumnMaksuYhdista"].Value);
			Assert.Equal(lasku.annaNaytettavaLaskuId(), Tapahtumat(lomake).Rows[0].Cells["ColumnMaksuLaskuNro"].Value);
			lomake.Close();
		});

		// Two invoices due by the payment day are suggested for the unknown row; the user sorts the
		// suggestions so that the second one stands first and links the row to it.
		foreach (Lasku l in new[] { UusiLasku(), UusiLasku() })
		{
			l.Erapaiva = new DateTime(2025, 2, 27);
			SessionManager.annaLaskuDAO().paivita(l);
		}
		Ohjelma.Aja(() =>
		{
			StatementForm2 lomake = new StatementForm2(rivit.Skip(1).ToList());
			lomake.Show();
			DataGridView ehdotukset = Kentta<DataGridView>(lomake, "dataGridView2");
			Tapahtumat(lomake).Rows[0].Selected = true;
			DataTable taulu = (DataTable)ehdotukset.DataSource;
			Assert.Equal(2, taulu.Rows.Count);
			int ensimmainen = Convert.ToInt32(taulu.Rows[0]["ColumnLaskuNro"]), toinen = Convert.ToInt32(taulu.Rows[1]["ColumnLaskuNro"]);
			ehdotukset.Sort(ehdotukset.Columns["ColumnLaskuNro"], toinen > ensimmainen ? ListSortDirection.Descending : ListSortDirection.Ascending);
			ehdotukset.Rows[0].Selected = true;
			Klikkaa(lomake, "button_yhdista");
			Assert.Equal(toinen, Tapahtumat(lomake).Rows[0].Cells["ColumnMaksuLaskuNro"].Value);
			lomake.Close();
		});
	}
}
