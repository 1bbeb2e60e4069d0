/*
 * Static helpers for a WinForms application: they turn entity lists into DataTables and back,
 * parse clock times, addresses and numbers, wrap or trim text for printing, sort entity lists,
 * build the memo grid table, and do file, mail and network tasks. The methods share no state
 * except the logger, which only the XPS-to-PDF conversion writes to. Configuration, table schemas,
 * the main form and message boxes come from AppSettings and SessionManager. Each public Sort
 * method hands List.Sort one of the private comparison methods at the end of the class.
 * BuildMemoTable sorts the lists it is given before it builds the table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using asiakashallinta;
using System.Windows.Forms;
using System.Data;
using Utils.MessageBoxExLib;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using log4net;

/// <summary>
/// "Some conversions"
/// </summary>
public static class AppHelpers
{

    #region Import extern functions for control appearance

    /// <summary>
    /// Win32 call that reads a window attribute; with GWL_STYLE it returns the window's style bits,
    /// which the scroll bar checks test.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetWindowLong")]
    public static extern int GetWindowLong(IntPtr hWnd, int nIndex);
    /// <summary>
    /// Win32 style bits that are set while the window shows a vertical or horizontal scroll bar.
    /// </summary>
    private const int WS_VSCROLL = 0x00200000;
    private const int WS_HSCROLL = 0x00100000;
    private const int GWL_STYLE = -16;

    #endregion


    /// <summary>
    /// Logger named after the declaring type, AppHelpers. Only ConvertXpsToPdf writes to it.
    /// </summary>
    private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    public static bool HasVerticalScrollBar(Control ctrl)
    {
        // Reading Handle would create the native window, so a control without a handle reports no
        // scroll bar instead.
        if (!ctrl.IsHandleCreated)
            return false;
        return (GetWindowLong(ctrl.Handle, GWL_STYLE) & WS_VSCROLL) != 0;
    }

    public static bool HasHorizontalScrollBar(Control ctrl)
    {
        // Same test as the vertical check, but against the horizontal scroll bar bit.
        if (!ctrl.IsHandleCreated)
            return false;
        return (GetWindowLong(ctrl.Handle, GWL_STYLE) & WS_HSCROLL) != 0;
    }

    /// <summary>
    /// Gives a string-typed null, for callers that need a typed null value rather than a bare
    /// literal.
    /// </summary>
    public static string NullString()
    {
        return null;
    }

    #region DataTable

    /// <summary>
    /// Muuttaa asiakkaat sisältävän listan datataulukoksi.
    /// </summary>
    /// <param name="lista">Asiakaslistat.</param>
    /// <returns>Muutettu Datatable-objekti.</returns>
    public static DataTable ToDataTable(List<Asiakas> lista)
    {
        // A null or empty list gives null, not an empty table, so callers must check for null
        // before binding.
        if (lista == null) return null;
        if (lista.Count == 0) return null;
        // The column schema for each entity type comes from SessionManager, so every row built
        // below matches it.
        DataTable table = SessionManager.annaTaulu(typeof(Asiakas));
        foreach (Asiakas a in lista)
        {
            // Each entity fills a new row from the table's schema; the row is only added to the
            // table afterwards.
            DataRow rivi = a.annaDataRow(table);
            table.Rows.Add(rivi);
        }
        return table;
    }
    public static DataTable ToDataTable(List<Kaynti> lista)
    {
        if (lista == null) return null;
        if (lista.Count == 0) return null;
        DataTable table = SessionManager.annaTaulu(typeof(Kaynti));
        foreach (Kaynti a in lista)
        {
            DataRow rivi = a.annaDataRow(table);
            table.Rows.Add(rivi);
        }
        return table;
    }
    public static DataTable ToDataTable(List<Tyontekija> lista)
    {
        if (lista == null) return null;
        if (lista.Count == 0) return null;
        DataTable table = SessionManager.annaTaulu(typeof(Tyontekija));
        foreach (Tyontekija a in lista)
        {
            DataRow rivi = a.annaDataRow(table);
            table.Rows.Add(rivi);
        }
        return table;
    }
    public static DataTable ToDataTable(List<Palvelu> lista)
    {
        if (lista == null) return null;
        if (lista.Count == 0) return null;
        DataTable table = SessionManager.annaTaulu(typeof(Palvelu));
        foreach (Palvelu a in lista)
        {
            DataRow rivi = a.annaDataRow(table);
            table.Rows.Add(rivi);
        }
        return table;
    }

    public static DataTable ToDataTable(List<Varaus> lista)
    {
        if (lista == null) return null;
        if (lista.Count == 0) return null;
        DataTable table = SessionManager.annaTaulu(typeof(Varaus));
        foreach (Varaus a in lista)
        {
            DataRow rivi = a.annaDataRow(table);
            table.Rows.Add(rivi);
        }
        return table;
    }

    public static DataTable ToDataTable(List<Poissaolo> lista)
    {
        if (lista == null) return null;
        if (lista.Count == 0) return null;
        DataTable table = SessionManager.annaTaulu(typeof(Poissaolo));
        foreach (Poissaolo a in lista)
        {
            DataRow rivi = a.annaDataRow(table);
            table.Rows.Add(rivi);
        }
        return table;
    }

    public static DataTable ToDataTable(List<Toimipiste> lista)
    {
        if (lista == null) return null;
        if (lista.Count == 0) return null;
        DataTable table = SessionManager.annaTaulu(typeof(Toimipiste));
        foreach (Toimipiste a in lista)
        {
            DataRow rivi = a.annaDataRow(table);
            table.Rows.Add(rivi);
        }
        return table;
    }
    /// <summary>
    /// Same conversion as the overloads above, with the null and empty checks folded into one test.
    /// </summary>
    public static DataTable ToDataTable(List<Aukiolo> lista)
    {
        if (lista == null || lista.Count == 0)
            return null;
        DataTable table = SessionManager.annaTaulu(typeof(Aukiolo));
        foreach(Aukiolo a in lista)
        {
            DataRow rivi = a.annaDataRow(table);
            table.Rows.Add(rivi);
        }
        return table;
    }

    #endregion

    #region Lista

    public static List<Kaynti> ToKayntiList(DataTable taulu)
    {
        List<Kaynti> lista = new List<Kaynti>();
        // Unlike the ToDataTable overloads, a null table gives an empty list and never null. Every
        // list converter below follows this rule.
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            Kaynti a = new Kaynti(rivi);
            lista.Add(a);
        }
        return lista;
    }
    public static List<Lasku> ToLaskuList(DataTable taulu)
    {
        List<Lasku> lista = new List<Lasku>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            Lasku a = new Lasku(rivi);
            lista.Add(a);
        }
        return lista;
    }
    public static List<YleisTarjous> dataTableYleisTarjouslistaksi(DataTable taulu)
    {
        List<YleisTarjous> lista = new List<YleisTarjous>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            YleisTarjous a = new YleisTarjous(rivi);
            lista.Add(a);
        }
        return lista;
    }
    public static List<YleisTarjousRivi> dataTableYleisTarjousRivilistaksi(DataTable taulu)
    {
        List<YleisTarjousRivi> lista = new List<YleisTarjousRivi>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            YleisTarjousRivi a = new YleisTarjousRivi(rivi);
            lista.Add(a);
        }
        return lista;
    }
    public static List<Tilaus> dataTableTilauslistaksi(DataTable taulu)
    {
        List<Tilaus> lista = new List<Tilaus>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            Tilaus a = new Tilaus(rivi);
            lista.Add(a);
        }
        return lista;
    }

    public static List<TilattuTuote> dataTableTilattuTuotelistaksi(DataTable taulu)
    {
        List<TilattuTuote> lista = new List<TilattuTuote>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            TilattuTuote a = new TilattuTuote(rivi);
            lista.Add(a);
        }
        return lista;
    }
    public static List<Laskutapahtuma> ToLaskutapahtumaList(DataTable taulu)
    {
        List<Laskutapahtuma> lista = new List<Laskutapahtuma>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            Laskutapahtuma a = new Laskutapahtuma(rivi);
            lista.Add(a);
        }
        return lista;
    }

    public static List<Ostolasku> dataTableOstolaskulistaksi(DataTable taulu)
    {
        List<Ostolasku> lista = new List<Ostolasku>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            Ostolasku a = new Ostolasku(rivi);
            lista.Add(a);
        }
        return lista;
    }
    public static List<Ostomaksutapahtuma> dataTableOstomaksutapahtumalistaksi(DataTable taulu)
    {
        List<Ostomaksutapahtuma> lista = new List<Ostomaksutapahtuma>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            Ostomaksutapahtuma a = new Ostomaksutapahtuma(rivi);
            lista.Add(a);
        }
        return lista;
    }

    public static List<Maksusuoritus> ToMaksusuoritusList(DataTable taulu)
    {
        List<Maksusuoritus> lista = new List<Maksusuoritus>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            Maksusuoritus a = new Maksusuoritus(rivi);
            lista.Add(a);
        }
        return lista;
    }

    public static List<Maksuhuomautus> dataTableMaksuhuomautuslistaksi(DataTable taulu)
    {
        List<Maksuhuomautus> lista = new List<Maksuhuomautus>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            Maksuhuomautus a = new Maksuhuomautus(rivi);
            lista.Add(a);
        }
        return lista;
    }
    public static List<SuorakorvausRivi> ToSuorakorvausRiviList(DataTable taulu)
    {
        List<SuorakorvausRivi> lista = new List<SuorakorvausRivi>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            SuorakorvausRivi a = new SuorakorvausRivi(rivi);
            lista.Add(a);
        }
        return lista;
    }

    public static List<VarausKommentti> dataTableVarausKommenttiListaksi(DataTable taulu)
    {
        List<VarausKommentti> lista = new List<VarausKommentti>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            VarausKommentti a = new VarausKommentti(rivi);
            lista.Add(a);
        }
        return lista;
    }

    public static List<Asiakas> ToAsiakasList(DataTable taulu)
    {
        List<Asiakas> lista = new List<Asiakas>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            Asiakas a = new Asiakas(rivi);
            lista.Add(a);
        }
        return lista;
    }
    public static List<Tyontekija> ToTyontekijaList(DataTable taulu)
    {
        List<Tyontekija> lista = new List<Tyontekija>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            Tyontekija a = new Tyontekija(rivi);
            lista.Add(a);
        }
        return lista;
    }
    public static List<Palvelu> ToPalveluList(DataTable taulu)
    {
        List<Palvelu> lista = new List<Palvelu>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            Palvelu a = new Palvelu(rivi);
            lista.Add(a);
        }
        return lista;
    }

    public static List<PalvelunToimenpide> ToPalvelunToimenpideList(DataTable taulu)
    {
        List<PalvelunToimenpide> lista = new List<PalvelunToimenpide>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            PalvelunToimenpide a = new PalvelunToimenpide(rivi);
            lista.Add(a);
        }
        return lista;
    }

    public static List<LahetteenToimenpide> dataTableLahetteenToimenpidelistaksi(DataTable taulu)
    {
        List<LahetteenToimenpide> lista = new List<LahetteenToimenpide>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            LahetteenToimenpide a = new LahetteenToimenpide(rivi);
            lista.Add(a);
        }
        return lista;
    }
    public static List<Lisapalvelu> ToLisapalveluList(DataTable taulu)
    {
        List<Lisapalvelu> lista = new List<Lisapalvelu>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            Lisapalvelu a = new Lisapalvelu(rivi);
            lista.Add(a);
        }
        return lista;
    }
    public static List<Varaus> ToVarausList(DataTable taulu)
    {
        return ToVarausList(taulu, null);
    }

    /// <summary>
    /// A null or empty alias uses the one-argument Varaus constructor; any other alias goes to the
    /// two-argument constructor.
    /// </summary>
    public static List<Varaus> ToVarausList(DataTable taulu, string alias)
    {
        List<Varaus> lista = new List<Varaus>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            Varaus a;
            // The alias check runs once per row, but its result is the same for every row of the
            // table.
            if (alias != null && alias != string.Empty) a = new Varaus(rivi, alias);
            else a = new Varaus(rivi);
            lista.Add(a);
        }
        return lista;
    }
    public static List<Toimipiste> ToToimipisteList(DataTable taulu)
    {
        List<Toimipiste> lista = new List<Toimipiste>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            Toimipiste a = new Toimipiste(rivi);
            lista.Add(a);
        }
        return lista;
    }
    public static List<Aukiolo> ToAukioloList(DataTable taulu)
    {
        List<Aukiolo> lista = new List<Aukiolo>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            Aukiolo a = new Aukiolo(rivi);
            lista.Add(a);
        }
        return lista;
    }

    public static List<Poissaolo> ToPoissaoloList(DataTable taulu)
    {
        List<Poissaolo> lista = new List<Poissaolo>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            Poissaolo a = new Poissaolo(rivi);
            lista.Add(a);
        }
        return lista;
    }

    public static List<AsiakkaanLisatiedotArvo> dataTableAsiakkaanLisatietolistaksi(DataTable taulu)
    {
        List<AsiakkaanLisatiedotArvo> lista = new List<AsiakkaanLisatiedotArvo>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            AsiakkaanLisatiedotArvo a = new AsiakkaanLisatiedotArvo(rivi);
            lista.Add(a);
        }
        return lista;
    }

    public static List<Tuote> dataTableTuotelistaksi(DataTable taulu)
    {
        List<Tuote> lista = new List<Tuote>();
        if (taulu == null) return lista;
        foreach (DataRow rivi in taulu.Rows)
        {
            Tuote a = new Tuote(rivi);
            lista.Add(a);
        }
        return lista;
    }
    public static List<string> dataTableStringlistaksi(DataTable taulu)
    {
        List<string> lista = new List<string>();
        // A table with no columns gives an empty list, because rivi[0] would otherwise throw.
        if (taulu == null || taulu.Columns.Count == 0)
            return lista;
        // Only the first column is read; Convert.ToString turns DBNull into an empty string.
        foreach (DataRow rivi in taulu.Rows)
            lista.Add(Convert.ToString(rivi[0]));
        return lista;
    }

    
    #endregion

    #region Sekalaiset

    /// <summary>
    /// Luo uuden datacolumn rakenteen valmiiksi ,jotta tällaisessa sarakkeessa voidaan säilyttää haluttua tietoa.
    /// </summary>
    /// <param name="sarakkeen_nimi">luodun sarakkeen nimi</param>
    /// <param name="tietotyyppi">tietotyyppi string muodossa</param>
    /// <param name="table">taulu, johon sarake liitetään, tai null</param>
    /// <param name="pituus">pituus mikä sarakkeeelle annetaan annetaan vaikka esim. 254 </param>
    /// <returns></returns>
    public static DataColumn CreateDataColumn(string sarakkeen_nimi, string tietotyyppi, DataTable table, int pituus)
    {
        DataColumn column = new DataColumn();
        // Type.GetType needs a full type name such as "System.String".
        column.DataType = System.Type.GetType(tietotyyppi);
        column.ColumnName = sarakkeen_nimi;
        // A length of zero or less leaves MaxLength at its default.
        if (pituus > 0) column.MaxLength = pituus;
        if (table != null)
            table.Columns.Add(column);
        return column;
    }

    /// <summary>
    /// muuntaa NH datatypen lokaaliksi datatypeksi.
    /// </summary>
    /// <param name="nh_tyyppi">NH:n datatyyppi</param>
    /// <returns>Lokaali datatyyppi</returns>
    private static Type MuutaNhTyyppiLokaaliTyypiksi(NHibernate.Type.IType nh_tyyppi)
    {
        // The first keyword that matches wins, so any name containing "int" maps to int even if it
        // also contains another keyword. Float, double and decimal all map to double. Any other
        // name throws.
        string nk = nh_tyyppi.Name.ToLower();
        if (nk.Contains("int")) return typeof(int);
        if (nk.Contains("string")) return typeof(string);
        if (nk.Contains("float") || nk.Contains("double") || nk.Contains("decimal")) return typeof(double);
        if (nk.Contains("datetime") || nk.Contains("timestamp")) return typeof(DateTime);
        throw new Exception("Tuntematon NHibernaten sarakkeen tyyppi " + nh_tyyppi + ".");
    }

    /// <summary>
    /// Luo uuden datacolumn rakenteen valmiiksi ,jotta tällaisessa sarakkeessa voidaan säilyttää haluttua tietoa.
    /// </summary>
    /// <param name="sarakkeen_nimi">luodun sarakkeen nimi</param>
    ///  <param name="tietotyyppi">suoraan NH:n tyyppistä ilmaisua toimii tässä vain string, double, datetime, int</param>
    /// <param name="table">taulu, johon sarake liitetään, tai null</param>
    /// <param name="pituus">pituus mikä sarakkeeelle annetaan annetaan vaikka esim. 254 </param>
    /// <returns></returns>
    public static DataColumn CreateDataColumn(string sarakkeen_nimi, NHibernate.Type.IType tietotyyppi, DataTable table, int pituus)
    {
        DataColumn column = new DataColumn();
        column.DataType = MuutaNhTyyppiLokaaliTyypiksi(tietotyyppi);
        column.ColumnName = sarakkeen_nimi;
        // Only string columns get the length limit; other types keep the default MaxLength.
        if (pituus > 0 && column.DataType == typeof(String)) column.MaxLength = pituus;
        if (table != null)
            table.Columns.Add(column);
        return column;
    }

    public static DateTime ParseTime(string muutettava)
    {
        // Expects "HH:mm" with two-digit fields: characters 0–1 are hours and 3–4 are minutes,
        // whatever character sits between them. "08:30" gives 8 and 30. A shorter string throws.
        int tunnit = Convert.ToInt32(muutettava.Substring(0, 2));
        int minuutit = Convert.ToInt32(muutettava.Substring(3, 2));
        // The date part is fixed, so two results compare by time of day alone.
        return new DateTime(1990, 1, 1, tunnit, minuutit, 0);
    }

    public static DateTime ParseTimeAllowingMidnight(string muutettava)
    {
        // "24:00" is not a valid hour for DateTime, so it becomes the last second of the same
        // fixed day.
        if (muutettava == "24:00")
            return new DateTime(1990, 1, 1, 23, 59, 59);
        return ParseTime(muutettava);
    }

    public static string annaOsoitteenLahiosoite(string osoite)
    {
        int putkea = 0;
        try
        {
            // Counts a run of consecutive digits. The first run that reaches five is taken as the
            // postal code, and the street part is the text before it.
            for (int i = 0; i < osoite.Length; i++)
            {
                if (Char.IsDigit(osoite[i]))
                    putkea++;
                else
                    putkea = 0;
                if (putkea == 5)
                {
                    // Example: in "Katu 1, 00100 Kaupunki" the run ends at index 12. Index 6 holds
                    // ',', so the result is "Katu 1". Without the comma, the cut falls just before
                    // the single separator. If the code starts too near the beginning, the index
                    // goes negative and the catch returns the whole address. A null address is
                    // returned unchanged.
                    if (osoite[i - 6] == ',')
                        return osoite.Substring(0, i - 6);
                    else
                        return osoite.Substring(0, i - 5);
                }
            }
        }
        catch (Exception)
        { }
        return osoite;
    }

    public static string annaOsoitteenPostinumero(string osoite)
    {
        int putkea = 0;
        try
        {
            for (int i = 0; i < osoite.Length; i++)
            {
                if (Char.IsDigit(osoite[i]))
                    putkea++;
                else
                    putkea = 0;
                if (putkea == 5)
                    return osoite.Substring(i - 4, 5);

            }
        }
        catch (Exception)
        { }
        return "";
    }

    public static string annaOsoitteenPostipaikka(string osoite)
    {
        int putkea = 0;
        try
        {
            for (int i = 0; i < osoite.Length; i++)
            {
                if (Char.IsDigit(osoite[i]))
                    putkea++;
                else
                    putkea = 0;
                if (putkea == 5)
                    return osoite.Substring(i + 2);

            }
        }
        catch (Exception)
        { }
        return "";
    }

    public static CustomerForm avaaAsiakaskortti(Asiakas asiakas)
    {
        if (asiakas != null)
        {
            CustomerForm asiakaskortti = new CustomerForm();
            // The customer card opens as an MDI child of the application's main form.
            asiakaskortti.MdiParent = (Form)SessionManager.GetMainForm();
            asiakaskortti.asetaAsiakasNakyviin(asiakas, true); // Asiakaskortti avataan vain luettavaksi

            // The form is returned without being shown, so the caller decides when to show it. A
            // null customer gives null.
            return asiakaskortti;
        }

        return null;
    }


    public static decimal ParseDecimalSafe(string input)
    {
        decimal hinta;
        try
        {
            // Parsing uses the current culture. A null string converts to 0 without reaching the
            // catch.
            hinta = Convert.ToDecimal(input);
        }
        catch
        {
            MessageBoxEx virheilmoitus = SessionManager.CreateMessageBox();
            virheilmoitus.Text = Language.Translate("Vakiotekstit", "stringDecimaliksi_vaara_muoto");
            virheilmoitus.Caption = Language.Translate("Vakiotekstit", "stringDecimaliksi_vaara_muoto_caption");
            virheilmoitus.Show();
            // On any parse failure the user sees a translated message box and the method returns
            // -1.
            hinta = (decimal)-1.0;
        }
        return hinta;
    }

    public static string[] WrapText(string teksti, int rivinPituus)
    {
        string[] rivit = new string[500]; int rivi = 0;
        // Padding each "\r\n" with spaces turns it into its own token after the split, so it can
        // force a line break. Lone "\n" characters stay inside words.
        teksti = teksti.Replace("\r\n", " \r\n ");
        char[] delimit = new char[] { ' ' };
        String[] arr = teksti.Split(delimit, StringSplitOptions.RemoveEmptyEntries);
        string tulostettava = "";
        foreach (string sana in arr)
        {
            // The limit counts the joining space even for the first word, and the comparison is
            // strict. With rivinPituus 10, "abc defg hij" gives "abc defg" (3+1+4=8) and then
            // "hij", because 8+1+3=12 does not fit.
            if (sana == "\r\n")
            {
                rivit[rivi++] = tulostettava;
                tulostettava = "";
            }
            else if ((tulostettava.Length + 1 + sana.Length) < rivinPituus)
            {
                if (tulostettava.Length > 0)
                    tulostettava = tulostettava + " ";
                tulostettava = tulostettava + sana;
            }
            else
            {
                // A word that does not fit starts the next line; a single word longer than the
                // limit still fills a line of its own.
                rivit[rivi++] = tulostettava;
                tulostettava = sana;
            }
        }
        // The last partial line is always kept, so even empty text gives one empty line.
        rivit[rivi++] = tulostettava;

        // The working array is copied into an array sized to the lines actually produced.
        string[] paluuarvo = new string[rivi];
        for (int i = 0; i < rivi; i++)
            paluuarvo[i] = rivit[i];
        return paluuarvo;
    }

    public static string[] WrapTextMeasured(string teksti, int rivinPituus, System.Drawing.Graphics piirto, System.Drawing.Font fontti)
    {
        string[] rivit = new string[500];
        int rivi = 0;
        teksti = teksti.Replace("\r\n", " \r\n ");
        char[] delimit = new char[] { ' ' };
        String[] arr = teksti.Split(delimit, StringSplitOptions.RemoveEmptyEntries);
        string tulostettava = "";
        
        foreach (string sana in arr)
        {
            
            if (sana == "\r\n")
            {
                rivit[rivi++] = tulostettava;
                tulostettava = "";
            
            }
            else
            {
                // Same algorithm as WrapText, but the fit test measures the candidate line in
                // pixels with the given Graphics and font. The joining space is measured even when
                // the line is empty.
                System.Drawing.SizeF size = piirto.MeasureString(tulostettava + " " + sana, fontti);
                float saantoRivi = size.Width;

                if (saantoRivi < rivinPituus)
                {
                    if (tulostettava.Length > 0)
                        tulostettava = tulostettava + " "; 
                    tulostettava = tulostettava + sana;
                }
                else
                {
                    rivit[rivi++] = tulostettava;
                    tulostettava = sana;
                }
            }
        } // end of loop foreach

        rivit[rivi++] = tulostettava;
        string[] paluuarvo = new string[rivi];
        
        for (int i = 0; i < rivi; i++)
            paluuarvo[i] = rivit[i];

        return paluuarvo;
    } // end of method WrapTextMeasured

    /// <summary>
    /// Same as WrapTextMeasured, but returns only the lines that fit in maksimiKorkeus pixels, each
    /// line counted with its measured height.
    /// </summary>
    public static string[] WrapTextMeasured(string teksti, int rivinPituus, System.Drawing.Graphics piirto, System.Drawing.Font fontti, int maksimiKorkeus)
    {
        // Each line is then measured on its own and the heights are added up in order.
        string[] rivit = WrapTextMeasured(teksti, rivinPituus, piirto, fontti);
        float korkeus = 0;
        int maara = 0;
        while (maara < rivit.Length)
        {
            korkeus += piirto.MeasureString(rivit[maara], fontti).Height;
            if (korkeus > maksimiKorkeus)
                break;
            maara++;
        }

        string[] paluuarvo = new string[maara];
        Array.Copy(rivit, paluuarvo, maara);
        return paluuarvo;
    }

    
    /// <summary>
    /// Tulostaa fontin nimen,koon ja mahdolliset edellä mainitut ominaisuudet erillisellä stringillä
    /// </summary>
    /// <param name="font"></param>
    /// <returns></returns>
    public static string FontDescription(System.Drawing.Font font)
    {
        // Gives, for example, "Arial, 10", then a comma and the translated words for bold, italic
        // and underline. Each of those words is followed by a space, so a styled description ends
        // with a space.
        string ValittuFontti = font.FontFamily.GetName(0) + ", " + font.Size;

        if (font.Bold || font.Italic || font.Underline)
            ValittuFontti += ", ";
        if (font.Bold)
            ValittuFontti += Language.Translate("Lausuntolomake", "lihavoitu") + " ";
        if (font.Italic)
            ValittuFontti += Language.Translate("Lausuntolomake", "kursivoitu") + " ";
        if (font.Underline)
            ValittuFontti += Language.Translate("Lausuntolomake", "alleviivattu") + " ";

        return ValittuFontti;
    }

    /// <summary>
    /// Tarkastaa, sisältyykö parametrina saatava kellonaika rajan sisään vai ei.
    /// </summary>
    /// <param name="min">Alempi raja</param>
    /// <param name="val">Tarkastettava kellonaika</param>
    /// <param name="max">Ylempi raja</param>
    /// <returns>True, jos alueella, muuten false</returns>
    public static bool IsInRange(TimeSpan min, TimeSpan val, TimeSpan max)
    {
        // Both bounds are inclusive: a value equal to min or max counts as inside.
        if (val.CompareTo(min) >= 0 && val.CompareTo(max) <= 0) 
            return true;
        return false;
    }

    /// <summary>
    /// Skaalaa formin sisällön sopimaan formiin.
    /// </summary>
    /// <param name="lomake"></param>
    /// <param name="skaalattavat"></param>
    /// <param name="edellinen_korkeus"></param>
    public static void ScaleControlsVertically(Form lomake, List<Control> skaalattavat, int edellinen_korkeus)
    {
        // edellinen_korkeus is the form height at the previous call, so the caller must pass the
        // old height each time; a negative change shrinks the controls.
        int muutos = lomake.Size.Height - edellinen_korkeus;
        // calculate free space
        int yhteinen_alku = skaalattavat[0].Location.Y;
        // The controls must be listed top to bottom. The span runs from the first control's top to
        // the last control's bottom.
        int yhteinen_loppu = skaalattavat[skaalattavat.Count - 1].Location.Y + skaalattavat[skaalattavat.Count - 1].Size.Height;
        int alkutaulukko = yhteinen_alku;
        // Adds up the vertical gaps between consecutive controls, so original_size is the total
        // height of the controls alone.
        int vapaata = 0;
        foreach (Control c in skaalattavat)
        {
            vapaata += c.Location.Y - alkutaulukko;
            alkutaulukko = c.Location.Y + c.Size.Height;
        }
        // An empty list throws at index 0, and controls of zero total height make the division
        // below divide by zero.
        int original_size = yhteinen_loppu - yhteinen_alku - vapaata;
        int vanha_sijainti = yhteinen_alku;
        int uusi_sijainti = yhteinen_alku;
        foreach (Control c in skaalattavat)
        {
            int vapaaa = c.Location.Y - vanha_sijainti;
            vanha_sijainti = c.Location.Y + c.Size.Height;
            c.Location = new System.Drawing.Point(c.Location.X, uusi_sijainti + vapaaa);
            // Each control grows in proportion to its share of the total height, and the gaps are
            // kept as they were. Example: A at Y 10, height 100, and B at Y 120, height 50 (gap
            // 10), on a form 30 px taller: A becomes 120 high, B moves to Y 140 and becomes 60
            // high. Integer division drops remainders.
            c.Size = new System.Drawing.Size(c.Size.Width, c.Size.Height + (c.Size.Height * muutos) / original_size);
            uusi_sijainti = c.Location.Y + c.Size.Height;
        }
    }


    #endregion

    #region Sorting

    public static void SortCustomers(List<Asiakas> lista)
    {
        // Sorts in place by surname, then first name.
        lista.Sort(Asiakasjarjestely);
    }

    public static void SortServices(List<Palvelu> lista)
    {
        // Sorts in place: higher Jarjestys_id first, then by name.
        lista.Sort(Palveluluettelojarjestely);
    }
    public static void SortServiceTypes(List<Palvelutyyppi> lista)
    {
        // Overload resolution picks the Palvelutyyppi comparison, which uses the same rule as
        // services: Jarjestys_id descending, then name.
        lista.Sort(Tyontekijajarjestely);
    }
    public static void SortEmployees(List<Tyontekija> lista)
    {
        // The order depends on AppSettings.EmployeeOrder, which is read again on every comparison.
        lista.Sort(Tyontekijajarjestely);
    }
    public static void SortWorkGroups(List<Tyoryhma> lista)
    {
        lista.Sort(Tyoryhmajarjestely);
    }
    public static void JarjestaMaksusuoritukset(List<Maksusuoritus> lista)
    {
        // Newest payment date first.
        lista.Sort(Maksujarjestely);
    }
    /// <summary>
    /// Products whose name contains hakusana sort by match position, so earlier matches come first.
    /// Products without a match come after every match, and remaining ties fall back to
    /// ordinal-culture name order. A null hakusana or name throws.
    /// </summary>
    public static void JarjestaTuotteet(List<Tuote> lista, string hakusana)
    {

        lista.Sort(delegate (Tuote t1, Tuote t2)
        {
            int index1 = t1.Nimi.IndexOf(hakusana, StringComparison.CurrentCultureIgnoreCase);
            int index2 = t2.Nimi.IndexOf(hakusana, StringComparison.CurrentCultureIgnoreCase);
            // A missing match becomes int.MaxValue, so products without a match sort after every
            // product with one. With hakusana "kissa", "Kissanruoka" (0) comes before "Ruoka
            // kissalle" (6), and "Koiranruoka" comes last.
            if (index1 < 0) index1 = int.MaxValue;
            if (index2 < 0) index2 = int.MaxValue;
            int arvo = index1.CompareTo(index2);
            if (arvo != 0)
                return arvo;
            // String.CompareTo compares with the current culture.
            return t1.Nimi.CompareTo(t2.Nimi);
        });
    }

    public static List<Tyovuorovaihtoehto> OrderShiftOptions(List<Tyovuorovaihtoehto> vehdot, List<Tyovuorolista> tyolistat, Tyoryhma tyoryhmaLoytyi, DateTime nykyinenPaiva)
    {
        // Moves every option from vehdot into the result tier by tier, so the caller's vehdot list
        // is empty on return.
        List<Tyovuorovaihtoehto> tulos = new List<Tyovuorovaihtoehto>();
        // Tier 1: options whose default group is the found group, in their original order.
        if (tyoryhmaLoytyi != null)
        {
            int i = 0;
            while (i < vehdot.Count)
            {
                if (vehdot[i].Oletus_ryhma_id == tyoryhmaLoytyi.Ryhma_id)
                {
                    tulos.Add(vehdot[i]);
                    vehdot.RemoveAt(i);
                }
                else
                    i++;
            }
        }
        // Tier 2: options with any non-zero default group. With no found group, this is the first
        // tier.
        int j = 0;
        while (j < vehdot.Count)
        {
            if (vehdot[j].Oletus_ryhma_id != 0)
            {
                tulos.Add(vehdot[j]);
                vehdot.RemoveAt(j);
            }
            else
                j++;
        }
        // Tier 3: options on the found group's shift lists that are valid on the given day,
        // comparing dates only and counting both end dates.
        if (tyoryhmaLoytyi != null)
        {
            foreach (Tyovuorolista tyovuorolista in tyolistat)
            {
                if (tyovuorolista.Ryhma_id == tyoryhmaLoytyi.Ryhma_id)
                {
                    int i = 0;
                    while (i < vehdot.Count)
                    {
                        // The options are grouped in the order their lists appear in tyolistat.
                        if (tyovuorolista.Vaihtoehto_id == vehdot[i].Vaihtoehto_id)
                            if (tyovuorolista.Voimassaolo_alkaa.Date <= nykyinenPaiva.Date)
                                if (tyovuorolista.Voimassaolo_paattyy.Date >= nykyinenPaiva.Date)
                                {
                                    tulos.Add(vehdot[i]);
                                    vehdot.RemoveAt(i);
                                    // After RemoveAt the next element moves into index i, so
                                    // continue skips the increment on purpose.
                                    continue;
                                }
                        i++;
                    }
                }
            }
        }
        // Tier 4: options on the found group's lists whatever their validity dates.
        if (tyoryhmaLoytyi != null)
        {
            foreach (Tyovuorolista tyovuorolista in tyolistat)
            {
                if (tyovuorolista.Ryhma_id == tyoryhmaLoytyi.Ryhma_id)
                {
                    int i = 0;
                    while (i < vehdot.Count)
                    {
                        if (tyovuorolista.Vaihtoehto_id == vehdot[i].Vaihtoehto_id)
                        {
                            tulos.Add(vehdot[i]);
                            vehdot.RemoveAt(i);
                        }
                        else
                            i++;
                    }
                }
            }
        }
        // Tier 5: options on any group's list. Tier 6, below, adds every remaining option in its
        // original order.
        foreach (Tyovuorolista tyovuorolista in tyolistat)
        {
            int i = 0;
            while (i < vehdot.Count)
            {
                if (tyovuorolista.Vaihtoehto_id == vehdot[i].Vaihtoehto_id)
                {
                    tulos.Add(vehdot[i]);
                    vehdot.RemoveAt(i);
                }
                else
                    i++;
            }
        }
        while (vehdot.Count > 0)
        {
            tulos.Add(vehdot[0]);
            vehdot.RemoveAt(0);
        }
        return tulos;
    }

    public static void SortTransactions(List<Laskutapahtuma> lista)
    {
        // Sorted by type, then by absolute transaction id.
        lista.Sort(Laskutapahtumajarjestely);
    }

    public static void jarjestaLaskut(List<Lasku> lista)
    {
        // Oldest invoice date first.
        lista.Sort(MyyntilaskuJarjestely);
    }

    #endregion

    #region Muut

    /// <summary>
    /// Lyhentää tekstiä siten, että se sopii tulostettavaksi.
    /// </summary>
    /// <param name="piirto"></param>
    /// <param name="fontti"></param>
    /// <param name="txt"></param>
    /// <param name="pituus"></param>
    public static string TrimTextToWidth(System.Drawing.Graphics piirto, System.Drawing.Font fontti, string txt, int pituus)
    {
        while (true)
        {
            System.Drawing.SizeF size = piirto.MeasureString(txt, fontti);
            // Drops one character from the end per pass until the measured width fits, so long
            // text costs one measurement per removed character.
            if (size.Width > pituus) txt = txt.Substring(0, txt.Length - 1);
            else
                return txt;
        }
    }

    /// <summary>
    /// Laskee tekstistä SHA1-tiivisteen pienillä kirjaimilla heksamuodossa.
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public static string Sha1Hash(string text)
    {
        // ASCII encoding turns every non-ASCII character into '?', so texts that differ only in
        // such characters hash alike.
        Encoding enc = Encoding.ASCII;
        byte[] theTextToBeEncoded = enc.GetBytes(text);

        System.Security.Cryptography.SHA1CryptoServiceProvider csp = new System.Security.Cryptography.SHA1CryptoServiceProvider();
        
        // BitConverter writes the 20 bytes as dash-separated upper-case hex. Removing the dashes
        // and lowering the case gives 40 lower-case hex characters.
        string theHash = (BitConverter.ToString(csp.ComputeHash(theTextToBeEncoded)).Replace("-", ""));
        
        return theHash.ToLower();
    }

    /// <summary>
    /// Luo taulun joka sisältää muistion.
    /// </summary>
    public static DataTable BuildMemoTable(List<MuistionSarake> sarakkeet, List<MuistionRivi> rivit, List<MuistionSolu> solut)
    {
        DataTable taulu = new DataTable();

        // Both lists are sorted in place, so the caller's lists change order too.
        SortMemoRows(rivit);
        SortMemoColumns(sarakkeet);
        // Column 0 holds the row id and column 1 a selection flag. Both carry id 0 in
        // ExtendedProperties so the matching loop below can cast the id of every column.
        DataColumn rivi_id_sarake = new DataColumn("sarake_rivi_id");
        rivi_id_sarake.DataType = typeof(System.Int32);
        rivi_id_sarake.ExtendedProperties.Add("id", 0);
        taulu.Columns.Add(rivi_id_sarake);

        DataColumn valinta = new DataColumn("sarake_valinta");
        valinta.DataType = typeof(System.Boolean);
        valinta.ExtendedProperties.Add("id", 0);
        taulu.Columns.Add(valinta);

        // Each memo column that is not deleted becomes one MuistionSolu-typed column tagged with
        // its id. Duplicate names make Columns.Add throw.
        foreach (MuistionSarake sarake in sarakkeet)
        {
            if (sarake.Poistettu == 1) continue;
            DataColumn data_sarake = new DataColumn(sarake.Nimi);
            data_sarake.DataType = typeof(MuistionSolu);
            data_sarake.ExtendedProperties.Add("id", sarake.Id);
            taulu.Columns.Add(data_sarake);
        }

        foreach (MuistionRivi rivi in rivit)
        {
            if (rivi.Poistettu == 1) continue;
            DataRow data_rivi = taulu.NewRow();
            data_rivi[0] = rivi.Id;
            data_rivi[1] = false;
            // Every cell first gets an empty MuistionSolu carrying its column and row ids, so
            // cells with no stored data still know where they belong.
            for (int i = 2; i < taulu.Columns.Count; i++)
                data_rivi[i] = new MuistionSolu((int)taulu.Columns[i].ExtendedProperties["id"], rivi.Id);
            taulu.Rows.Add(data_rivi);
        }

        // Stored cells that are not deleted replace the placeholders. A cell is matched to its
        // column by the id tag and to its row by the value in column 0. Cells whose column or row
        // was skipped are dropped without notice.
        foreach (MuistionSolu solu in solut)
        {
            if (solu.Poistettu == 1) continue;
            foreach(DataColumn sarake in taulu.Columns)
                if ((int)sarake.ExtendedProperties["id"] == solu.Sarake_id)
                {
                    foreach (DataRow rivi in taulu.Rows)
                        if ((int)rivi[0] == solu.Rivi_id)
                        {
                            // After the first match, the inner break and the outer break stop the
                            // search for this cell.
                            rivi[sarake.Ordinal] = solu;
                            break;
                        }
                    break;
                }
        }
        return taulu;
    }

    public static void SortMemoRows(List<MuistionRivi> rivit)
    {
        rivit.Sort(Muistionrivijarjestely);
    }

    public static void SortMemoColumns(List<MuistionSarake> sarakkeet)
    {
        sarakkeet.Sort(Muistionsarakejarjestely);
    }

    /// <summary>
    /// Muuntaa parametrina annetun .XPS tiedoston parametrina annettuun .PDF tiedostoon.
    /// </summary>
    /// <param name="lahde">muunnettava xps tiedosto</param>
    /// <param name="kohde">muunnettune pdf tiedosto</param>
    public static void ConvertXpsToPdf(string lahde, string kohde)
    {
        // The converter program is started by file name alone, so it must be found when the
        // process starts.
        string app = "gxps.exe";
        // Both paths are wrapped in quotes so that names with spaces reach the converter as one
        // argument each.
        string parametrit = "-sDEVICE=pdfwrite -sOutputFile=\"" + kohde + "\" -dNOPAUSE \"" + lahde + "\"";
        try
        {
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = app;
            p.StartInfo.Arguments = parametrit;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.Start();
            // Both streams are read to the end before the wait, so the converter's whole output is
            // collected.
            string tulos = p.StandardOutput.ReadToEnd();
            string virhe = p.StandardError.ReadToEnd();
            p.WaitForExit();
            // Any text on standard error counts as failure, even when the process exits normally.
            if (virhe.Length > 0)
                throw new IOException("Virhe suoritettaessa XPS - PDF muunnosta: " + virhe);
        }
        catch (Exception e)
        {
            // The error is logged and then passed on to the caller.
            log.Error(e.ToString());
            throw e;
        }
    }

    public static void SendMail(string vastaanottaja, string otsikko, string viesti, string[,] liitetiedostot)
    {
        try
        {
            vastaanottaja = vastaanottaja.Trim();
            // Server, port, user, password and sender all come from AppSettings, and the
            // connection uses SSL.
            System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient(AppSettings.MailServer, AppSettings.MailPort);
            smtp.EnableSsl = true;
            smtp.Credentials = new System.Net.NetworkCredential(AppSettings.MailUser, AppSettings.MailPassword);
            
            System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage(AppSettings.MailSender, vastaanottaja, otsikko, viesti);
            // liitetiedostot has one row per attachment: column 0 is the file path and column 1 is
            // the name shown to the recipient.
            if (liitetiedostot != null)
                for (int i = 0; i < liitetiedostot.GetLength(0); i++)
                {
                    System.Net.Mail.Attachment tiedosto = new System.Net.Mail.Attachment(liitetiedostot[i,0]);
                    tiedosto.Name = liitetiedostot[i,1];
                    mail.Attachments.Add(tiedosto);
                }
            smtp.Send(mail);
            // After sending, the attachments are disposed so the files they opened are released.
            foreach (System.Net.Mail.Attachment tiedosto in mail.Attachments)
                tiedosto.Dispose();
        }
        catch (Exception e)
        {
            throw e;
        }
    }

    /// <summary>
    /// The value-type overloads return their argument unchanged, so one call shape works for every
    /// field type.
    /// </summary>
    public static int NullSafeSetter(int arvo)
    {
        return arvo;
    }

    public static double NullSafeSetter(double arvo)
    {
        return arvo;
    }

    public static decimal NullSafeSetter(decimal arvo)
    {
        return arvo;
    }

    public static DateTime NullSafeSetter(DateTime arvo)
    {
        return arvo;
    }

    /// <summary>
    /// Only strings are replaced: null becomes "".
    /// </summary>
    public static string NullSafeSetter(string arvo)
    {
        if (arvo != null)
            return arvo;
        return "";
    }

    /// <summary>
    /// Same as the overloads above when called with a type argument: a null string becomes "",
    /// every other value passes through.
    /// </summary>
    public static T NullSafeSetter<T>(T arvo)
    {
        // For value types arvo == null is always false, and other reference types keep null. A
        // call with a string argument and no type argument binds to the non-generic string
        // overload.
        if (arvo == null && typeof(T) == typeof(string))
            return (T)(object)"";
        return arvo;
    }


    /// <summary>
    /// Kopioi parametrina saaman DataGridView objektin.
    /// </summary>
    /// <param name="dgv">Kopioitava objekti</param>
    /// <returns>Kopioitu objekti</returns>
    public static DataGridView KopioiDGV(DataGridView dgv)
    {
        // The copy gets plain text columns, cell values, header texts and row header values only.
        // Column types, styles and data binding are not copied.
        DataGridView dg = new DataGridView();

        //Copy Values
        dg.ColumnCount = dgv.Columns.Count;
        // One buffer is reused for every row and filled with that row's values before each Add.
        object[] cellsRow = new object[dgv.Columns.Count];
        for (int i = 0; i < dgv.Rows.Count; i++)
        {
            for (int j = 0; j < dgv.Columns.Count; j++)
                cellsRow[j] = dgv.Rows[i].Cells[j].Value;
            dg.Rows.Add(cellsRow);
        }

        //Copy Header Texts
        for (int i = 0; i < dgv.Columns.Count; i++)
            dg.Columns[i].HeaderText = dgv.Columns[i].HeaderText;

        //Copy Row Headers
        for (int i = 0; i < dgv.Rows.Count; i++)
            dg.Rows[i].HeaderCell.Value = dgv.Rows[i].HeaderCell.Value;

        return dg;
    }

    /// <summary>
    /// Muuttaa parametrina saaman luettelon merkkojonoksi parametrina saadulla erottimella
    /// </summary>
    /// <param name="lista">Kokonaislukulista</param>
    /// <param name="erotin">Merkki tai merkkijono, jolla eri luvut erotetaan toisistaan merkkijonossa</param>
    /// <returns>Merkkijono muodossa "a1 erotin a2 erotin .../ a1,a2, ...</returns>
    public static string numerotlistaksi(List<int> lista, string erotin)
    {
        // Example: [1, 2, 3] with ", " gives "1, 2, 3". An empty list gives "", and a null list
        // throws.
        string merkkijono = "";
        if (lista.Count == 0)
            return merkkijono;
        for (int i = 0; i < lista.Count; i++)
        {
            merkkijono += lista[i].ToString();
            if (i < lista.Count - 1) merkkijono += erotin;
        }
        return merkkijono;
    }

    /// <summary>
    /// Yhdistää kaksi samaa tyyppiä olevaa id-listaa
    /// </summary>
    /// <param name="a">Ensimmäinen lista</param>
    /// <param name="b">Toinen lista, joka lisätään ensimmäisen perään.</param>
    /// <returns>Yhdistetty lista</returns>
    public static List<int> yhdistaIdListat(List<int> a, List<int> b)
    {
        // Adds b to the end of a and returns a itself, not a new list. Duplicates are kept.
        foreach (int id in b)
            a.Add(id);
        return a;
    }

    /// <summary>
    /// Muodostaa parametrina saadusta objektilistasta kokonaislukulistan sisältäen parametrina saatujen objektien id-numeroita.
    /// </summary>
    /// <typeparam name="T">Objektiluettelon olioden tyyppi.</typeparam>
    /// <param name="lista">Objektit sisältävä lista</param>
    /// <returns>Id-numerot sisältävä kokonaislukulista</returns>
    public static List<int> annaIdLista<T>(List<T> lista) where T : Tietotyyppi
    {
        // Reads each item's id through Tietotyyppi.annaId, in list order.
        List<int> idt = new List<int>();
        foreach (T tietotyyppi in lista)
            idt.Add(tietotyyppi.annaId());
        return idt;
    }
    
    /// <summary>
    /// Muodostaa parametrina saadusta asiakaslistasta kokonaislukulistan sisältäen parametrina saatujen asiakasolioiden omistaja-id-numeroita.
    /// </summary>
    /// <param name="lista">Asiakaslista</param>
    /// <returns>Omistaja id-numerot sisältävä kokonaislukulista</returns>
    public static List<int> annaOmistajaIdLista(List<Asiakas> lista)
    {
        List<int> idt = new List<int>();
        foreach (Asiakas tietotyyppi in lista)
            idt.Add(tietotyyppi.Omistaja_id);
        return idt;
    }
    /// <summary>
    /// Muodostaa parametrina saadusta laskutapahtumalistasta kokonaislukulistan sisältäen käyntitapahtumien id-numerot.
    /// </summary>
    /// <param name="lista">Laskutapahtumat sisältävä lista</param>
    /// <returns>Kokonaislukulista</returns>
    public static List<int> annaKayntiIdLista(List<Laskutapahtuma> lista)
    {
        List<int> idt = new List<int>();
        foreach (Laskutapahtuma tietotyyppi in lista)
        {
            // Only transactions with Tyyppi 1 count.
            if (tietotyyppi.Tyyppi == 1)
                idt.Add(tietotyyppi.Tapahtuma_id);
        }
        return idt;
    }
    /// <summary>
    /// Muodostaa parametrina saadusta laskutapahtumalistasta kokonaislukulistan sisältäen parametrina saatujen asiakasolioiden asiakas-id-numeroita.
    /// </summary>
    /// <param name="lista">Laskutapahtumat sisältävä lista</param>
    /// <returns>Kokonaislukulista</returns>
    public static List<int> annaAsiakasIdLista(List<Laskutapahtuma> lista)
    {
        List<int> idt = new List<int>();
        foreach (Laskutapahtuma tietotyyppi in lista)
        {
            // Filters on the same Tyyppi 1 as annaKayntiIdLista, so customer ids of other
            // transaction types are left out.
            if (tietotyyppi.Tyyppi == 1)
                idt.Add(tietotyyppi.Asiakas_id);
        }
        return idt;
    }
    /// <summary>
    /// Muodostaa parametrina saadusta laskutapahtumalistasta kokonaislukulistan sisältäen varastotapahtumien id-numerot.
    /// </summary>
    /// <param name="lista">Laskutapahtumat sisältävä lista</param>
    /// <returns>Kokonaislukulista</returns>
    public static List<int> annaVarastotapahtumaIdLista(List<Laskutapahtuma> lista)
    {
        List<int> idt = new List<int>();
        foreach (Laskutapahtuma tietotyyppi in lista)
        {
            // Only Tyyppi 2 counts.
            if (tietotyyppi.Tyyppi == 2)
                idt.Add(tietotyyppi.Tapahtuma_id);
        }
        return idt;
    }
    /// <summary>
    /// Muodostaa parametrina saadusta laskutapahtumalistasta kokonaislukulistan sisältäen varaustapahtumien id-numerot.
    /// </summary>
    /// <param name="lista">Laskutapahtumat sisältävä lista</param>
    /// <returns>Kokonaislukulista</returns>
    public static List<int> annaVarausIdLista(List<Laskutapahtuma> lista)
    {
        List<int> idt = new List<int>();
        foreach (Laskutapahtuma tietotyyppi in lista)
        {
            // Only Tyyppi 3 counts.
            if (tietotyyppi.Tyyppi == 3)
                idt.Add(tietotyyppi.Tapahtuma_id);
        }
        return idt;
    }

    /// <summary>
    /// Muodostaa parametrina saadusta varauslistasta kokonaislukulistan sisältäen parametrina saatujen varausolioden asiakas-id-numeroita.
    /// </summary>
    /// <param name="lista">Varausluettelo</param>
    /// <returns>Kokonaislukulista</returns>
    public static List<int> annaAsiakasIdLista(List<Varaus> lista)
    {
        List<int> idt = new List<int>();
        foreach (Varaus tietotyyppi in lista)
            idt.Add(tietotyyppi.Asiakas_id);
        return idt;
    }
    /// <summary>
    /// Muodostaa parametrina saadusta käyntilistasta kokonaislukulistan sisältäen parametrina saatujen käyntiolioden asiakas-id-numeroita.
    /// </summary>
    /// <param name="lista">Käyntituloslista</param>
    /// <returns>Kokonaislukulista</returns>
    public static List<int> annaAsiakasIdLista(List<Kaynti> lista)
    {
        List<int> idt = new List<int>();
        foreach (Kaynti tietotyyppi in lista)
            idt.Add(tietotyyppi.Asiakas_id);
        return idt;
    }
    /// <summary>
    /// Muodostaa parametrina saadusta myyntitapahtumalistasta kokonaislukulistan sisältäen parametrina saatujen myyntitapahtumaolioden asiakas-id-numeroita.
    /// </summary>
    /// <param name="lista">Myyntitapahtumien luettelo</param>
    /// <returns>Kokonaislukulista</returns>
    public static List<int> annaAsiakasIdLista(List<Varastotapahtuma> lista)
    {
        List<int> idt = new List<int>();
        foreach (Varastotapahtuma tietotyyppi in lista)
            idt.Add(tietotyyppi.Asiakas_id);
        return idt;
    }

    /// <summary>
    /// Muodostaa parametrina saadusta kirjanpitotapahtumalistasta kokonaislukulistan sisältäen ostolaskutapahtumien id-numerot.
    /// </summary>
    /// <param name="lista">Kirjanpitotapahtumat sisältävä lista</param>
    /// <returns>Kokonaislukulista</returns>
    public static List<int> annaOstolaskuIdLista(List<KirjanpitoTapahtuma> lista)
    {
        List<int> idt = new List<int>();
        foreach (KirjanpitoTapahtuma tietotyyppi in lista)
        {
            // Only entries with Tapahtuma_tyyppi 1 are taken.
            if (tietotyyppi.Tapahtuma_tyyppi == 1)
                idt.Add(tietotyyppi.Tapahtuma_id);
        }
        return idt;
    }

    /// <summary>
    /// hakustringin perään lisätään numero 2, tai kasvatetaan olemassa olevaa numeroa
    /// </summary>
    /// <param name="teksti"></param>
    /// <returns></returns>
    public static string kasvataNumeroa(string teksti)
    {
        // Split always returns at least one element, so the length check always passes. A null
        // text throws before the try.
        string[] merkit = teksti.Split(' ');
        if (merkit.Length > 0)
        {
            try
            {
                // If the last word is a number, it is increased: "Haku 2" becomes "Haku 3", and
                // "5" alone becomes "6". Doubled spaces survive, because the empty words are
                // joined back with single spaces.
                int numero = Convert.ToInt32(merkit[merkit.Length - 1]) + 1;
                string sana = "";
                for (int i = 0; i < merkit.Length - 1; i++)
                    sana += merkit[i] + " ";
                return sana + numero;
            }
            catch (Exception) { }
        }
        // Reached when the last word is not a number: "Haku" gives "Haku 2".
        return teksti + " 2";
    }

    /// <summary>
    /// Palauttaa listan ensimmäisen alkion, tai null jos lista on tyhjä
    /// </summary>
    /// <param name="lista"></param>
    /// <returns></returns>
    public static string ensimmainen(List<string> lista)
    {
        // Null for a null or empty list, else the first item.
        if (lista == null) return null;
        if (lista.Count <= 0) return null;
        return lista[0];
    }

    


    public static void HighlightSpecialRows(DataGridView solukko)
    {
        foreach (DataGridViewRow rivi in solukko.Rows)
        {
            try
            {
                // Rows with a "poistettu" cell holding integer 1 turn red. A grid without that
                // column, or a value that is not a boxed int, throws and is ignored here.
                if ((int)rivi.Cells["poistettu"].Value == 1)
                    rivi.DefaultCellStyle.ForeColor = Color.Red;
            }
            catch (Exception)
            { }
            foreach (DataGridViewCell solu in rivi.Cells)
            {
                if (solu.ValueType == typeof(string) && solu.Value != null)
                {
                    // String-typed cells without a value are skipped.
                    string testiarvo = solu.Value.ToString();
                    // String cells whose text starts with "(" turn red.
                    if (testiarvo.Length >= 1 && testiarvo.Substring(0, 1).Equals("("))
                        solu.Style.ForeColor = Color.Red;
                }
            }
        }
    }

    

    /// <summary>
    /// Muuntaa parametrina annetun hakutaulun CSV- tiedostoksi (tekstimuotoiseksi tiedostoksi jonka voi avata EXCELissä)
    /// </summary>
    /// <param name="dgv">DataGridView</param>
    /// <param name="tiedosto">tiedoston nimi</param>
    /// <param name="tulostettavatRiviIndeksit">Mahdolliset valitut tulostettavat rivit</param>
    public static void DataGridViewCSVTiedostiin(DataGridView dgv, string tiedosto, List<int> tulostettavatRiviIndeksit)
    {
        try
        {
            // UTF-8 with a byte order mark, semicolons between fields and one line per row. The
            // file is overwritten if it exists.
            System.IO.StreamWriter sr = new System.IO.StreamWriter(tiedosto, false, System.Text.Encoding.UTF8);

            bool ekaSarake = true; // ensimmäinen sarake; muiden eteen kirjoitetaan erotin

            // Tulostetaan ensimmäiseksi taulun sarakkeiden nimet
            foreach (DataGridViewColumn sarake in dgv.Columns)
            {
                if (!sarake.Visible) continue;
                // ekaSarake keeps the separator from being written before the first visible
                // column.
                if (ekaSarake == true) ekaSarake = false; else sr.Write(";");
                sr.Write(sarake.HeaderText);
            }
            // A null index list prints every row. Otherwise a row is printed only when its Index
            // is in the list, which is searched once per row.
            sr.WriteLine();


            // Tulostetaan varsinainen tietotaulun data
            foreach (DataGridViewRow rivi in dgv.Rows)
            {
                // Tulostetaan vain niitä rivejä, jotka ovat valittujen indeksien joukossa
                if (tulostettavatRiviIndeksit == null || (tulostettavatRiviIndeksit.IndexOf(rivi.Index) >= 0))
                {
                    // The first-column flag is reset for each row, so every line starts without a
                    // separator.
                    ekaSarake = true;
                    foreach (DataGridViewCell solu in rivi.Cells)
                    {
                        if (solu.Visible)
                        {
                            if (ekaSarake == true) ekaSarake = false; else sr.Write(";");
                            // Null cells leave an empty field between the separators, so the
                            // columns stay aligned.
                            if (solu.Value != null)
                                sr.Write(solu.Value.ToString());
                        }
                    }
                    sr.WriteLine();
                }
            }
            sr.Close();
        }
        catch (Exception e)
        {
            throw e;
        }
    }


    /// <summary>
    /// Muuntaa parametrina saadun objektin lukuarvoksi.
    /// Jos objekti on null, heitetään NullReferenceException.
    /// Jos tulos ei ole äärellinen luku, heitetään FormatException.
    /// </summary>
    /// <param name="source">Muunnettava arvo.</param>
    /// <returns>Luku muodossa</returns>
    public static double ConvertToDouble(object source)
    {
        if (source == null)
        {
            throw new NullReferenceException();
        }
        // Strings are parsed in the current culture, so "1,5" gives 1.5 under a culture that uses
        // a decimal comma.
        double value = Convert.ToDouble(source);

        // Conversions that give infinity or NaN, including the strings for them, are rejected as a
        // FormatException.
        if (Double.IsInfinity(value) || Double.IsNaN(value))
        {
            throw new FormatException();
        }
        return value;
    }

    public static int ConvertToInt(object source)
    {
        if (source == null)
        {
            throw new NullReferenceException();
        }
        // Convert.ToInt32 rounds fractional numbers to the nearest even integer, so 2.5 gives 2
        // and 3.5 gives 4.
        return Convert.ToInt32(source);
    }

    public static bool KaikkiNumeroita(String str)
    {
        if (str == null)
            return false;
        // An empty string passes as all digits. Char.IsDigit also accepts Unicode decimal digits
        // other than 0–9.
        foreach (char c in str)
            if (!Char.IsDigit(c))
                return false;
        return true;
    }

    public static int[] validiKellonAika(string kello)
    {
        if (kello == null)
            return null;
        // Needs exactly one colon: "7:5" gives [7, 5], while "07:05:00" and "0730" give null.
        string[] kellot = kello.Split(':');
        if (kellot.Length != 2)
            return null;
        int[] kellonarvot = new int[2];
        try
        {
            // A field that is not a number gives null through the catch.
            kellonarvot[0] = Convert.ToInt32(kellot[0]);
            kellonarvot[1] = Convert.ToInt32(kellot[1]);
        }
        catch (Exception)
        {
            return null;
        }
        // Hours must lie in 0–23 and minutes in 0–59, so "24:00" is rejected.
        if (kellonarvot[0] < 0 || kellonarvot[0] > 23 || kellonarvot[1] < 0 || kellonarvot[1] > 59)
            return null;
        return kellonarvot;

    }

    public static ObservableCollection<T> ListaTarkkailtavaksi<T>(IEnumerable<T> vanhaLista) where T : Tietotyyppi
    {
        // A new collection with the same items in enumeration order; vanhaLista itself is left
        // unchanged.
        ObservableCollection<T> uusiLista = new ObservableCollection<T>();
        foreach (T alkio in vanhaLista)
        {
            uusiLista.Add(alkio);
        }
        return uusiLista;
    }

    public static string AnnaLuvunSadasosat(decimal luku)
    {
        // The number is written in the current culture, and the decimal separator is looked up
        // from the same culture.
        string teksti = luku.ToString();
        int eroitin = teksti.IndexOf(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        if (eroitin >= 0 && teksti.Length > eroitin + 1)
        {
            string sesennit = teksti.Substring(eroitin + 1);
            // The first two decimals are cut off, not rounded: 12.345 gives "34". Decimal keeps
            // trailing zeros, so 12.50 gives "50".
            if (sesennit.Length >= 2)
                return sesennit.Substring(0, 2);
            // A single decimal gets a zero added (12.5 gives "50"). A number without decimals
            // gives "00".
            return sesennit + '0';
        }
        return "00";
    }

    public static decimal AnnaLuku(string teksti)
    {
        // Treats the text as hundredths: "1250" gives 12.50. Parsing uses the current culture.
        return Convert.ToDecimal(teksti) / (decimal)100.0;
    }

    public static bool TestaaYhteys(string osoite, int portti, int timeout)
    {
        // IPv4 TCP socket, used only for this one connection attempt.
        System.Net.Sockets.Socket yhteys = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
        bool tulos = false;
        try
        {
            // The attempt starts without a callback and is then waited on for at most timeout
            // milliseconds.
            IAsyncResult result = yhteys.BeginConnect(osoite, portti, null, null);

            // True only if the attempt finished within the time and the socket reports itself
            // connected. Any exception leaves the result false.
            bool success = result.AsyncWaitHandle.WaitOne(timeout, true);
            if (success && yhteys.Connected)
                tulos = true;
        }
        catch (Exception) { }
        finally
        {
            // The socket is closed on every path, and an error while closing is ignored.
            try { yhteys.Close(); }
            catch (Exception) { }
        }
        return tulos;
    }

    #endregion

    #region Järjestelyt

    private static int Asiakasjarjestely(Asiakas a1, Asiakas a2)
    {
        // Surname first, then first name, using culture-aware string comparison. A null name
        // throws.
        int suku = a1.Sukunimi.CompareTo(a2.Sukunimi);
        if (suku == 0)
            return a1.Etunimi.CompareTo(a2.Etunimi);
        return suku;
    }

    private static int Palveluluettelojarjestely(Palvelu p1, Palvelu p2)
    {
        // Arguments are swapped so that higher Jarjestys_id comes first; equal values fall back to
        // name ascending.
        int jarjestys = p2.Jarjestys_id.CompareTo(p1.Jarjestys_id);
        if (jarjestys == 0)
            return p1.Nimi.CompareTo(p2.Nimi);
        return jarjestys;
    }

    private static int Tyontekijajarjestely(Palvelutyyppi p1, Palvelutyyppi p2)
    {
        // Same rule as the service comparison, for service types.
        int jarjestys = p2.Jarjestys_id.CompareTo(p1.Jarjestys_id);
        if (jarjestys == 0)
            return p1.Nimi.CompareTo(p2.Nimi);
        return jarjestys;
    }
    private static int Tyontekijajarjestely(Tyontekija t1, Tyontekija t2)
    {
        // 0 sorts by first name and 1 by surname. Any other value sorts by work group.
        switch(AppSettings.EmployeeOrder)
        {
            case 0:
                return t1.Etunimi.CompareTo(t2.Etunimi);
            case 1:
                return t1.Sukunimi.CompareTo(t2.Sukunimi);
            default:
                try
                {
                    // Both work groups are loaded on every comparison, so one sort makes many
                    // loads.
                    WorkGroupDao tyoryhmaM = new WorkGroupDao();
                    Tyoryhma ryhma1 = tyoryhmaM.annaIdlla(t1.Tyovuororyhma_id);
                    Tyoryhma ryhma2 = tyoryhmaM.annaIdlla(t2.Tyovuororyhma_id);
                    if (ryhma1 != null && ryhma2 != null)
                    {
                        int vertailu = ryhma1.Ryhma_numero.CompareTo(ryhma2.Ryhma_numero);
                        if (vertailu == 0)
                            return ryhma1.Ryhma_nimi.CompareTo(ryhma2.Ryhma_nimi);
                        return vertailu;
                    }
                }
                catch (Exception) { }
                // Reached when either group is missing or the load throws. The raw group ids are
                // then compared.
                return t1.Tyovuororyhma_id.CompareTo(t2.Tyovuororyhma_id);
        }
    }

    private static int Tyoryhmajarjestely(Tyoryhma tr1, Tyoryhma tr2)
    {
        // By group number, then by group name.
        int rn = tr1.Ryhma_numero.CompareTo(tr2.Ryhma_numero);
        if (rn == 0)
            return tr1.Ryhma_nimi.CompareTo(tr2.Ryhma_nimi);
        return rn;
    }

    private static int Maksujarjestely(Maksusuoritus tr1, Maksusuoritus tr2)
    {
        // Arguments are swapped, so the newest payment date comes first.
        return tr2.Maksu_paiva.CompareTo(tr1.Maksu_paiva);
    }

    private static int Laskutapahtumajarjestely(Laskutapahtuma l1, Laskutapahtuma l2)
    {
        // Within one type, ids compare by absolute value, so -3 sorts before 5 and -5 ties with 5.
        if (l1.Tyyppi.CompareTo(l2.Tyyppi) == 0)
            return Math.Abs(l1.Laskutapahtuma_id).CompareTo(Math.Abs(l2.Laskutapahtuma_id));
        return l1.Tyyppi.CompareTo(l2.Tyyppi);
    }

    private static int MyyntilaskuJarjestely(Lasku l1, Lasku l2)
    {
        // Oldest invoice date first.
        return l1.Paivamaara.CompareTo(l2.Paivamaara);
    }
    
    private static int Muistionrivijarjestely(MuistionRivi m1, MuistionRivi m2)
    {
        // By Jarjestys, then Id, so two different rows never tie. The column comparison below uses
        // the same rule.
        int jarj = (m1.Jarjestys).CompareTo(m2.Jarjestys);
        if (jarj == 0)
            return (m1.Id).CompareTo(m2.Id);
        return jarj;
    }

    private static int Muistionsarakejarjestely(MuistionSarake m1, MuistionSarake m2)
    {
        int jarj = (m1.Jarjestys).CompareTo(m2.Jarjestys);
        if (jarj == 0)
            return (m1.Id).CompareTo(m2.Id);
        return jarj;
    }
    #endregion
}
