/*
 * Reads TilattuTuote objects through NHibernate with HQL, either for one order id or for a list of
 * orders. Both methods take the current session, try twice to begin a transaction, run the query
 * and commit. On any error they reset the session, roll back and rethrow, and the finally block
 * always closes the session. The untyped result list is copied into a typed list only after the
 * session is closed.
 */
using System.Collections.Generic;

namespace asiakashallinta
{
	public class TilattuTuoteDAO : GeneerinenDAO<TilattuTuote>, ITilattuTuoteDAO
	{
		private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(TilattuTuoteDAO));

		public List<TilattuTuote> annaTilauksella(int tilaus_id) {
			List<TilattuTuote> lista = new List<TilattuTuote>();
			NHibernate.ISession s = null;
			NHibernate.ITransaction tx = null;
			System.Collections.IList tiedot = null;
			try {
				s = SessionManager.CurrentSession;
				// At most two attempts: after a failed BeginTransaction the error is logged and
				// SessionRecovery reconnects before the second try.
				for (int i = 0; i < 2; i++) {
					try {
						tx = s.BeginTransaction();
						break;
					} catch (System.Exception e) {
						log.Error(e.Message);
						SessionRecovery.Instance.Reconnect();
					}
				}
				string hqlQuery = "from asiakashallinta.TilattuTuote as tr where tr.Tilaus_id = " + tilaus_id;
				tiedot = s.CreateQuery(hqlQuery).List();
				tx.Commit();
			} catch (System.Exception e) {
				// The session is reset before the transaction is rolled back, and the original
				// exception is then rethrown to the caller.
				SessionManager.ResetSession();
				if (tx != null) tx.Rollback();
				throw e;
			} finally {
				SessionManager.CloseSession();
			}
			foreach (TilattuTuote tt in tiedot) {
				lista.Add(tt);
			}
			return lista;
		}

		/// <summary>
		/// Metodi hakee kaikki Tilattu tuote rivit inputina annetuista tilauksista.
		/// </summary>
		public List<TilattuTuote> haeTilauksilla(List<Tilaus> lista)
		{
			// Returning early also keeps the query from ending with an empty IN () list.
			if(lista == null || lista.Count == 0)
				return new List<TilattuTuote>();
			
			List<TilattuTuote> tulos_lista = new List<TilattuTuote>();
			NHibernate.ISession s = null;
			NHibernate.ITransaction tx = null;
			System.Collections.IList tiedot = null;
			try {
				s = SessionManager.CurrentSession;
				for (int i = 0; i < 2; i++) {
					try {
						tx = s.BeginTransaction();
						break;
					} catch (System.Exception e) {
						log.Error(e.Message);
						SessionRecovery.Instance.Reconnect();
					}
				}
				string hqlQuery = "from asiakashallinta.TilattuTuote as tr where tr.Tilaus_id IN (";
				// Ids are joined with commas, so orders with ids 3 and 7 give "... where
				// tr.Tilaus_id IN (3,7)".
				for(int i = 0; i < lista.Count; i++) {
					hqlQuery += lista[i].Id;
					if(i < lista.Count - 1)
						hqlQuery += ",";
				}
				hqlQuery += ")";
				tiedot = s.CreateQuery(hqlQuery).List();
				tx.Commit();
			} catch (System.Exception e) {
				SessionManager.ResetSession();
				if (tx != null) tx.Rollback();
				throw e;
			} finally {
				SessionManager.CloseSession();
			}
			foreach (TilattuTuote tt in tiedot) {
				tulos_lista.Add(tt);
			}
			return tulos_lista;
		}
	}
}
