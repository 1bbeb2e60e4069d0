/*
 * Handles data access for Maksusuoritus payment rows. An update to a cash entry (Kassa = 1) whose
 * sum has changed is not written in place: the stored row is flagged deleted and a copy carrying
 * the new values is saved. The copy is remembered, so the caller can fetch it with
 * annaKopioOsoitin right after paivita. The other methods select payments by invoice, by a list of
 * invoices or by cash date range, or read the cash total; the list lookups return an empty list
 * when nothing is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows;
using System.Web;
using log4net;
using asiakashallinta;

public class PaymentDao : GeneerinenLokaaliDAO<Maksusuoritus>, IMaksusuoritusDAO
{
    /// <summary>
    /// Holds the copy created by the latest paivita call, or null when that call made none. This is
    /// instance state, so it is only meaningful immediately after paivita on the same DAO.
    /// </summary>
    private Maksusuoritus kopioOsoitin = null;

    /// <summary>
    /// Returns the object saved by the most recent paivita, or null.
    /// </summary>
    public Maksusuoritus annaKopioOsoitin()
    {
        return kopioOsoitin;
    }

    /**
     * Päivitys ei korvaa summaa (kriittistä kassakirjanpidossa), vaan lisää uuden suorituksen
     */
    public override void paivita(Maksusuoritus maksusuoritus)
    {
        kopioOsoitin = null; //varsinainen päivitys ei luo kopiota
        if (maksusuoritus.Kassa == 1) //kassatapahtuman päivitys, luodaan uusi rivi
        {

            // Reloads the stored version by id to compare its Summa with the incoming one. If no
            // stored row is found, the update falls through to a plain base update.
            Maksusuoritus vanha = annaIdlla(maksusuoritus.Id);
            if (vanha != null && vanha.Summa != maksusuoritus.Summa) //trigger uuden luontiin, jos summa muuttunut
            {
                // Example: stored Summa 50, incoming 80. The 50 row is kept but flagged Poistettu
                // = 1, then a new row with 80 is saved, so both rows stay in the table.
                vanha.Poistettu = 1;
                base.paivita(vanha);
                if (maksusuoritus.Poistettu == 1) //kyseessä oli vain suorituksen poisto ilman korvaavaa
                    return;
                // The copy is built from the incoming object and saved with tallenna, so it
                // becomes a separate row rather than overwriting the flagged one.
                Maksusuoritus uusi = new Maksusuoritus(maksusuoritus);
                base.tallenna(uusi);
                // Only this path leaves kopioOsoitin non-null; it is reset at the start of every
                // paivita call.
                kopioOsoitin = uusi;
            }
            else //ei summamuutosta, normaali päivitys
            {                
                base.paivita(maksusuoritus);
            }
        }
        else //ei kassa, normaali päivitys
        {
            base.paivita(maksusuoritus);
        }
    }

    /// <summary>
    /// Returns the payments of one invoice, leaving out rows not marked Poistettu=0.
    /// </summary>
    public List<Maksusuoritus> haeLaskulla(int lasku_id)
    {
        SqliteTableAccess ltw = new SqliteTableAccess(typeof(Maksusuoritus));
        DataTable dt = ltw.Select("Lasku_id=" + lasku_id + " and Poistettu=0");

        if (dt == null)
            return new List<Maksusuoritus>();
        if (dt.Rows.Count == 0)
            return new List<Maksusuoritus>();
        return AppHelpers.ToMaksusuoritusList(dt);
    }

    public List<Maksusuoritus> haeLaskuilla(List<Lasku> laskut)
    {
        // This guard avoids building an empty "Lasku_id IN ()" clause.
        if (laskut == null || laskut.Count == 0)
            return new List<Maksusuoritus>();
        SqliteTableAccess ltw = new SqliteTableAccess(typeof(Maksusuoritus));

        // Example: invoices with ids 3 and 7 give "Lasku_id IN (3,7)". Unlike haeLaskulla, no
        // Poistettu filter is added, so flagged payments are returned too.
        String arvot = "Lasku_id IN (";
        for (int i = 0; i < laskut.Count; i++)
        {
            arvot += laskut[i].Lasku_id;
            if (i < laskut.Count - 1)
                arvot += ",";
        }
        arvot += ")";

        DataTable dt = ltw.Select(arvot);

        if (dt == null)
            return new List<Maksusuoritus>();
        if (dt.Rows.Count == 0)
            return new List<Maksusuoritus>();
        return AppHelpers.ToMaksusuoritusList(dt);
    }

    public List<Maksusuoritus> haeKassatapahtumat(DateTime alku, DateTime loppu)
    {
        SqliteTableAccess ltw = new SqliteTableAccess(typeof(Maksusuoritus));
        // Only cash entries are selected; BETWEEN includes both ends, and the dates are compared
        // as "s"-formatted strings.
        String ehto = "Kassa = 1 AND (Maksu_paiva BETWEEN \"" + alku.ToString("s") + "\" AND \"" + loppu.ToString("s") + "\")";
        DataTable dt = ltw.Select(ehto);

        if (dt == null)
            return new List<Maksusuoritus>();
        if (dt.Rows.Count == 0)
            return new List<Maksusuoritus>();
        return AppHelpers.ToMaksusuoritusList(dt);
    }

    /// <summary>
    /// The cash total is computed inside SqliteTableAccess.rahaaKassassa.
    /// </summary>
    public double rahaaKassassa()
    {
        SqliteTableAccess ltw = new SqliteTableAccess(typeof(Maksusuoritus));
        return ltw.rahaaKassassa();
    }
}
