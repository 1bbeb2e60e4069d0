using System;

namespace asiakashallinta
{
    /// <summary>
    /// Pop-up window that holds the quick customer search and the customer preview.
    /// </summary>
    public class PikaAsiakasHakuForm : BrivavikFormPohja
    {
        public PikaAsiakasHakuForm()
        {
            throw new NotImplementedException();
        }

        public QuickCustomerSearch PikaAsiakasHaku { get; set; }

        public AsiakasEsikatselu AsiakasEsikatselu { get; set; }
    }
}
