using asiakashallinta;

/// <summary>
/// Local opening-hours data access. Each branch is meant to have a single active opening-hours
/// record.
/// </summary>
public class LocalOpeningHoursDao : GeneerinenLokaaliDAO<Aukiolo>, IOpeningHoursDao, IGeneerinenDAO<Aukiolo>
{
    /// <summary>
    /// Tallentaa aukiolon. Jos toimipisteen aukiolot on jo määrätty, on vain uusin aukiolo voimassa.
    /// </summary>
    /// <param name="aukiolo">Tallennettava aukiolo.</param>
    /// <returns>Returns 1 onnistui, 0 epäonnistui.</returns>
    public override int tallenna(Aukiolo aukiolo)
    {
        // The record is saved first, then every other non-deleted opening-hours record of the
        // same branch is soft-deleted.
        int palaute = base.tallenna(aukiolo);
        foreach (Aukiolo a in annaKaikki())
        {
            if (a.Poistettu != 1 && a.Toimipiste_id == aukiolo.Toimipiste_id && a.Aukiolo_id != aukiolo.Aukiolo_id)
            {
                a.Poistettu = 1;
                // The base update is called directly to avoid recursing into this override.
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

        // After the update, every other active record of the branch is soft-deleted. The updated
        // record is kept because its Aukiolo_id is skipped.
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
