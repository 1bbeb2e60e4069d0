/*
 * Binds GeneerinenDAO to Laakari under IDoctorDao, adding only a static logger and no queries of
 * its own.
 */
using System;
using NHibernate;
using NHibernate.Linq;
using asiakashallinta;

public class LaakariDAO : GeneerinenDAO<Laakari>, IDoctorDao
{
    public LaakariDAO() { }

    private static log4net.ILog log = log4net.LogManager.GetLogger(((System.Type)(typeof(LaakariDAO))));
}
