/*
 * Two enums: a customer-kind filter for customer searches and a set of save styles. Neither
 * assigns explicit numbers to its plain members, so each one's default value is its first member.
 */
namespace asiakashallinta
{
    public enum HaeAsiakasTyypit
    {
        Kaikki,
        VainMaarittelemattomat,
        VainHenkilot,
        VainYritykset,
        VainElaimet,
        MaarittelemattomatJaHenkilot,
        MaarittelemattomatJaYritykset,
        MaarittelemattomatJaElaimet,

        // The same values under the names the customer DAOs switch on (Tyyppi 0-3).
        Asiakkaat = VainMaarittelemattomat,
        /// <summary>
        /// Aliases share values with the names above, so an alias and its counterpart cannot both
        /// be case labels in one switch, and ToString on such a value may return either name.
        /// </summary>
        Yhteistyotahot = VainHenkilot,
        Lahettavat = VainYritykset,
        Maksajat = VainElaimet,
        Asiakkaat_ja_yhteystyotahot = MaarittelemattomatJaHenkilot,
        Asiakkaat_ja_lahettavat = MaarittelemattomatJaYritykset,
        Asiakkaat_ja_maksajat = MaarittelemattomatJaElaimet,
        Maksaja = VainMaarittelemattomat,
        Omistaja = VainHenkilot,
        Potilas = VainYritykset,
        Tyontekija = VainElaimet,
        Muu = MaarittelemattomatJaHenkilot,
        Maksaja_Potilas = MaarittelemattomatJaYritykset,
        Maksaja_Tyontekija = MaarittelemattomatJaElaimet
    }

    public enum Tallennustyyli
    {
        LiitaTallentamattaKantaan,
        LiitaJaTallennaKantaan,
        TallennaJaIlmoita,
        Tallenna
    }
}
