/*
 * Local data access for Laakari records; all behaviour comes from the generic base class.
 */
using asiakashallinta;

public class DoctorDao : GeneerinenLokaaliDAO<Laakari>, IDoctorDao
{
}
