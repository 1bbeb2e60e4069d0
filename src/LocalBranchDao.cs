/*
 * All data access for Toimipiste comes from the inherited GeneerinenLokaaliDAO base.
 */
using asiakashallinta;

public class LocalBranchDao : GeneerinenLokaaliDAO<Toimipiste>, BranchDao2, IGeneerinenDAO<Toimipiste> {
    public LocalBranchDao() {}
}
