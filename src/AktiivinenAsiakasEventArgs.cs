using System;
using asiakashallinta;

/// <summary>
/// The customer chosen as active (null: none) in SessionManager.AsiakasValittu and in the quick
/// customer search.
/// </summary>
public class AktiivinenAsiakasEventArgs : EventArgs
{
    public Asiakas AktiivinenAsiakas { get; set; }
}
