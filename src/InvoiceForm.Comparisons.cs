/*
 * Comparison methods for sorting: invoice events and shipments newest first by swapping the
 * compared dates, employees by last name in ascending order.
 */
using System;
using log4net;
using asiakashallinta;

public partial class InvoiceForm : CascadingForm
{
    private static int CompareInvoiceEventsByDateDesc(Laskutapahtuma lt1, Laskutapahtuma lt2)
    {
        return lt2.Paivamaara.CompareTo(lt1.Paivamaara);
    }

    private static int CompareShipmentsByDateDesc(Lahete l1, Lahete l2)
    {
        return l2.Paivamaara.CompareTo(l1.Paivamaara);
    }

    private static int CompareEmployeesByLastName(Tyontekija t1, Tyontekija t2)
    {
        return t1.Sukunimi.CompareTo(t2.Sukunimi);
    }

    private static ILog log = LogManager.GetLogger(typeof(InvoiceForm));
}
