/*
 * Loads and saves Muistio as a DataTable through GeneerinenLokaaliDAO for MuistionRivi,
 * MuistionSarake and MuistionSolu. Reading fetches all three tables and hands them to
 * AppHelpers.BuildMemoTable. Saving checks every cell first and writes only after all pass,
 * inserting new rows and writing their ids back into column 0 so their cells can point to them.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using System.Data;
using asiakashallinta;

public class MuistioLokaaliService : IMuistioStore
{
    public DataTable lueMuistio()
    {
        try
        {
            GeneerinenLokaaliDAO<MuistionRivi> muistionRivitDao = new GeneerinenLokaaliDAO<MuistionRivi>();
            GeneerinenLokaaliDAO<MuistionSarake> muistionSarakesDao = new GeneerinenLokaaliDAO<MuistionSarake>();
            GeneerinenLokaaliDAO<MuistionSolu> muistionSolutDao = new GeneerinenLokaaliDAO<MuistionSolu>();
            List<MuistionRivi> rivit = muistionRivitDao.annaKaikki();
            List<MuistionSarake> sarakkeet = muistionSarakesDao.annaKaikki();
            List<MuistionSolu> solut = muistionSolutDao.annaKaikki();
            DataTable muistio = AppHelpers.BuildMemoTable(sarakkeet, rivit, solut);
            return muistio;
        }
        catch (Exception e)
        {
            throw e;
        }
    }

    /// <summary>
    /// Expected layout: column 0 holds the MuistionRivi id, 0 for a row not yet stored; column 1 is
    /// not read; every column from 2 on holds a MuistionSolu.
    /// </summary>
    public void tallennaMuistio(DataTable muistio)
    {
        try
        {
            // Validation pass before any write: one bad cell aborts the save with nothing stored,
            // and a DBNull or any other non-MuistionSolu value fails the type check.
            for (int i = 0; i < muistio.Rows.Count; i++)
            {
                DataRow rivi = muistio.Rows[i];
                for (int j = 2; j < rivi.ItemArray.Length; j++)
                {
                    if (rivi[j].GetType() != typeof(MuistionSolu))
                    {
                        throw new Exception("Yritettiin tallentaa tietokantaan muistion solu jonka tyyppi on " + rivi[j].GetType().ToString() + " (rivi " + i + ", sarake " + j + ").");
                    }
                    MuistionSolu solu = (MuistionSolu)rivi[j];
                    // Sarake_id values 0 and -1 are both rejected.
                    if (solu.Sarake_id == 0 || solu.Sarake_id == -1)
                    {
                        throw new Exception("Yritettiin tallentaa tietokantaan muistion solu jossa virheellinen sarake_id " + solu.Sarake_id + " (rivi " + i + ", sarake " + j + ").");
                    }
                }
            }
            GeneerinenLokaaliDAO<MuistionRivi> muistionRivitDao = new GeneerinenLokaaliDAO<MuistionRivi>();
            GeneerinenLokaaliDAO<MuistionSolu> muistionSolutDao = new GeneerinenLokaaliDAO<MuistionSolu>();
            foreach (DataRow rivi in muistio.Rows)
            {
                // A row id of 0 leads to a new MuistionRivi being saved and its Id written into
                // column 0, so saving the same table again reuses that row instead of inserting
                // another.
                if ((int)rivi[0] == 0)
                {
                    MuistionRivi uusiRivi = new MuistionRivi();
                    muistionRivitDao.tallenna(uusiRivi);
                    rivi[0] = uusiRivi.Id;
                }
                for (int j = 2; j < rivi.ItemArray.Length; j++)
                {
                    MuistionSolu solu = (MuistionSolu)rivi[j];
                    // Every cell is relinked to its row's id, including rows created just above.
                    solu.Rivi_id = (int)rivi[0];
                    // Id 0 or -1 means insert; otherwise only cells flagged muokattu are updated,
                    // and the flag is cleared so the next save skips them.
                    if (solu.Id == 0 || solu.Id == -1)
                        muistionSolutDao.tallenna(solu);
                    else if (solu.muokattu)
                    {
                        muistionSolutDao.paivita(solu);
                        solu.muokattu = false;
                    }
                }
            }
        }
        catch (Exception e)
        {
            throw e;
        }
    }

    public MuistioLokaaliService() { }
}
