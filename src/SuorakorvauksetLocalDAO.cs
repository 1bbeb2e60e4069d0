/*
 * Two Suorakorvaus DAOs behind DirectDebitRepository: one on GeneerinenLokaaliDAO, one on
 * GeneerinenDAO that also declares a static logger.
 */
using System;
using NHibernate;
using NHibernate.Linq;
using asiakashallinta;

public class SuorakorvausLokaaliDAO : GeneerinenLokaaliDAO<Suorakorvaus>, DirectDebitRepository
{
    public SuorakorvausLokaaliDAO() { }
}

public class SuorakorvausDAO : GeneerinenDAO<Suorakorvaus>, DirectDebitRepository
{
    public SuorakorvausDAO() { }

    private static log4net.ILog log = log4net.LogManager.GetLogger(((System.Type)(typeof(SuorakorvausDAO))));
}
