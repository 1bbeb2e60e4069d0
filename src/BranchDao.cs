/*
 * All data access for Toimipiste comes from the inherited GeneerinenDAO base.
 */
using log4net;
using asiakashallinta;

public class BranchDao : GeneerinenDAO<Toimipiste>, BranchDao2, IGeneerinenDAO<Toimipiste> {
    private static ILog log = LogManager.GetLogger(typeof(BranchDao));

    public BranchDao() {}
}
