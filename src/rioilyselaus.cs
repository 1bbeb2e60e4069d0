using System;
using asiakashallinta;

/// <summary>
/// Kela direct reimbursement search.
/// </summary>
public class rioilyselaus : CascadingForm
{
    public rioilyselaus()
    {
        throw new NotImplementedException();
    }
}
