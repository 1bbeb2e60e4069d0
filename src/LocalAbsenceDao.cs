using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using asiakashallinta;


/// <summary>
/// Oletuksena luokka Poissaolo on tietotyyppi
/// </summary>
public class LocalAbsenceDao : GeneerinenLokaaliDAO<Poissaolo>, IPoissaoloDAO, IGeneerinenDAO<Poissaolo> {

    /// <summary>
    /// Antaa joukon tekijän poissaoloja.
    /// </summary>
    /// <param name="tekija_id">Työntekijän käyttäjätunnus.</param>
    /// <returns>Työntekijän poissaolot.</returns>
    public List<Poissaolo> haeTekijalla(int tekija_id) {
        SqliteTableAccess yDAO = new SqliteTableAccess(typeof(Poissaolo));
        // Only absences that are not deleted are returned. The id is an int, so it is concatenated
        // into the condition as digits only.
        DataTable taulu = yDAO.Select("(tyontekija_id=" + tekija_id + " AND poistettu=0)");
        // The table is passed straight to the converter, with no empty or null check here.
        return AppHelpers.ToPoissaoloList(taulu);
    }


    /// <summary>
    /// Listaa päivän poissaolot.
    /// </summary>
    /// <param name="paivamaara">Päivä, jolta listataan poissaolot.</param>
    /// <returns>Vallitsevan päivän poissaolot.</returns>
    public List<Poissaolo> haePaivanPoissaolot(DateTime paivamaara) {
        SqliteTableAccess yDAO = new SqliteTableAccess(typeof(Poissaolo));
        // The comparison covers the date part only. Format "s" yields ISO 8601 text, for example
        // 2.3. 14:00 as yyyy-03-02T14:00:00, which SQLite date() reduces to the day.
        DataTable taulu = yDAO.Select("(DATE(alkaa)=date('"+paivamaara.ToString("s")+"') AND poistettu=0)");
        return AppHelpers.ToPoissaoloList(taulu);
    }

    /// <summary>
    /// Listaa tietyn viikon poissaolot.
    /// </summary>
    /// <param name="paivamaara">Viikon ensimmäisen päivän pvm.</param>
    /// <param name="loppu">Viikon viimeisen päivän pvm.</param>
    /// <returns>Päivämäärien viikon poissaolot.</returns>
    public List<Poissaolo> haeViikonPoissaolot(DateTime paivamaara,DateTime loppu) {
        SqliteTableAccess yDAO = new SqliteTableAccess(typeof(Poissaolo));
        // Both ends are inclusive and compared by day. An absence that starts on the last day
        // still matches at any time of that day.
        DataTable taulu = yDAO.Select("(DATE(alkaa) >= date('" + paivamaara.ToString("s") + "') AND DATE(alkaa) <= date('"+loppu.ToString("s")+"') AND poistettu=0)");
        return AppHelpers.ToPoissaoloList(taulu);
    }
}
