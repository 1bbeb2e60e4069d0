/*
 * Exposes the generic DAO over Asiakasryhma through the CustomerGroupDao interface, adding no
 * queries of its own.
 */
using System.Data.SqlClient;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.Connection;
using NHibernate.Type;
using NHibernate.Transaction;

using log4net;

using asiakashallinta;


    public class AsiakasryhmaDao : GeneerinenDAO<Asiakasryhma>, CustomerGroupDao
    {
	    private static ILog log = LogManager.GetLogger(typeof(AsiakasryhmaDao));

	    public AsiakasryhmaDao() {

	    }

    }
