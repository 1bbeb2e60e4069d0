/*
 * Generic DAO for any Tietotyyppi, using only GeneerinenLokaaliDAO behaviour.
 */
namespace asiakashallinta {
    internal class YleisLokaaliDAO<T> : GeneerinenLokaaliDAO<T>, IGeneerinenDAO<T> where T : Tietotyyppi, new() {
        public YleisLokaaliDAO() {}
    }
}
