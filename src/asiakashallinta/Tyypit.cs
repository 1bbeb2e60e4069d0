namespace asiakashallinta
{
    /// <summary>
    /// Which customer kinds a search returns; the combined values add undefined customers to one
    /// kind.
    /// </summary>
    public enum HaeAsiakasTyypit
    {
        Kaikki,
        VainMaarittelemattomat,
        VainHenkilot,
        VainYritykset,
        VainElaimet,
        MaarittelemattomatJaHenkilot,
        MaarittelemattomatJaYritykset,
        MaarittelemattomatJaElaimet
    }

    /// <summary>
    /// How a save is carried out: whether the object is only attached or also written to the
    /// database, and whether the change is announced.
    /// </summary>
    public enum Tallennustyyli
    {
        LiitaTallentamattaKantaan,
        LiitaJaTallennaKantaan,
        TallennaJaIlmoita,
        Tallenna
    }
}
