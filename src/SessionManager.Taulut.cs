using System;
using System.Collections.Generic;
using System.Data;
using asiakashallinta;

/// <summary>
/// The table of every entity type, for the local SQLite database and the server alike. Each
/// entity has exactly one entry below (table name, id column, columns in the order of the
/// entity's annaDataRow); annaTaulu and tietokannan_taulut build their DataTables from these
/// entries, and so can a mapping of the server database.
/// </summary>
public static partial class SessionManager
{
    /// <summary>
    /// One entity's table: the entity type, the table name, the id (primary key) column and the
    /// columns with their DataTable types. Only String, Int32, DateTime, Double and Boolean
    /// occur; a decimal property has a Double column.
    /// </summary>
    public class Taulumaarittely
    {
        public Type Tyyppi;
        public string Nimi;
        public string IdSarake;
        public List<KeyValuePair<string, Type>> Sarakkeet = new List<KeyValuePair<string, Type>>();
    }

    private static readonly Type I = typeof(Int32), S = typeof(String), D = typeof(DateTime), R = typeof(Double);

    /// <summary>
    /// The list keeps the definition order and the dictionary finds a definition by entity type;
    /// Taulu fills both, so they hold the same entries.
    /// </summary>
    private static readonly List<Taulumaarittely> taulumaarittelyt = new List<Taulumaarittely>();
    private static readonly Dictionary<Type, Taulumaarittely> taulutTyypeittain = new Dictionary<Type, Taulumaarittely>();

    /// <summary>
    /// Adds one entity's table; sarakkeet alternates column name and column type.
    /// </summary>
    private static void Taulu(Type tyyppi, string nimi, string idSarake, params object[] sarakkeet)
    {
        Taulumaarittely m = new Taulumaarittely();
        m.Tyyppi = tyyppi;
        m.Nimi = nimi;
        m.IdSarake = idSarake;
        // Name and type go in pairs: an odd count throws IndexOutOfRangeException on the last
        // name, and a value of the wrong kind throws InvalidCastException.
        for (int i = 0; i < sarakkeet.Length; i += 2)
            m.Sarakkeet.Add(new KeyValuePair<string, Type>((string)sarakkeet[i], (Type)sarakkeet[i + 1]));
        taulumaarittelyt.Add(m);
        // Dictionary.Add throws ArgumentException on a type added twice, which keeps one
        // definition per entity.
        taulutTyypeittain.Add(tyyppi, m);
    }

    /// <summary>
    /// The entries in the order of SyncManager.alustaLista, so a table comes after the tables
    /// it refers to.
    /// </summary>
    private static void alustaTaulumaarittelyt()
    {
            // The columns are listed in the order of the entity's annaDataRow, and the id column
            // need not come first (asiakkaat and varaukset put it later); IdSarake names it
            // wherever it is.
            Taulu(typeof(Tyoryhma), "tyoryhmat", "ryhma_id",
                "ryhma_id", I, "ryhma_nimi", S, "ryhma_numero", I, "poistettu", I, "aikatunniste", D);
            Taulu(typeof(Tyovuorovaihtoehto), "tyovuorovaihtoehdot", "vaihtoehto_id",
                "vaihtoehto_id", I, "nimi", S, "lukittu", I, "vain_nettivaraus", I, "oletus_ryhma_id", I,
                "ma_alkaa", D, "ma_loppuu", D, "ti_alkaa", D, "ti_loppuu", D, "ke_alkaa", D, "ke_loppuu", D,
                "to_alkaa", D, "to_loppuu", D, "pe_alkaa", D, "pe_loppuu", D, "la_alkaa", D, "la_loppuu", D,
                "su_alkaa", D, "su_loppuu", D, "poistettu", I, "aikatunniste", D);
            Taulu(typeof(Tyovuorolista), "tyovuorolistat", "lista_id",
                "lista_id", I, "ryhma_id", I, "vaihtoehto_id", I, "nimi", S, "viikonpaiva", I,
                "voimassaolo_alkaa", D, "voimassaolo_paattyy", D, "poistettu", I, "aikatunniste", D);
            Taulu(typeof(Toimipiste), "toimipisteet", "toimipiste_id",
                "toimipiste_id", I, "nimi", S, "osoite", S, "poistettu", I, "aikatunniste", D);
            Taulu(typeof(Aukiolo), "aukiolot", "aukiolo_id",
                "aukiolo_id", I, "toimipiste_id", I, "ma_alkaa", D, "ma_loppuu", D, "ti_alkaa", D,
                "ti_loppuu", D, "ke_alkaa", D, "ke_loppuu", D, "to_alkaa", D, "to_loppuu", D, "pe_alkaa", D,
                "pe_loppuu", D, "la_alkaa", D, "la_loppuu", D, "su_alkaa", D, "su_loppuu", D, "poistettu", I,
                "aikatunniste", D);
            Taulu(typeof(Tyontekija), "tyontekijat", "tyontekija_id",
                "tyontekija_id", I, "toimipiste_id", I, "etunimi", S, "sukunimi", S, "tyovuororyhma_id", I,
                "tyosuhde_alku", D, "tyosuhde_loppu", D, "aikatunniste", D, "poistettu", I,
                "naytetaan_netissa", I, "ei_nayteta_asiakashallinnassa", I, "kayttajatunnus", S,
                "salasana", S);
            // The primary key here is asiakas_id, the ninth column, found by name in luoTaulu.
            Taulu(typeof(Asiakas), "asiakkaat", "asiakas_id",
                "etunimi", S, "sukunimi", S, "osoite", S, "lahiosoite", S, "postinumero", S,
                "postipaikka", S, "puhelinnumero", S, "syntymavuosi", I, "asiakas_id", I, "tyontekija_id", I,
                "omistaja_id", I, "tyyppi", I, "aikatunniste", D, "poistettu", I, "sahkoposti", S,
                "teksti1", S, "teksti2", S, "teksti3", S, "teksti4", S, "teksti5", S, "teksti6", S,
                "teksti7", S, "teksti8", S, "teksti9", S, "teksti10", S, "teksti11", S, "teksti12", S,
                "isoteksti1", S, "isoteksti2", S, "isoteksti3", S, "luku1", I, "luku2", I, "luku3", I,
                "luku4", I, "luku5", I, "paiva1", D, "paiva2", D, "paiva3", D);
            Taulu(typeof(Palvelutyyppi), "palvelutyypit", "palvelutyyppi_id",
                "palvelutyyppi_id", I, "nimi", S, "hinta", R, "kesto", I, "poistettu", I, "aikatunniste", D,
                "alv", I, "jarjestys_id", I);
            Taulu(typeof(Palvelu), "palvelut", "palvelu_id",
                "palvelu_id", I, "nimi", S, "kesto", I, "hinta", R, "poistettu", I, "aikatunniste", D,
                "alv", I, "toimipiste_id", I, "tyontekija_id", I, "jarjestys_id", I, "palvelutyyppi_id", I,
                "ei_nettivaraus", I);
            // varaus_id is the third column, after the two time columns, and is still the primary
            // key.
            Taulu(typeof(Varaus), "varaukset", "varaus_id",
                "aika_alkaa", D, "aika_paattyy", D, "varaus_id", I, "tyontekija_id", I, "asiakas_id", I,
                "toimipiste_id", I, "maksaja_id", I, "aikatunniste", D, "poistettu", I, "eisaapunut", I,
                "tauko", I, "palvelu_id", I, "muistutus", I, "IP", S, "teksti1", S, "teksti2", S,
                "teksti3", S, "teksti4", S, "teksti5", S, "teksti6", S, "teksti7", S, "teksti8", S,
                "isoteksti1", S, "isoteksti2", S, "luku1", I, "luku2", I, "luku3", I, "paiva1", D,
                "paiva2", D, "toistuva_id", I, "toistuva_jakso", I, "toistuva_vali", I);
            Taulu(typeof(Kaynti), "kaynnit", "kaynti_id",
                "kaynti_id", I, "asiakas_id", I, "maksaja_id", I, "tyontekija_id", I, "toimipiste_id", I,
                "palvelu_id", I, "paivamaara", D, "kokonaishinta", R, "teksti1", S, "teksti2", S, "luku1", I,
                "luku2", I, "luku3", I, "poistettu", I, "aikatunniste", D);
            Taulu(typeof(Poissaolo), "poissaolot", "poissaolo_id",
                "poissaolo_id", I, "tyontekija_id", I, "alkaa", D, "paattyy", D, "lisatietoja", S,
                "aikatunniste", D, "poistettu", I);
            Taulu(typeof(Lisapalvelu), "lisapalvelut", "lisapalvelu_id",
                "lisapalvelu_id", I, "tapahtuma_id", I, "palvelu_id", I, "tapahtuma_tyyppi", I,
                "aikatunniste", D, "poistettu", I, "hinta", R);
            Taulu(typeof(Tuote), "tuotteet", "tuote_id",
                "tuote_id", I, "nimi", S, "a_hinta", R, "lisatiedot", S, "aineellinen", I, "tuotekoodi", S,
                "viivakoodi", S, "aikatunniste", D, "poistettu", I, "alv", I);
            Taulu(typeof(Varasto), "varastot", "varasto_id",
                "varasto_id", I, "toimipiste_id", I, "tuote_id", I, "varastossa", I, "poistettu", I,
                "aikatunniste", D);
            Taulu(typeof(Varastotapahtuma), "varastotapahtumat", "varastotapa_id",
                "varastotapa_id", I, "vastakirjaus_id", I, "paivamaara", D, "hinta", R, "muutos", I,
                "toimipiste_id", I, "tyontekija_id", I, "tuote_id", I, "asiakas_id", I, "maksaja_id", I,
                "kaynti_id", I, "selite", S, "poistettu", I, "aikatunniste", D);
            Taulu(typeof(Asiakasryhma), "asiakasryhmat", "asiakasryhma_id",
                "asiakasryhma_id", I, "maksaja_id", I, "nimi", S, "poistettu", I, "aikatunniste", D);
            Taulu(typeof(Arvio), "arviot", "arvio_id",
                "arvio_id", I, "asiakas_id", I, "paivamaara", D, "poistettu", I, "aikatunniste", D,
                "tyontekija_id", I, "asiakasryhma_id", I, "teksti1", S, "teksti2", S, "teksti3", S,
                "teksti4", S, "teksti5", S, "teksti6", S, "teksti7", S, "teksti8", S, "teksti9", S,
                "teksti10", S, "teksti11", S, "teksti12", S, "teksti13", S, "teksti14", S, "teksti15", S,
                "teksti16", S, "isoteksti1", S, "isoteksti2", S, "luku1", I, "luku2", I, "luku3", I,
                "paiva1", D, "paiva2", D);
            Taulu(typeof(Lausunto), "lausunnot", "lausunto_id",
                "lausunto_id", I, "asiakas_id", I, "paivamaara", D, "poistettu", I, "aikatunniste", D,
                "tyontekija_id", I, "teksti1", S, "teksti2", S, "teksti3", S, "teksti4", S, "teksti5", S,
                "teksti6", S, "teksti7", S, "teksti8", S, "teksti9", S, "teksti10", S, "teksti11", S,
                "teksti12", S, "teksti13", S, "teksti14", S, "teksti15", S, "teksti16", S, "isoteksti1", S,
                "isoteksti2", S, "luku1", I, "luku2", I, "luku3", I, "paiva1", D, "paiva2", D);
            Taulu(typeof(Lasku), "laskut", "lasku_id",
                "lasku_id", I, "asiakas_id", I, "maksaja_id", I, "tyontekija_id", I, "paivamaara", D,
                "erapaiva", D, "viitenumero", S, "saaja", S, "tilinumero", S, "pankin_nimi", S, "bic", S,
                "laskun_lahetys_tapa", I, "maksutapa_id", I, "lahetetty", I, "perinnassa", I, "maksettu", I,
                "maksettu_summa", R, "summa", R, "lisatiedot1", S, "lisatiedot2", S, "tulosta_lisatiedot", I,
                "tulosta_yht_henkilon_nimi", I, "poistettu", I, "aikatunniste", D);
            Taulu(typeof(Laskutapahtuma), "laskutapahtumat", "laskutapahtuma_id",
                "laskutapahtuma_id", I, "lasku_id", I, "asiakas_id", I, "tapahtuma_id", I, "isanta_id", I,
                "maksaja_id", I, "tyyppi", I, "hinta", R, "alv", I, "selite", S, "aikatunniste", D,
                "poistettu", I, "ale_prosentti", I, "maara", I, "maara_desimaalit", I,
                "laskun_lahetys_tapa", I, "paivamaara", D);
            // The table name differs from the type name and the id column is plain "id"; lookups
            // go by type, so callers do not need the table name.
            Taulu(typeof(Maksusuoritus), "lasku_suoritukset", "id",
                "id", I, "lasku_id", I, "maksutapa_id", I, "maksaja_id", I, "kirjaus_paiva", D,
                "maksu_paiva", D, "summa", R, "arkistointitunnus", S, "selite", S, "kassa", I,
                "aikatunniste", D, "poistettu", I);
            Taulu(typeof(Maksuhuomautus), "maksuhuomautukset", "id",
                "id", I, "lasku_id", I, "paiva", D, "viesti", S, "poistettu", I, "aikatunniste", D);
            Taulu(typeof(Laakari), "laakarit", "laakari_id",
                "laakari_id", I, "sv_numero", S, "nimi", S, "puhelin", S, "aikatunniste", D, "poistettu", I,
                "teksti1", S, "teksti2", S, "teksti3", S, "teksti4", S, "luku1", I, "luku2", I, "paiva1", D);
            Taulu(typeof(Lahete), "lahetteet", "lahete_id",
                "lahete_id", I, "asiakas_id", I, "laakari_id", I, "maksaja_id", I, "diagnoosit", S,
                "toimenpiteet", S, "paivamaara", D, "tavoite", S, "vasta_aiheet", S, "maksusitoumus", I,
                "maksu_paiva", D, "maksu_alku", D, "maksu_loppu", D, "vakuutus_nro", S, "vahinko_nro", S,
                "hinta_yhteensa", R, "omavastuu", R, "kaynti_maara", I, "aikatunniste", D, "poistettu", I,
                "teksti1", S, "teksti2", S, "teksti3", S, "teksti4", S, "teksti5", S, "teksti6", S,
                "luku1", I, "luku2", I, "luku3", I, "paiva1", D, "paiva2", D);
            Taulu(typeof(Suorakorvaus), "suorakorvaukset", "suorakorvaus_id",
                "suorakorvaus_id", I, "antaja_nimi_puh", S, "osoite", S, "iban_tilinro", S, "tunniste", S,
                "laatija_nimi_puh", S, "bic_pankkitunniste", S, "viitenro", S, "paivamaara", D, "lukittu", I,
                "aikatunniste", D, "poistettu", I);
            Taulu(typeof(SuorakorvausRivi), "suorakorvausrivit", "suorakorvausrivi_id",
                "suorakorvausrivi_id", I, "suorakorvaus_id", I, "asiakas_id", I, "tapahtuma_id", I,
                "tyyppi", I, "numero", I, "kateismaksu_paiva", D, "tilisiirron_erapaiva", D,
                "kustannukset", R, "korvaus", R, "omavastuu", R, "aikatunniste", D, "poistettu", I);
            Taulu(typeof(Toimenpide), "toimenpiteet", "id",
                "id", I, "koodi", S, "nimi", S, "korvaus", R, "poistettu", I, "aikatunniste", D);
            Taulu(typeof(LahetteenToimenpide), "lahetteen_toimenpiteet", "id",
                "id", I, "toimenpide_id", I, "lahete_id", I, "koodi", S, "nimi", S, "korvaus", R,
                "kappalemaara", I, "poistettu", I, "aikatunniste", D);
            Taulu(typeof(PalvelunToimenpide), "palvelun_toimenpiteet", "id",
                "id", I, "lahetteen_toimenpide_id", I, "kaynti_id", I, "lisapalvelu_id", I, "koodi", S,
                "nimi", S, "korvaus", R, "tulostettu", I, "poistettu", I, "aikatunniste", D);
            Taulu(typeof(MuistionRivi), "muistion_rivit", "id",
                "id", I, "jarjestys", I, "aikatunniste", D, "poistettu", I);
            Taulu(typeof(MuistionSarake), "muistion_sarakkeet", "id",
                "id", I, "jarjestys", I, "nimi", S, "aikatunniste", D, "poistettu", I);
            Taulu(typeof(MuistionSolu), "muistion_solut", "id",
                "id", I, "rivi_id", I, "sarake_id", I, "arvo", S, "poistettu", I, "aikatunniste", D);
            Taulu(typeof(AsiakkaanLisatiedotAvain), "asiakkaan_lisatiedot_avaimet", "id",
                "id", I, "tyyppi", I, "nimi", S, "aikatunniste", D, "poistettu", I);
            Taulu(typeof(AsiakkaanLisatiedotArvo), "asiakkaan_lisatiedot_arvot", "id",
                "id", I, "asiakas_id", I, "avain_id", I, "avain", S, "arvo", S, "jarjestys", I,
                "poistettu", I, "aikatunniste", D, "luontipaiva", D);
            Taulu(typeof(Ostolasku), "ostolaskut", "id",
                "id", I, "saaja_id", I, "tyontekija_id", I, "maksutapa", I, "summa", R, "alv_osuus", R,
                "saaja", S, "tilinumero", S, "viitenumero", S, "laskun_numero", S, "lisatiedot", S,
                "paivamaara", D, "erapaiva", D, "aikatunniste", D, "poistettu", I);
            Taulu(typeof(Ostomaksutapahtuma), "ostomaksutapahtumat", "id",
                "id", I, "ostolasku_id", I, "maksutapa", I, "summa", R, "arkistointitunnus", S,
                "lisatiedot", S, "paivamaara", D, "aikatunniste", D, "poistettu", I);
            Taulu(typeof(Tilaus), "tilaukset", "id",
                "id", I, "asiakas_id", I, "maksaja_id", I, "tyontekija_id", I, "paivamaara", D,
                "lahetystapa", I, "maksutapa", I, "lahetetty", I, "tila", I, "lisatiedot", S,
                "lisatiedot2", S, "tulosta_lisatiedot", I, "tulosta_yht_henkilon_nimi", I, "poistettu", I,
                "aikatunniste", D);
            Taulu(typeof(TilattuTuote), "tilatut_tuotteet", "id",
                "id", I, "tuote_id", I, "tilaus_id", I, "toistuva_tuote_id", I, "tarjous_id", I, "maara", R,
                "hinta", R, "toistuva_hinta", R, "alv", I, "ale_prosentti", I, "kokeilujakso", I,
                "paattyy", D, "tilaus_pvm", D, "laskutus_jakso", I, "laskutus_vali", I, "laskutus_paiva", I,
                "etukateislaskutus", I, "tarkista_kentat_laskua_luotaessa", I, "poistettu", I,
                "luonti_paiva", D, "aikatunniste", D, "lisatieto", S);
            Taulu(typeof(YleisTarjous), "yleis_tarjoukset", "id",
                "id", I, "asiakas_id", I, "maksaja_id", I, "tyontekija_id", I, "paivamaara", D,
                "lahetystapa", I, "maksutapa", I, "lahetetty", I, "tilattu", I, "lisatiedot1", S,
                "lisatiedot2", S, "tulosta_lisatiedot", I, "tulosta_yht_henkilon_nimi", I, "poistettu", I,
                "luonti_paiva", D, "aikatunniste", D);
            Taulu(typeof(YleisTarjousRivi), "yleis_tarjous_rivit", "id",
                "id", I, "tuote_id", I, "yleis_tarjous_id", I, "maara", R, "hinta", R, "alv", I, "selite", S,
                "ale_prosentti", I, "poistettu", I, "luonti_paiva", D, "aikatunniste", D);
            Taulu(typeof(VarausKommentti), "varaus_kommentit", "id",
                "id", I, "toimipiste_id", I, "tyontekija_id", I, "paivamaara", D, "teksti", S,
                "poistettu", I, "aikatunniste", D);
            Taulu(typeof(KirjanpitoTili), "kirjanpito_tilit", "id",
                "id", I, "numero", I, "nimi", S, "oletus_kaytto", I, "poistettu", I, "aikatunniste", D);
            Taulu(typeof(KirjanpitoTapahtuma), "kirjanpito_tapahtumat", "id",
                "id", I, "paivamaara", D, "selite", S, "tapahtuma_id", I, "tapahtuma_tyyppi", I,
                "poistettu", I, "aikatunniste", D);
            Taulu(typeof(KirjanpitoTapahtumaRivi), "kirjanpito_tapahtuma_rivit", "id",
                "id", I, "kp_tapahtuma_id", I, "tili_id", I, "debet", R, "kredit", R, "automaattinen", I,
                "poistettu", I, "aikatunniste", D);
    }

    /// <summary>
    /// Every entity's table definition, in a fixed order.
    /// </summary>
    public static IList<Taulumaarittely> Taulumaarittelyt
    {
        get
        {
            // The first access fills the definitions under the lock, so two threads starting
            // together cannot add every entry twice, which would make Taulu throw on the duplicate
            // type.
            lock (taulumaarittelyt)
            {
                if (taulumaarittelyt.Count == 0)
                    alustaTaulumaarittelyt();
            }
            // The read-only wrapper stops callers from adding or removing definitions; the order
            // stays that of alustaTaulumaarittelyt.
            return taulumaarittelyt.AsReadOnly();
        }
    }

    /// <summary>
    /// A new, empty DataTable of the entity type's table: TableName, the columns and PrimaryKey =
    /// the id column. Each call gives its own table, so callers may add rows to it. Null for a
    /// type that has no table.
    /// </summary>
    public static DataTable annaTaulu(Type tyyppi)
    {
        Taulumaarittely m;
        // The property access comes first because it fills the dictionary on first use; looking up
        // taulutTyypeittain before that would miss every type.
        if (Taulumaarittelyt.Count == 0 || !taulutTyypeittain.TryGetValue(tyyppi, out m))
            return null;
        return luoTaulu(m);
    }

    /// <summary>
    /// All tables by table name, in the fixed order of the definitions. Every access builds new
    /// tables.
    /// </summary>
    public static Dictionary<string, DataTable> tietokannan_taulut
    {
        get
        {
            Dictionary<string, DataTable> taulut = new Dictionary<string, DataTable>();
            // Dictionary.Add throws on a repeated table name, so each definition needs its own
            // Nimi.
            foreach (Taulumaarittely m in Taulumaarittelyt)
                taulut.Add(m.Nimi, luoTaulu(m));
            return taulut;
        }
    }

    private static DataTable luoTaulu(Taulumaarittely m)
    {
        DataTable taulu = new DataTable(m.Nimi);
        foreach (KeyValuePair<string, Type> sarake in m.Sarakkeet)
            taulu.Columns.Add(new DataColumn(sarake.Key, sarake.Value));
        // With the id column as PrimaryKey, DataTable makes it unique and not null: a row with no
        // id or a repeated id throws when added.
        taulu.PrimaryKey = new DataColumn[] { taulu.Columns[m.IdSarake] };
        return taulu;
    }
}
