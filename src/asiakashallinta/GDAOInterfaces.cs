/*
 * Declares per-entity data-access contracts on top of IGeneerinenDAO<T>, which already supplies
 * saving, updating, id and dependency lookups, newer-than-timestamp reads and free where-clause
 * queries. Each interface here adds only the searches, totals and statistics its entity needs. The
 * generic constraint means every entity named here must derive from Tietotyyppi and have a public
 * parameterless constructor. Interfaces outside a namespace block sit in the global namespace,
 * while those inside asiakashallinta need that namespace in scope where they are used.
 * IMuistioStore stands apart: it extends no DAO and exchanges a whole DataTable.
 */
using System;
using System.Collections.Generic;

using System.Data;
using MySql.Data.MySqlClient;
using asiakashallinta;

#region suorakorvaus

/// <summary>
/// haeTapahtumalla takes a tyyppi code next to the id, so the pair, not the id alone, identifies
/// the event whose rows are wanted.
/// </summary>
public interface ISuorakorvausRiviDAO : IGeneerinenDAO<SuorakorvausRivi>
{
    /// <summary>
    /// Hakee tapahtumaan liittyvät suorakorvausrivit
    /// </summary>
    List<SuorakorvausRivi> haeTapahtumalla(int tyyppi, int id);

    /// <summary>
    /// Hakee odottavat suorakorvausrivit
    /// </summary>
    /// <returns></returns>
    List<SuorakorvausRivi> annaOdottavat();
    /// <summary>
    /// Hakee suorakorvauksen rivit
    /// </summary>
    /// <param name="id">Suorakorvauksen id</param>
    /// <returns>Suorakorvauksen rivit</returns>
    List<SuorakorvausRivi> annaSuorakorvauksenRivit(int id);
}
#endregion suorakorvaus

namespace asiakashallinta
{
    #region tilaus

    public interface ITilattuTuoteDAO : IGeneerinenDAO<TilattuTuote>
    {
        /// <summary>
        /// Single-order lookup by id; haeTilauksilla below takes already loaded Tilaus objects
        /// instead and returns the rows for all of them in one list.
        /// </summary>
        List<TilattuTuote> annaTilauksella(int tilaus_id);

        List<TilattuTuote> haeTilauksilla(List<Tilaus> lista);
    }

    /// <summary>
    /// annaValilta pairs the search text with a date window, while haeHakusanalla applies the text
    /// with no date bounds.
    /// </summary>
    public interface ITilausDAO : IGeneerinenDAO<Tilaus>
    {
        /// <summary>
        /// Hakee tietyn hakusanan sisältävät tilaukset.
        /// </summary>
        /// <param name="haku">Hakusana</param>
        /// <returns></returns>
        List<Tilaus> haeHakusanalla(string haku);

        /// <summary>
        /// Hakee hakusanalla tietyn ajankohdan väliltä
        /// </summary>
        /// <param name="haku">Hakusanat</param>
        /// <param name="alku">Alkupäivämäärä</param>
        /// <param name="loppu">Loppupäivämäärä</param>
        /// <returns></returns>
        List<Tilaus> annaValilta(string haku, DateTime alku, DateTime loppu);
    }
    #endregion tilaus
}

#region laskut

public interface ILaskuDAO : IGeneerinenDAO<Lasku>
{
    /// <summary>
    /// Hakee tietyn ajanjakson ajalta olevat laskut.
    /// </summary>
    /// <param name="haku">Hakusana</param>
    /// <param name="alku">Hakujakson alkupäivämäärä</param>
    /// <param name="loppu">Hakujakson loppupäivämäärä</param>
    /// <returns></returns>
    List<Lasku> annaValilta(string haku, DateTime alku, DateTime loppu);
    /// <summary>
    /// Hakee laskut hakusanalla.
    /// </summary>
    /// <param name="haku">Hakusana</param>
    /// <returns></returns>
    List<Lasku> haeHakusanalla(string haku);

    /// <summary>
    /// Lookup by customer id alone, unlike annaValilta and haeHakusanalla, which take free search
    /// text.
    /// </summary>
    List<Lasku> haeAsiakkaalla(int asiakas_id);
}

/// <summary>
/// Invoice event rows can be reached through the customer, booking, visit, invoice, stock event or
/// service measure they refer to; the customer lookups also split on whether the customer is payer
/// or debtor and on whether already invoiced rows are wanted.
/// </summary>
public interface ILaskutapahtumaDAO : IGeneerinenDAO<Laskutapahtuma>
{

    /// <summary>
    /// Hakee listan asiakkaan laskutapahtumista.
    /// </summary>
    /// <param name="asiakas_id">Asiakkaan id</param>
    /// <param name="maksaja">Onko maksaja (true) vai tapahtumavelallinen (false)?</param>
    /// <param name="laskuttamattomat">Haetaanko vain laskuttamattomat tapahtumat?</param>
    List<Laskutapahtuma> haeAsiakkaalla(int asiakas_id, bool maksaja, bool laskuttamattomat);


    List<Laskutapahtuma> haeVarauksella(int varaus_id);

    List<Laskutapahtuma> haeKaynnilla(int kaynti_id);


    List<Laskutapahtuma> haeLaskuilla(List<Lasku> laskut);

    List<Laskutapahtuma> haeLaskulla(int lasku_id);

    /// <summary>
    /// Batch form of haeAsiakkaalla for several customer ids with the same two flags; the overload
    /// below adds a date window.
    /// </summary>
    List<Laskutapahtuma> haeAsiakkailla(List<int> asiakas_idt, bool maksaja,
        bool laskuttamattomat);

    /// <summary>
    /// Hakee tietyn ajanjakson ajalta laskuttamattomia tai kaikkia tapahtumia.
    /// </summary>
    /// <param name="asiakas_idt">Asiakkaiden id:t</param>
    /// <param name="maksaja">Onko asiakas maksaja (true) vai tapahtumavelallinen (false)?</param>
    /// <param name="laskuttamattomat">Haetaanko vain laskuttamattomat tapahtumat?</param>
    /// <param name="alku">Tapahtumien alkupäivämäärä</param>
    /// <param name="loppu">Tapahtumien loppupäivämäärä</param>
    /// <returns></returns>
    List<Laskutapahtuma> haeAsiakkailla(List<int> asiakas_idt, bool maksaja,
        bool laskuttamattomat, DateTime alku, DateTime loppu);

    List<Laskutapahtuma> haeVarastotapahtumalla(int varastotapa_id);

    List<Laskutapahtuma> haePalvelunToimenpiteella(int id);

    /// <summary>
    /// Returns one Laskutapahtuma per invoice id rather than a list, as does haeHuomautuslisa on
    /// the next line.
    /// </summary>
    Laskutapahtuma haeViivastyskorko(int lasku_id);
    Laskutapahtuma haeHuomautuslisa(int lasku_id);

    /// <summary>
    /// Statistics query returning ApuLuokka rows for a date range, with the employee id, customer
    /// group id and Asiakas as further filters.
    /// </summary>
    List<ApuLuokka> muutTilastot(DateTime alku, DateTime loppu,
        int tyontekija_id, int asiakasryhma_id,
        Asiakas asiakas);
}

public interface IMaksuhuomautusDAO : IGeneerinenDAO<Maksuhuomautus>
{
    List<Maksuhuomautus> annaLaskulla(int lasku_id);
}

public interface IMaksusuoritusDAO : IGeneerinenDAO<Maksusuoritus>
{
    List<Maksusuoritus> haeLaskulla(int lasku_id);
    List<Maksusuoritus> haeLaskuilla(List<Lasku> laskut);
    /// <summary>
    /// Takes only a date range, with no invoice or customer filter.
    /// </summary>
    List<Maksusuoritus> haeKassatapahtumat(DateTime alku, DateTime loppu);
    /// <summary>
    /// Returns a double, whereas ILahetteDAO reports unpaid deductibles as decimal, so any sum
    /// across the two needs an explicit conversion.
    /// </summary>
    double rahaaKassassa();
    Maksusuoritus annaKopioOsoitin();
}
#endregion laskut

#region yleissara

/// <summary>
/// Not a DAO: the notes travel as one DataTable, so a change means reading the table, editing it
/// and saving the full table back.
/// </summary>
public interface IMuistioStore
{
    DataTable lueMuistio();
    void tallennaMuistio(DataTable muistio);
}

#region lahete

/// <summary>
/// Besides the inherited per-row methods, this adds a delete that removes every measure of one
/// referral in a single call.
/// </summary>
public interface ILahetteenToimenpideDAO : IGeneerinenDAO<LahetteenToimenpide>
{
    /// <summary>
    /// Poistaa annetun lähetteen toimenpiteet
    /// </summary>
    /// <param name="lahete_id"></param>
    void poistaKaikkiAnnetunLahetteenToimenpiteet(int lahete_id);   

    List<LahetteenToimenpide> annaLahetteella(int lahete_id);

    /// <summary>
    /// Reaches measures through a customer id rather than through one referral id.
    /// </summary>
    List<LahetteenToimenpide> annaAsiakkaanLahetteenToimenpiteet(int asiakas_id);
}
#endregion lahete

public interface IAsiakasDAO : IGeneerinenDAO<Asiakas>
{
    /// <summary>
    /// The search receives the text both split into words and whole, a result limit, employee ids
    /// to narrow by, the vain_alusta switch and a HaeAsiakasTyypit filter over customer kinds.
    /// </summary>
    List<Asiakas> haeSanalla(string[] sanat, string hakustr, int limit, 
        List<int> tyontekija_idt, bool vain_alusta, HaeAsiakasTyypit tyyppi);
    /// <summary>
    /// ei_haettava_asiakas_id names one customer to leave out of the result; minimi_pituus sets a
    /// minimum length.
    /// </summary>
    List<Asiakas> haeHenkilotunnuksella(string htunnus, int ei_haettava_asiakas_id, int minimi_pituus);
    /// <summary>
    /// Two uudetAsiakkaat overloads: this one returns a bare count for the range, while the one
    /// below returns ApuLuokka rows and takes the same filter set as kayntiTilastot and
    /// varausTilastot.
    /// </summary>
    int uudetAsiakkaat(DateTime alku, DateTime loppu);
    List<LaskutettuVaraus> haeVaraustenMaara();
    List<LaskutettuVaraus> haeKayntienMaara();
    List<LaskutettuVaraus> haeLaskuttamattomienTapahtumienMaara();
    /// <summary>
    /// Takes and returns an Asiakas, giving the payer for the customer passed in.
    /// </summary>
    Asiakas annaAsiakkaanMaksaja(Asiakas asiakas);
    /// <summary>
    /// Palauttaa asiakkaat asiakas_id:iden mukaan
    /// </summary>
    /// <param name="idt"></param>
    /// <returns></returns>
    List<Asiakas> haeAsiakkaatIdNumeroilla(int[] idt);
    List<ApuLuokka> uudetAsiakkaat(DateTime alku, DateTime loppu,
        int toimipiste_id, int tyontekija_id, int palvelutyyppi_id, int palvelu_id, int asiakasryhma_id,
        Asiakas asiakas);
}

public interface IKayntiDAO : IGeneerinenDAO<Kaynti>
{
    /// <summary>
    /// Word search over visits; the overload below adds a date window and employee ids.
    /// </summary>
    List<Kaynti> haeSanalla(string[] sanat);

    List<Kaynti> haeSanalla(string[] sanat, DateTime alku_pvm, DateTime loppu_pvm, List<int> tyontekija_idt);

    List<ApuLuokka> kayntiTilastot(DateTime alku, DateTime loppu,
        int toimipiste_id, int tyontekija_id, int palvelutyyppi_id, int palvelu_id, int asiakasryhma_id,
        Asiakas asiakas);

    /// <summary>
    /// Takes the kayntiTilastot filters plus a kuukausi flag.
    /// </summary>
    List<ApuLuokka> kayntiAsiakkaat(DateTime alku, DateTime loppu,
        int toimipiste_id, int tyontekija_id, int palvelutyyppi_id, int palvelu_id, int asiakasryhma_id, bool kuukausi,
        Asiakas asiakas);

    List<Kaynti> haeAsiakkaalla(int asiakas_id);

    List<Kaynti> haeAsiakkaallaTaiMaksajalla(int asiakas_id);
}

public interface ILahetteDAO : IGeneerinenDAO<Lahete>
{
    List<Lahete> haeAsiakkaanLahetteet(int asiakas_id);
    decimal annaMaksamatonOmavastuu(int lahete_id);
    /// <summary>
    /// The unpaid deductible can be asked for by referral id or from PalvelunToimenpide objects
    /// already in hand; both overloads give decimal.
    /// </summary>
    decimal annaMaksamatonOmavastuu(List<PalvelunToimenpide> pTpiteet);
}

public interface ITyontekijaDAO : IGeneerinenDAO<Tyontekija>
{

    Tyontekija annaTyontekija(int id);

    /// <summary>
    /// annaTyontekija and annaKaikki add a myos_ei_ahssa switch on top of the plain lookups.
    /// </summary>
    Tyontekija annaTyontekija(int id, bool myos_ei_ahssa);

    List<Tyontekija> annaKaikki(bool poistetut, bool myos_ei_ahssa);

    /// <summary>
    /// Palauttaa tunnusta ja salasanaa vastaavan työntekijän tiedot
    /// </summary>
    /// <param name="tunnus"></param>
    /// <param name="salasana"></param>
    /// <returns></returns>
    Tyontekija kirjauduSisaan(string tunnus, string salasana);
}

public interface IVarausDAO : IGeneerinenDAO<Varaus>
{
    /// <summary>
    /// The two haeSanalla overloads differ only by the date window; both take the word list, the
    /// haeTyontekijaa and poistetut switches and employee ids.
    /// </summary>
    List<Varaus> haeSanalla(string[] hakusanat, bool haeTyontekijaa, bool poistetut, List<int> tyontekija_idt);
    List<Varaus> haeSanalla(string[] hakusanat, DateTime alku, DateTime loppu, bool haeTyontekijaa, bool poistetut, List<int> tyontekija_idt);
    List<Varaus> haeToistuvat(int toistuva_id);
    List<LaskutettuVaraus> haeLaskutetutVaraukset(DateTime alku, DateTime loppu);
    List<LaskutettuVaraus> haeKayntiVaraukset(DateTime alku, DateTime loppu);
    List<Varaus> haeTulevatPaallekkaiset(bool poissaolot);

    List<ApuLuokka> varausTilastot(DateTime alku, DateTime loppu,
        int toimipiste_id, int tyontekija_id, int palvelutyyppi_id, int palvelu_id, int asiakasryhma_id,
        Asiakas asiakas);

    List<Varaus> haeAsiakkaallaTaiMaksajalla(int asiakas_id);
}

namespace asiakashallinta
{
    public interface IVarausKommenttiDAO : IGeneerinenDAO<VarausKommentti>
    {
        List<VarausKommentti> haeValilta(DateTime alku, DateTime loppu);
    }
}

public interface IVarastotapahtumaDAO : IGeneerinenDAO<Varastotapahtuma>
{
    /// <summary>
    /// Sales statistics filter by tuote_id, where the booking and visit statistics take
    /// palvelutyyppi_id and palvelu_id.
    /// </summary>
    List<ApuLuokka> myyntiTilastot(DateTime alku, DateTime loppu,
        int toimipiste_id, int tyontekija_id, int tuote_id, int asiakasryhma_id,
        Asiakas asiakas);
}

public interface IPoissaoloDAO : IGeneerinenDAO<Poissaolo>
{
    /// <summary>
    /// haePaivanPoissaolot takes one date, while haeViikonPoissaolot takes two DateTime bounds
    /// rather than a week number.
    /// </summary>
    List<Poissaolo> haeTekijalla(int tekija_id);
    /// <summary>
    /// Hakee annetun päivämäärän ajalta olevat työntekijöiden poissaolot.
    /// </summary>
    /// <param name="paivamaara"></param>
    /// <returns></returns>
    List<Poissaolo> haePaivanPoissaolot(DateTime paivamaara);
    /// <summary>
    /// Hakee annetulta aikaväliltä olevat työntekijöiden poissaolot.
    /// </summary>
    /// <param name="alku"></param>
    /// <param name="loppu"></param>
    /// <returns></returns>
    List<Poissaolo> haeViikonPoissaolot(DateTime alku, DateTime loppu);
}

public interface ILausuntoDAO : IGeneerinenDAO<Lausunto>
{
    List<Lausunto> haeAsiakkaanLausunnot(int asiakas_id);
}

public interface IArvioDAO : IGeneerinenDAO<Arvio>
{
    List<Arvio> haeAsiakkaanArviot(int asiakas_id);
}

namespace asiakashallinta
{
    public interface IYleisTarjousRiviDAO : IGeneerinenDAO<YleisTarjousRivi>
    {
        List<YleisTarjousRivi> annaTarjouksella(int tarjous_id);

        List<YleisTarjousRivi> haeTarjouksilla(List<YleisTarjous> lista);

        /// <summary>
        /// Takes a text start and returns plain strings, not rows.
        /// </summary>
        List<string> haeSeliteEhdotukset(string alku);
    }

    public interface IYleisTarjousDAO : IGeneerinenDAO<YleisTarjous>
    {
        List<YleisTarjous> annaValilta(string haku, DateTime alku, DateTime loppu);
        List<YleisTarjous> haeHakusanalla(string haku);
    }
}

public interface ILisapalveluDAO : IGeneerinenDAO<Lisapalvelu>
{
    /// <summary>
    /// Palauttaa annettua käyntiä vastaavat lisäpalvelut
    /// </summary>
    /// <param name="kaynti_id"></param>
    /// <returns></returns>
    List<Lisapalvelu> haeKaynnilla(int kaynti_id);
}

public interface IPalvelunToimenpideDAO : IGeneerinenDAO<PalvelunToimenpide>
{
    List<PalvelunToimenpide> annaAsiakkaanPalvelunToimenpiteet(int asiakas_id);
    List<PalvelunToimenpide> annaKaynninPalvelunToimenpiteet(int kaynti_id);
}
#endregion yleissara

#region perustiedot

/// <summary>
/// This and every interface below declare no members of their own; all their operations come from
/// IGeneerinenDAO for the named entity type.
/// </summary>
public interface BranchDao2 : IGeneerinenDAO<Toimipiste>
{
}

public interface StockDao : IGeneerinenDAO<Varasto>
{
}

public interface CustomerGroupDao : IGeneerinenDAO<Asiakasryhma>
{
}

public interface DirectDebitRepository : IGeneerinenDAO<Suorakorvaus>
{
}

public interface IAsiakkaanLisatiedotAvainDAO : IGeneerinenDAO<AsiakkaanLisatiedotAvain>
{
}

public interface IDoctorDao : IGeneerinenDAO<Laakari>
{
}

public interface IOpeningHoursDao : IGeneerinenDAO<Aukiolo>
{
}

public interface IPalvelutyyppiDAO : IGeneerinenDAO<Palvelutyyppi>
{
}

public interface IServiceDao : IGeneerinenDAO<Palvelu>
{
}

public interface IShiftListDao : IGeneerinenDAO<Tyovuorolista>
{
}

public interface IShiftOptionDao : IGeneerinenDAO<Tyovuorovaihtoehto>
{
}

public interface IToimenpideDAO : IGeneerinenDAO<Toimenpide>
{
}

public interface ITuoteDao : IGeneerinenDAO<Tuote>
{
}

public interface IWorkGroupDao : IGeneerinenDAO<Tyoryhma>
{
}
#endregion perustiedot
