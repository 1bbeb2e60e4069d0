/*
 * Loads and saves Muistio as a DataTable through the session-based GeneerinenDAO for MuistionRivi,
 * MuistionSarake and MuistionSolu. Reading fetches every row of all three tables and builds the
 * table with AppHelpers.BuildMemoTable. Saving validates all cells before any write, then inserts
 * unsaved rows, puts their new ids into column 0, and inserts or updates the cells.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using System.Data;
using asiakashallinta;

public class MuistioService : IMuistioStore
{
    public DataTable lueMuistio()
    {
        try
        {
            GeneerinenDAO<MuistionRivi> muistionRivitDao = new GeneerinenDAO<MuistionRivi>();
            GeneerinenDAO<MuistionSarake> muistionSarakesDao = new GeneerinenDAO<MuistionSarake>();
            GeneerinenDAO<MuistionSolu> muistionSolutDao = new GeneerinenDAO<MuistionSolu>();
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
    /// Column 0 carries the MuistionRivi id, 0 for unsaved rows; column 1 is not read; columns 2
    /// onward must hold MuistionSolu objects.
    /// </summary>
    public void tallennaMuistio(DataTable muistio)
    {
        try
        {
            // Every cell is checked before anything is written, so a wrong type, including DBNull,
            // or a bad Sarake_id stops the save with nothing stored.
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
                    // A Sarake_id of 0 or -1 is refused.
                    if (solu.Sarake_id == 0 || solu.Sarake_id == -1)
                    {
                        throw new Exception("Yritettiin tallentaa tietokantaan muistion solu jossa virheellinen sarake_id " + solu.Sarake_id + " (rivi " + i + ", sarake " + j + ").");
                    }
                }
            }
            GeneerinenDAO<MuistionRivi> muistionRivitDao = new GeneerinenDAO<MuistionRivi>();
            GeneerinenDAO<MuistionSolu> muistionSolutDao = new GeneerinenDAO<MuistionSolu>();
            foreach (DataRow rivi in muistio.Rows)
            {
                // An unsaved row gets a new MuistionRivi, whose Id is written back into column 0
                // so a later save does not insert it again.
                if ((int)rivi[0] == 0)
                {
                    MuistionRivi uusiRivi = new MuistionRivi();
                    muistionRivitDao.tallenna(uusiRivi);
                    rivi[0] = uusiRivi.Id;
                }
                for (int j = 2; j < rivi.ItemArray.Length; j++)
                {
                    MuistionSolu solu = (MuistionSolu)rivi[j];
                    // Cells take the row id from column 0, which now also holds ids of rows just
                    // inserted.
                    solu.Rivi_id = (int)rivi[0];
                    // Id 0 or -1 inserts the cell; other cells are written only when muokattu is
                    // set, and the flag is reset afterwards.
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

    public MuistioService() { }
}
