using System;
using System.Collections.Generic;
using System.Data;
using asiakashallinta;

/// <summary>
/// SQLite data access for work groups.
/// </summary>
public class WorkGroupDao : GeneerinenLokaaliDAO<Tyoryhma>, IWorkGroupDao
{
    /// <summary>
    /// Palauttaa listan loki-tietokannan muutoksista, joiden aikaleima on sama tai uudempi kuin annettu aikaleima.
    /// </summary>
    /// <param name="timestamp_in">DateTime-muotoinen aikaleima.</param>
    /// <returns>Listan muutetuista riveistä.</returns>
    public List<Tyoryhma> haeUudemmatTaiLokaalillaTimestampilla(DateTime timestamp_in)
    {
        // Timestamps equal to timestamp_in are included. Each row is turned into a Tyoryhma
        // through its DataRow constructor.
        List<Tyoryhma> palautettavat = new List<Tyoryhma>();
        try
        {
            SqliteTableAccess AG = new SqliteTableAccess(typeof(Tyoryhma));
            DataTable dt = AG.SelectChangedSinceInclusive(timestamp_in);
            foreach (DataRow rivi in dt.Rows)
            {
                palautettavat.Add(new Tyoryhma(rivi));
            }
        }
        catch (Exception e)
        {
            throw e;
        }
        return palautettavat;
    }
}
