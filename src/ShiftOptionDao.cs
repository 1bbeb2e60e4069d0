using System;
using System.Collections.Generic;
using System.Data;
using asiakashallinta;

/// <summary>
/// SQLite data access for shift options.
/// </summary>
public class ShiftOptionDao : GeneerinenLokaaliDAO<Tyovuorovaihtoehto>, IShiftOptionDao
{
    /// <summary>
    /// Palauttaa listan loki-tietokannan muutoksista, joiden aikaleima on sama tai uudempi kuin annettu aikaleima.
    /// </summary>
    /// <param name="timestamp_in">DateTime-muotoinen aikaleima.</param>
    /// <returns>Listan muutetuista riveistä.</returns>
    public List<Tyovuorovaihtoehto> haeUudemmatTaiLokaalillaTimestampilla(DateTime timestamp_in)
    {
        // Returns the rows whose timestamp is equal to or later than timestamp_in, each built from
        // its DataRow.
        List<Tyovuorovaihtoehto> palautettavat = new List<Tyovuorovaihtoehto>();
        try
        {
            SqliteTableAccess AG = new SqliteTableAccess(typeof(Tyovuorovaihtoehto));
            DataTable dt = AG.SelectChangedSinceInclusive(timestamp_in);
            foreach (DataRow rivi in dt.Rows)
            {
                palautettavat.Add(new Tyovuorovaihtoehto(rivi));
            }
        }
        catch (Exception e)
        {
            throw e;
        }
        return palautettavat;
    }
}
