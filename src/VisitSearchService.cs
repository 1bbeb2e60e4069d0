/*
 * Searches visits by a space-separated word list and a date range, limited by the current user's
 * customer view level. The matching visits come back as a DataTable wrapped in a Hakuluokka. Each
 * row gets two name columns, filled from the employee list and from a customer lookup done for
 * that row.
 */
using System;
using System.Collections.Generic;
using asiakashallinta;
using log4net;
using System.Data;




public class VisitSearchService  {
	
        private SearchForm liittyy;
	

        public VisitSearchService(SearchForm kayntihakulomake) {
            this.liittyy = kayntihakulomake;
        }

        public Hakuluokka Search(String hakuteksti, DateTime eka, DateTime toka) {
            
            //haetaan käynnit sanalistalla tietokannasta
            String[] sanat = hakuteksti.Split(new char[] { ' ' }); //haetaan sanat
            // Splitting on ' ' alone turns consecutive spaces into empty entries, e.g. "a  b"
            // becomes "a", "", "b"; Trim then only strips other whitespace such as tabs.
            for (int i=0; i<sanat.Length; i++)
                sanat[i] = sanat[i].Trim();    //poistetaan turhat välit
            IKayntiDAO kayntiDao = SessionManager.annaKayntiDAO();
            List<Kaynti> tulosLista = new List<Kaynti>();

            // At level 0 or below the query is skipped, so tulosLista stays empty and is still
            // converted.
            if (AccessControl2.GetCustomerViewLevel(0) > 0) {
                try {

                    List<int> tyontekijaIdt = new List<int>();
                    // At level 1 the list holds just the logged-in employee's id; higher levels
                    // pass it empty.
                    if (AccessControl2.GetCustomerViewLevel(0) == 1 && SessionManager.LoggedInEmployee != null)
                        tyontekijaIdt.Add(SessionManager.LoggedInEmployee.Tyontekija_id);

                    tulosLista = kayntiDao.haeSanalla(sanat, eka, toka, tyontekijaIdt);

                }
                catch (Exception ex) {
                    throw ex;
                }
            }
	
            DataTable tulos = AppHelpers.ToDataTable(tulosLista);

            //Haetaan käynnille hierojan nimi ja asiakkaan nimi
            //lisätään sarakkeet, hierojan nimi ja käyttäjätunnus tuloshakuun
            DataColumn hier = new DataColumn();
            DataColumn asiakas = new DataColumn();
            hier.DataType = System.Type.GetType("System.String");
            hier.ColumnName = "hierojan_nimi";
            asiakas.DataType = System.Type.GetType("System.String");
            asiakas.ColumnName = "asiakkaan_nimi";
            // When ToDataTable returns null, no columns are added and Olio ends up null.
            if (tulos != null) {
                tulos.Columns.Add(hier);
                tulos.Columns.Add(asiakas);
                //asettaa sarakkeet näkyville seuraavassa järjestyksessä:
                tulos.Columns["hierojan_nimi"].SetOrdinal(0);
                tulos.Columns["asiakkaan_nimi"].SetOrdinal(1);

                List<Tyontekija> tyontekijat = SessionManager.GetEmployees();

                CustomerDao2 dat = new CustomerDao2();
                foreach (DataRow row in tulos.Rows) {
                    // Every employee is scanned for each row; if none matches, hierojan_nimi stays
                    // DBNull.
                    foreach (Tyontekija hierooja in tyontekijat) {
                        if (hierooja.Tyontekija_id == (int)row["tyontekija_id"])
                            row["hierojan_nimi"] = hierooja.ToString();
                    }
                    // One customer lookup per row; a missing customer gets the placeholder text
                    // instead.
                    Asiakas asiakas1 = dat.annaIdlla((int)row["asiakas_id"]);
                    if (asiakas1 == null)
                        row["asiakkaan_nimi"] = "(ei löytynyt)";
                    else row["asiakkaan_nimi"] = asiakas1.ToString();
                }
            }

            // Only Olio is set; Teksti and Luku keep their default values.
            Hakuluokka h = new Hakuluokka();
            h.Olio = tulos;
            return h;
        }

        /// <summary>
        /// Clears the form reference so the service no longer holds the form.
        /// </summary>
        public void Detach() {
            this.liittyy = null;
        }

        // The ILog for logging
        private static readonly ILog log = LogManager.GetLogger(typeof(VisitSearchService));
}
