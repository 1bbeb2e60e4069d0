/*
 * Reads the VarausKommentti records whose Paivamaara falls in a given range, through NHibernate.
 * It uses the same begin retry, session reset, rollback and close-in-finally handling as the other
 * NHibernate DAOs.
 */
using System.Collections.Generic;
using System;

namespace asiakashallinta
{
	public class VarausKommenttiDAO : GeneerinenDAO<VarausKommentti>, IVarausKommenttiDAO
	{
		private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(VarausKommenttiDAO));

		public List<VarausKommentti> haeValilta(DateTime alku, DateTime loppu) {
			List<VarausKommentti> lista = new List<VarausKommentti>();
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
				// The start is inclusive and the end exclusive, so back-to-back ranges, such as
				// one day and then the next, never return the same comment twice.
				string hqlQuery = "from asiakashallinta.VarausKommentti as kommentti where kommentti.Paivamaara >= :alku and kommentti.Paivamaara < :loppu";
				NHibernate.IQuery q = s.CreateQuery(hqlQuery);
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
			foreach (VarausKommentti tt in tiedot) {
				lista.Add(tt);
			}
			return lista;
		}
	}
}
