using System;
using asiakashallinta;

/// <summary>
/// Sales statistics.
/// </summary>
public class SalesStatisticsForm : CascadingForm
{
    public SalesStatisticsForm()
    {
        throw new NotImplementedException();
    }
}
