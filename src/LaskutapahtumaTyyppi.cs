/// <summary>
/// Values of Laskutapahtuma.Tyyppi for the rows the ledger adds to an overdue invoice; the DAOs
/// look these rows up with the same numbers (haeViivastyskorko: 8, haeHuomautuslisa: 9).
/// </summary>
public static class LaskutapahtumaTyyppi
{
    public const int Viivastyskorko = 8;
    public const int Maksuhuomautuslisa = 9;
}
