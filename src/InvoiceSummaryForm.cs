using System;
using System.Collections.Generic;
using asiakashallinta;

/// <summary>
/// Summary of the invoices chosen in LedgerForm.
/// </summary>
public class InvoiceSummaryForm : CascadingForm
{
    public InvoiceSummaryForm(List<Lasku> laskut, List<Laskutapahtuma> laskutapahtumat, List<Maksusuoritus> suoritukset)
    {
        throw new NotImplementedException();
    }

    public InvoiceSummaryForm(List<Lasku> laskut, List<Laskutapahtuma> laskutapahtumat, List<Maksusuoritus> suoritukset, DateTime alku, DateTime loppu)
    {
        throw new NotImplementedException();
    }
}
