using System;

partial class InvoiceForm
{
    /// <summary>
    /// Creates the controls that InvoiceForm*.cs declare.
    /// </summary>
    private void InitializeComponent()
    {
        throw new NotImplementedException();
    }
}
