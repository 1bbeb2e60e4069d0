using System;
using System.Collections.Generic;
using asiakashallinta;

/// <summary>
/// One rating (arvio) of a customer.
/// </summary>
public class RatingForm : CascadingForm
{
    public RatingForm(CustomerForm asiakaslomake, Arvio arvio, List<Tyontekija> tyontekijat, List<Asiakasryhma> asiakasryhmat)
    {
        throw new NotImplementedException();
    }
}
