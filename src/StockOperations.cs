/*
 * Records stock movements per product and office and reads stock levels. RecordStockChange rejects
 * invalid input first. For material products it then adjusts or creates the Varasto record found
 * by FindStock. It then saves a Varastotapahtuma for every accepted change and stores that event's
 * id in the shared static LastSavedId. Products with Aineellinen 0 skip the stock adjustment but
 * still get an event, and FindStock and GetStockTotal load every stock record through annaKaikki
 * and scan it in memory.
 */
using System;
using System.Collections.Generic;
using asiakashallinta;
using log4net;

/**
 * Kuvaa tuotteiden myyntiä (ja ostoa) sekä varastoon liittyviä toimintoja
 */
public class StockOperations
{
    private static ILog logger = LogManager.GetLogger(typeof(StockOperations));
    /// <summary>
    /// Holds the id that tallenna returned for the last event saved by RecordStockChange. It is
    /// only rewritten when that method returns 0, so after an error code it still holds the
    /// previous id.
    /// </summary>
    public static int LastSavedId = 0;

    /**
     * Määrä on positiivinen numero, jos varastoon lisätään tuotteita.
     * Määrä on negatiivinen numero, jos varastosta otetaan tuotteita.
     */
    public static int RecordStockChange(Tuote tuote, Toimipiste tpiste, Asiakas asiakas, Asiakas maksaja, Kaynti kaynti, Tyontekija tyontekija, int maara, string selite, double hinta, int vastakirjaus_id)
    {
        // Return codes are 0 saved, 1 invalid input, 2 withdrawal with no stock record, and 3
        // withdrawal larger than the stock. A zero quantity is rejected here, so no empty event is
        // ever written.
        if ((tuote == null) || (tpiste == null) || (maara == 0))
            return 1;

        // Ids 0 and -1 mark a product or office that has not been saved; -1 is the Tuote
        // constructor default.
        if ((tuote.Tuote_id == 0) || (tuote.Tuote_id == -1) || (tpiste.Toimipiste_id == 0) || (tpiste.Toimipiste_id == -1))
            return 1;

        // Aineellinen 0 leaves stock records untouched and 1 gets checked withdrawals. Any other
        // nonzero value takes the unchecked branch below.
        if (tuote.Aineellinen != 0)
        {
            StockDao varastoDAO = SessionManager.annaVarastoDAO();

            Varasto varasto = FindStock(tuote, tpiste); // Hae tieto siitä, kuinka paljon varastossa on. Varasto löytyy aina tuote_id:n ja toimipiste_id:n perusteella.
            if (tuote.Aineellinen == 1) // reaali
            {
                bool jo_luotu_varasto_tietue = false;
                // Example: with stock 5, maara -7 gives 5 + -7 = -2, so 3 is returned and nothing
                // is saved; maara -3 leaves 2 in stock.
                if (maara < 0)
                {
                    if (varasto == null)
                        return 2;
                    else if ((varasto.Varastossa) + maara < 0)
                        return 3;
                }
                else // maara on positiivinen, toimitaan sen mukaisesti alla           
                {
                    if (varasto == null)
                    {
                        // A new record starts at maara itself, and the flag then stops the update
                        // below from adding the same amount a second time.
                        varasto = new Varasto(tpiste.Toimipiste_id, tuote.Tuote_id, maara);
                        ((IGeneerinenDAO<Varasto>)varastoDAO).tallenna(varasto);
                        jo_luotu_varasto_tietue = true;
                    }
                }

                if (!jo_luotu_varasto_tietue)
                {
                    varasto.Varastossa = (varasto.Varastossa + maara);
                    varastoDAO.paivita(varasto);
                }
            } // reaali
            else // virtuelli
            {
                // No balance check is made here, so the count may go negative, and a first
                // withdrawal creates a record that holds the negative amount.
                if (varasto == null)
                {
                    varasto = new Varasto(tpiste.Toimipiste_id, tuote.Tuote_id, maara);
                    ((IGeneerinenDAO<Varasto>)varastoDAO).tallenna(varasto);
                }
                else
                {
                    varasto.Varastossa = (varasto.Varastossa + maara);
                    varastoDAO.paivita(varasto);
                }
            } // virtuelli
        }

        // Kirjaa varastotapahtuma
        int kaynti_id = -1;
        // -1 marks an absent visit, customer or employee in the saved event.
        int asiakas_id = -1;
        int tyontekija_id = -1;

        if (kaynti != null) kaynti_id = kaynti.Kaynti_id;
        if (asiakas != null) asiakas_id = asiakas.Asiakas_id;
        if (tyontekija != null) tyontekija_id = tyontekija.Tyontekija_id;

        IVarastotapahtumaDAO varastotapahtumaDAO = SessionManager.annaVarastotapahtumaDAO();
        Varastotapahtuma tapahtuma = new Varastotapahtuma(tpiste.Toimipiste_id, tuote.Tuote_id, maara, hinta, selite, kaynti_id, asiakas_id, tyontekija_id);
        // Maksaja_id is only assigned when a payer is given; otherwise it keeps whatever the
        // Varastotapahtuma constructor set.
        if (maksaja != null) tapahtuma.Maksaja_id = maksaja.Asiakas_id;
        tapahtuma.Vastakirjaus_id = vastakirjaus_id;
        LastSavedId = ((IGeneerinenDAO<Varastotapahtuma>)varastotapahtumaDAO).tallenna(tapahtuma);

        return 0;
    }

    /**
     * Palauttaa varaston, joka on saman tuotteen ja toimipisteen (varastossa)
     */
    public static Varasto FindStock(Tuote tuote, Toimipiste tpiste)
    {

        // Stays null when no record matches. Otherwise the first record matching both ids in list
        // order is returned.
        Varasto palautettava = null;

        IGeneerinenDAO<Varasto> varastoDAO = SessionManager.annaVarastoDAO();
        List<Varasto> lista = varastoDAO.annaKaikki();
        foreach (Varasto vli in lista)
        {
            if (tuote.Tuote_id == vli.Tuote_id && tpiste.Toimipiste_id == vli.Toimipiste_id)
            {
                palautettava = vli;
                break;
            }
        }

        return palautettava;
    }

    /**
         * Palauttaa kaikkien tuotteen tapahtumien summan (kaikista toimipisteistä) = koko maan kokonaissumman
         */
    public static int GetStockTotal(Tuote tuote)
    {
        IGeneerinenDAO<Varasto> varastoDAO = SessionManager.annaVarastoDAO();
        List<Varasto> lista = varastoDAO.annaKaikki();

        // Sums Varastossa over every office's record for this product, so a product with no
        // records gives 0.
        int summa = 0;

        foreach (Varasto vli in lista)
        {
            if (tuote.Tuote_id == vli.Tuote_id)
            {
                summa += vli.Varastossa;
            }
        }

        return summa;
    }

    /// <summary>
    /// Returns the list from annaKaikki as is, covering every product and office.
    /// </summary>
    public static List<Varasto> GetAllStock()
    {
        IGeneerinenDAO<Varasto> varastoDAO = SessionManager.annaVarastoDAO();
        return varastoDAO.annaKaikki();
    }

    public static void ShowError(Exception ex)
    {
        // The full exception text is logged before the dialog opens, and ShowDialog blocks until
        // the user closes it.
        logger.Error(ex.ToString());
        ErrorDialog dialog = new ErrorDialog(ex);
        dialog.ShowDialog();
    }
}
