/// <summary>
/// Groups of billed events, as stored in Laskutapahtuma.Tyyppi and Lisapalvelu.Tapahtuma_tyyppi
/// (1 = visit, the number the DAOs use for visit rows).
/// </summary>
public enum ELaskuRyhma
{
    KAYNTI = 1
}
