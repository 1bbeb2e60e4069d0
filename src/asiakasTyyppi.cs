/// <summary>
/// Industry numbers (LicenseForm.Industry) that change how customers are handled. JUURI is
/// industry 7, the one with owners and their animals (customer type 3).
/// </summary>
public static class asiakasTyyppi
{
    public const int JUURI = 7;
}
