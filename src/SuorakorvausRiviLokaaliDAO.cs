/*
 * Reads SuorakorvausRivi rows from SQLite through SqliteTableAccess by building filter text for
 * each lookup. Each method returns an empty list when the select gives null or no rows, and
 * otherwise converts the DataTable with AppHelpers.ToSuorakorvausRiviList. All four filters
 * require Poistettu=0.
 */
using System.Collections.Generic;
using System.Linq;
using NHibernate.Linq;
using log4net;
using NHibernate;
using System.Data;
using asiakashallinta;

public class SuorakorvausRiviLokaaliDAO : GeneerinenLokaaliDAO<SuorakorvausRivi>, ISuorakorvausRiviDAO
{
    /// <summary>
    /// Same filter as haeTapahtumalla with tyyppi fixed at 1.
    /// </summary>
    public List<SuorakorvausRivi> haeKaynnilla(int kaynti_id)
    {
        SqliteTableAccess Db = new SqliteTableAccess(typeof(SuorakorvausRivi));
        DataTable rivit = Db.Select("Tyyppi=1 and Tapahtuma_id=" + kaynti_id + " and Poistettu=0");
        List<SuorakorvausRivi> suorakorvausrivit = new List<SuorakorvausRivi>();
        if (rivit == null) return suorakorvausrivit;
        if (rivit.Rows.Count == 0) return suorakorvausrivit;
        return AppHelpers.ToSuorakorvausRiviList(rivit);
    }

    /// <summary>
    /// Example: tyyppi 2 and id 7 give the filter Tyyppi=2 and Tapahtuma_id=7 and Poistettu=0.
    /// </summary>
    public List<SuorakorvausRivi> haeTapahtumalla(int tyyppi, int id)
    {
        SqliteTableAccess Db = new SqliteTableAccess(typeof(SuorakorvausRivi));
        DataTable rivit = Db.Select("Tyyppi=" + tyyppi + " and Tapahtuma_id=" + id + " and Poistettu=0");
        List<SuorakorvausRivi> suorakorvausrivit = new List<SuorakorvausRivi>();
        if (rivit == null) return suorakorvausrivit;
        if (rivit.Rows.Count == 0) return suorakorvausrivit;
        return AppHelpers.ToSuorakorvausRiviList(rivit);
    }

    /// <summary>
    /// Rows whose Suorakorvaus_id is still 0.
    /// </summary>
    public List<SuorakorvausRivi> annaOdottavat()
    {
        SqliteTableAccess Db = new SqliteTableAccess(typeof(SuorakorvausRivi));
        DataTable rivit = Db.Select("Suorakorvaus_id = 0 and Poistettu = 0");
        List<SuorakorvausRivi> suorakorvausrivit = new List<SuorakorvausRivi>();
        if (rivit == null) return suorakorvausrivit;
        if (rivit.Rows.Count == 0) return suorakorvausrivit;
        return AppHelpers.ToSuorakorvausRiviList(rivit);
    }

    /// <summary>
    /// Rows belonging to the Suorakorvaus with the given id.
    /// </summary>
    public List<SuorakorvausRivi> annaSuorakorvauksenRivit(int id)
    {
        SqliteTableAccess Db = new SqliteTableAccess(typeof(SuorakorvausRivi));
        DataTable rivit = Db.Select("Suorakorvaus_id = " + id + " and Poistettu = 0");
        List<SuorakorvausRivi> suorakorvausrivit = new List<SuorakorvausRivi>();
        if (rivit == null) return suorakorvausrivit;
        if (rivit.Rows.Count == 0) return suorakorvausrivit;
        return AppHelpers.ToSuorakorvausRiviList(rivit);
    }

    public SuorakorvausRiviLokaaliDAO() { }
}
