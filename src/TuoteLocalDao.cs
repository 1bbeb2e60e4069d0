/*
 * Reads Tuote rows from a local SQLite table through SqliteTableAccess, either all of them or
 * those matching one search word, and converts the resulting DataTable with
 * AppHelpers.dataTableTuotelistaksi; a missing or empty table gives an empty list.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using asiakashallinta;
using log4net;
using System.Data;

public class TuoteLocalDao : GeneerinenLokaaliDAO<Tuote>, ITuoteDao
{
    /**
     * hakee kaikki tuotteet.
     **/
    public List<Tuote> GetAll(int limit)
    {
        SqliteTableAccess offlineHelper = new SqliteTableAccess(typeof(Tuote));

        DataTable dataTable = offlineHelper.SelectAll(limit);

        List<Tuote> lista = new List<Tuote>();

        // Null and row-less tables both return a new empty list, so callers never receive null.
        if (dataTable == null)
        {
            return lista;
        }
        else if (dataTable.Rows.Count == 0)
        {
            return lista;
        }
        else
        {
            return AppHelpers.dataTableTuotelistaksi(dataTable);
        }
    }

    public List<Tuote> haeSanalla(String haku, int limit)
    {
        SqliteTableAccess offlineHelper = new SqliteTableAccess(typeof(Tuote));

        // Doubling single quotes keeps the word inside the SQL string literal, so O'x becomes
        // O''x; a null word concatenates as empty text, which turns every pattern into a bare
        // wildcard.
        String suojattu = haku == null ? null : haku.Replace("'", "''");

        // Nimi matches the word anywhere, while Tuotekoodi and Viivakoodi match it only as a
        // prefix.
        String ehtolauseke = "Nimi LIKE '%" + suojattu + "%' OR Tuotekoodi LIKE '" + suojattu + "%' OR Viivakoodi LIKE '" + suojattu + "%'";

        DataTable dataTable = offlineHelper.Select(ehtolauseke, limit);

        List<Tuote> lista = new List<Tuote>();

        if (dataTable == null)
        {
            return lista;
        }
        else if (dataTable.Rows.Count == 0)
        {
            return lista;
        }
        else
        {
            return AppHelpers.dataTableTuotelistaksi(dataTable);
        }
    }
}
