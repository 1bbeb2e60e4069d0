/// <summary>
/// Values of KirjanpitoTapahtuma.Tapahtuma_tyyppi: 1 purchase invoice, 2 purchase payment, 3 sales
/// invoice, 4 payment of a sales invoice (see KirjanpitoTapahtumatLomake.labelLinkki_Click).
/// </summary>
public static class KirjanpitoTapahtumaTyyppi
{
    public const int Maksusuoritus = 4;
}
