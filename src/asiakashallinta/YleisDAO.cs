/*
 * Generic DAO for any Tietotyyppi, using only GeneerinenDAO behaviour.
 */
namespace asiakashallinta {
    internal class YleisDAO<T> : GeneerinenDAO<T>, IGeneerinenDAO<T> where T : Tietotyyppi, new() {
        public YleisDAO() {}
    }
}
