/*
 * Searches Tilaus records through NHibernate by free-text words, optionally limited to a date
 * range. luoHakuString turns the search text into an HQL where clause with named parameters, and
 * asetaHakuParametrit binds those parameters. Both must get the same text so that it splits into
 * the same words and the parameter names line up. Session and transaction handling follows the
 * other NHibernate DAOs: two attempts to begin, reset and rollback on error, and a close in
 * finally.
 */
using System.Collections.Generic;
using System;

namespace asiakashallinta
{
	public class TilausDAO : GeneerinenDAO<Tilaus>, ITilausDAO
	{
		private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(TilausDAO));
		
		/// <summary>
		/// Both date bounds are inclusive. haku must not be null, and an empty haku skips the text
		/// search and filters by date only.
		/// </summary>
		public List<Tilaus> annaValilta(string haku, DateTime alku, DateTime loppu) {
			List<Tilaus> lista = new List<Tilaus>();
			NHibernate.ISession s = null;
			NHibernate.ITransaction tx = null;
			System.Collections.IList tiedot = null;
			try {
				s = SessionManager.CurrentSession;
				for (int i = 0; i < 2; i++) {
					try {
						tx = s.BeginTransaction();
						break;
					} catch (Exception e) {
						log.Error(e.Message);
						SessionRecovery.Instance.Reconnect();
					}
				}
				string hqlQuery = "from asiakashallinta.Tilaus as tt where tt.Paivamaara >= :alku and tt.Paivamaara <= :loppu";
				if (haku.Length > 0) {
					// The date condition is appended after the word groups, so all of the words
					// and the range must match together.
					hqlQuery = luoHakuString(haku) + " and tt.Paivamaara >= :alku and tt.Paivamaara <= :loppu";
				}
				NHibernate.IQuery q = s.CreateQuery(hqlQuery);
				if (haku.Length > 0) {
					asetaHakuParametrit(q, haku);
				}
				// The dates are bound as typed parameters after the search parameters; the order
				// of binding does not matter because every parameter is named.
				q.SetParameter("alku", alku, NHibernate.NHibernateUtil.DateTime);
				q.SetParameter("loppu", loppu, NHibernate.NHibernateUtil.DateTime);
				tiedot = q.List();
				tx.Commit();
			} catch (Exception e) {
				SessionManager.ResetSession();
				if (tx != null) tx.Rollback();
				throw e;
			} finally {
				SessionManager.CloseSession();
			}
			foreach (Tilaus tt in tiedot) {
				lista.Add(tt);
			}
			return lista;
		}
		
		/// <summary>
		/// With an empty haku, every Tilaus is returned.
		/// </summary>
		public List<Tilaus> haeHakusanalla(string haku) {
			List<Tilaus> lista = new List<Tilaus>();
			NHibernate.ISession s = null;
			NHibernate.ITransaction tx = null;
			System.Collections.IList tiedot = null;
			try {
				s = SessionManager.CurrentSession;
				for (int i = 0; i < 2; i++) {
					try {
						tx = s.BeginTransaction();
						break;
					} catch (Exception e) {
						log.Error(e.Message);
						SessionRecovery.Instance.Reconnect();
					}
				}
				string hqlQuery = "from asiakashallinta.Tilaus as tt";
				if (haku.Length > 0) {
					hqlQuery = luoHakuString(haku);
				}
				NHibernate.IQuery q = s.CreateQuery(hqlQuery);
				if (haku.Length > 0) {
					asetaHakuParametrit(q, haku);
				}
				tiedot = q.List();
				tx.Commit();
			} catch (Exception e) {
				SessionManager.ResetSession();
				if (tx != null) tx.Rollback();
				throw e;
			} finally {
				SessionManager.CloseSession();
			}
			foreach (Tilaus tt in tiedot) {
				lista.Add(tt);
			}
			return lista;
		}
		
		/// <summary>
		/// Each space-separated word becomes one parenthesized group, and the groups are joined
		/// with and, so every word must match. Inside a group the word may match either the
		/// customer or the payer. That id must belong to an Asiakas whose name fields or Teksti6
		/// contain the word (:hakuN), or whose Teksti7 equals it exactly (:tarkkaN). "abc 123"
		/// gives two groups, one using :haku0/:tarkka0 and one using :haku1/:tarkka1.
		/// </summary>
		private string luoHakuString(string hakuteksti) {
			string hqlQuery = "from asiakashallinta.Tilaus as tt where ";
			string[] temp = hakuteksti.Split(' ');
			for (int i = 0; i < temp.Length; i++) {
				string haku = ":haku" + i;
				string tarkka = ":tarkka" + i;
				// When this setting is on, the street address and post office are also matched by
				// contains, and the postal code by exact value.
				if (AppSettings.Lomake_hae_myos_osoitteesta) {
					hqlQuery += " ( tt.Asiakas_id in ( select asiakas.Asiakas_id " +
						" from asiakashallinta.Asiakas as asiakas where asiakas.Etunimi like " + haku +
						" or asiakas.Sukunimi like " + haku +
						" or asiakas.Teksti6 like " + haku +
						" or asiakas.Teksti7 = " + tarkka +
						" or asiakas.DbLahiosoite like " + haku +
						" or asiakas.DbPostinumero = " + tarkka +
						" or asiakas.DbPostipaikka like " + haku + " ) " +
						" or tt.Maksaja_id in ( select asiakas.Asiakas_id " +
						" from asiakashallinta.Asiakas as asiakas where asiakas.Etunimi like " + haku +
						" or asiakas.Sukunimi like " + haku +
						" or asiakas.Teksti6 like " + haku +
						" or asiakas.Teksti7 = " + tarkka +
						" or asiakas.DbLahiosoite like " + haku +
						" or asiakas.DbPostinumero = " + tarkka +
						" or asiakas.DbPostipaikka like " + haku + " ) ) ";
				} else {
					hqlQuery += " ( tt.Asiakas_id in ( select asiakas.Asiakas_id " +
						" from asiakashallinta.Asiakas as asiakas where asiakas.Etunimi like " + haku +
						" or asiakas.Sukunimi like " + haku +
						" or asiakas.Teksti6 like " + haku +
						" or asiakas.Teksti7 = " + tarkka + " ) " +
						" or tt.Maksaja_id in ( select asiakas.Asiakas_id " +
						" from asiakashallinta.Asiakas as asiakas where asiakas.Etunimi like " + haku +
						" or asiakas.Sukunimi like " + haku +
						" or asiakas.Teksti6 like " + haku +
						" or asiakas.Teksti7 = " + tarkka + " ) ) ";
				}
				if (i < temp.Length - 1) {
					hqlQuery += " and ";
				}
			}
			return hqlQuery;
		}
		
		/// <summary>
		/// Binds :hakuN to the word wrapped in % for a contains match and :tarkkaN to the bare
		/// word; for "abc 123", haku0 is "%abc%" and tarkka1 is "123". Split(' ') keeps empty
		/// entries, so two spaces in a row give an empty word whose "%%" pattern matches any
		/// non-null value.
		/// </summary>
		private void asetaHakuParametrit(NHibernate.IQuery q, string hakuteksti) {
			string[] temp = hakuteksti.Split(' ');
			for (int i = 0; i < temp.Length; i++) {
				q.SetString("haku" + i, "%" + temp[i] + "%");
				q.SetString("tarkka" + i, temp[i]);
			}
		}
		
	}
}
