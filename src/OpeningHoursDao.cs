using log4net;
using asiakashallinta;

/// <summary>
/// Server opening-hours data access with the same one-active-record-per-branch rule as the local
/// version.
/// </summary>
public class OpeningHoursDao : GeneerinenDAO<Aukiolo>, IOpeningHoursDao, IGeneerinenDAO<Aukiolo>
{
    private static ILog log = LogManager.GetLogger(typeof(OpeningHoursDao));

    /// <summary>
    /// Tallentaa aukiolon. Jos toimipisteen aukiolot on jo määrätty, on vain uusin aukiolo voimassa.
    /// </summary>
    /// <param name="aukiolo">Tallennettava aukiolo.</param>
    /// <returns>Returns 1 onnistui, 0 epäonnistui.</returns>
    public override int tallenna(Aukiolo aukiolo)
    {
        // Saves the record, then soft-deletes the other active records of the same branch.
        int palaute = base.tallenna(aukiolo);
        foreach (Aukiolo a in annaKaikki())
        {
            if (a.Poistettu != 1 && a.Toimipiste_id == aukiolo.Toimipiste_id && a.Aukiolo_id != aukiolo.Aukiolo_id)
            {
                a.Poistettu = 1;
                // base.paivita is called so that this class's paivita override does not run again
                // for each older record.
                base.paivita(a);
            }
        }

        return palaute;
    }

    /// <summary>
    /// Päivittää yhden toimipisteen aukiolon eikä muita, jotka on määrätty aiemmin.
    /// </summary>
    /// <param name="aukiolo">Päivitettävä aukiolo.</param>
    public override void paivita(Aukiolo aukiolo)
    {
        base.paivita(aukiolo);

        // Every other active record of the same branch is flagged deleted, while the updated
        // record itself stays active.
        foreach (Aukiolo a in annaKaikki())
        {
            if (a.Poistettu != 1 && a.Toimipiste_id == aukiolo.Toimipiste_id && a.Aukiolo_id != aukiolo.Aukiolo_id)
            {
                a.Poistettu = 1;
                base.paivita(a);
            }
        }
    }


}
