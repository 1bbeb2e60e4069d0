/*
 * Gives the same employee lookups and flag filtering as EmployeeDao, but over the
 * GeneerinenLokaaliDAO base. Login reads the matching row through SqliteTableAccess rather than
 * NHibernate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using asiakashallinta;
using NHibernate;

public class LocalEmployeeDao : GeneerinenLokaaliDAO<Tyontekija>, ITyontekijaDAO, IGeneerinenDAO<Tyontekija>
{


    public Tyontekija annaTyontekija(int id)
    {
        return annaTyontekija(id, false);
    }

    /// <summary>
    /// Returns null for a record flagged 1 unless myos_ei_ahssa is true.
    /// </summary>
    public Tyontekija annaTyontekija(int id, bool myos_ei_ahssa)
    {
        Tyontekija tyontekija = annaIdlla(id);

        //poista käytöstä olevat työntekijät normikäytössä
        if (!myos_ei_ahssa && tyontekija.Ei_nayteta_asiakashallinnassa == 1)
            return null;
        return tyontekija;
    }

    public override List<Tyontekija> annaKaikki()
    {
        return poistaEiAhssaNaytettavat(base.annaKaikki());
    }

    public override List<Tyontekija> annaKaikki(bool poistetut)
    {
        return poistaEiAhssaNaytettavat(base.annaKaikki(poistetut));
    }

    public List<Tyontekija> annaKaikki(bool poistetut, bool myos_ei_ahssa)
    {
        if(myos_ei_ahssa) {
            return base.annaKaikki(poistetut);
        }
        return poistaEiAhssaNaytettavat(base.annaKaikki(poistetut));
    }

    /// <summary>
    /// Keeps only records whose flag is exactly 0, in their original order.
    /// </summary>
    private List<Tyontekija> poistaEiAhssaNaytettavat(List<Tyontekija> vanhaLista)
    {
        List<Tyontekija> uusiLista = new List<Tyontekija>();
        foreach (Tyontekija tyontekija in vanhaLista)
        {
            if (tyontekija.Ei_nayteta_asiakashallinnassa == 0)
                uusiLista.Add(tyontekija);
        }
        return uusiLista;
    }

    public Tyontekija kirjauduSisaan(string tunnus, string salasana)
    {
        SqliteTableAccess xtirs = new SqliteTableAccess (typeof(Tyontekija));
        // A null input becomes an empty string. Single quotes are doubled so a value stays inside
        // its literal; for example, O'Neil becomes 'O''Neil'.
        System.Data.DataTable dt = xtirs.Select("Kayttajatunnus = '" + (tunnus ?? "").Replace("'", "''") + "' AND Salasana = '" + (salasana ?? "").Replace("'", "''") + "'");
        // A null table and an empty table both mean a failed login. Otherwise only the first row
        // is turned into a Tyontekija.
        if (dt == null)
            return null;
        if (dt.Rows.Count < 1)
            return null;
        return new Tyontekija(dt.Rows[0]);
    }

}
