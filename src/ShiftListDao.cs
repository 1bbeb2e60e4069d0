using System;
using System.Collections.Generic;
using System.Data;
using asiakashallinta;

/// <summary>
/// SQLite data access for shift lists.
/// </summary>
public class ShiftListDao : GeneerinenLokaaliDAO<Tyovuorolista>, IShiftListDao
{
    /// <summary>
    /// Palauttaa listan loki-tietokannan muutoksista, joiden aikaleima on sama tai uudempi kuin annettu aikaleima.
    /// </summary>
    /// <param name="timestamp_in">DateTime-muotoinen aikaleima.</param>
    /// <returns>Listan muutetuista riveistä.</returns>
    public List<Tyovuorolista> haeUudemmatTaiLokaalillaTimestampilla(DateTime timestamp_in)
    {
        // Returns the rows whose timestamp is equal to or later than timestamp_in, each built
        // through the DataRow constructor.
        List<Tyovuorolista> palautettavat = new List<Tyovuorolista>();
        try
        {
            SqliteTableAccess AG = new SqliteTableAccess(typeof(Tyovuorolista));
            DataTable dt = AG.SelectChangedSinceInclusive(timestamp_in);
            foreach (DataRow rivi in dt.Rows)
            {
                palautettavat.Add(new Tyovuorolista(rivi));
            }
        }
        catch (Exception e)
        {
            throw e;
        }
        return palautettavat;
    }
}
