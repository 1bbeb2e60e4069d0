using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
    public class Poissaolo : Tietotyyppi
    {
        int poissaolo_id;
        int tyontekija_id;
        DateTime alkaa;
        DateTime paattyy;
        string lisatietoja;
        DateTime aikatunniste;
        int poistettu;

        /// <summary>
        /// Standardikonstruktori, luo uuden tietueen joka ei ole tietokannassa
        /// </summary>
        public Poissaolo()
        {
            // An id of -1 marks a record that does not exist in the database yet; it keeps that
            // value until asetaId assigns a real one.
            poissaolo_id = -1;
            poistettu = 0;
        }

        /// <summary>
        /// Standardikonstruktori datataulukon row-otuksella
        /// </summary>
        public Poissaolo(DataRow row)
        {
            // Everything comes from the row, so the -1 id default of the parameterless constructor
            // does not apply here.
            lueDataRow(row);
        }

        /// <summary>
        /// Lukee DataRow-otuksen attribuuteiksi
        /// </summary>
        /// <param name="row">DataRow-otus, josta tiedot halutaan lukea</param>
        public override void lueDataRow(DataRow row)
        {
            // Every column is read through ToString and then converted, so a DBNull value becomes
            // an empty string and the conversion throws rather than leaving a default.
            this.Poissaolo_id = Convert.ToInt32(row["poissaolo_id"].ToString());
            this.Tyontekija_id = Convert.ToInt32(row["tyontekija_id"].ToString());
            this.Alkaa = Convert.ToDateTime(row["alkaa"].ToString());
            this.Paattyy = Convert.ToDateTime(row["paattyy"].ToString());
            // A DBNull in lisatietoja is read as an empty string, not null.
            this.Lisatietoja = row["lisatietoja"].ToString();
            this.Aikatunniste = Convert.ToDateTime(row["aikatunniste"].ToString());
            this.Poistettu = Convert.ToInt32(row["poistettu"].ToString());

        }

        /// <summary>
        /// Palauttaa DataRow-otuksen, joka sisältää tämän poissaoloilmoituksen tiedot
        /// </summary>
        /// <returns>Palauttaa DataRow-otuksen, joka sisältää tämän poissaoloilmoituksen
        /// tiedot</returns>
        public override DataRow annaDataRow()
        {
            // The row follows the table layout returned for this type, so a column missing from
            // that table makes the indexer below throw.
            return annaDataRow(SessionManager.annaTaulu(this.GetType()));
        }

        /// <summary>
        /// Rakentaa annetun taulun rakenteen mukaisen DataRow-otuksen tästä
        /// Poissaolo-otuksesta ja palauttaa sen
        /// </summary>
        /// <param name="taulu">Taulu, mistä DataRow-otus halutaan luoda identtinen taulun 
        /// kanssa</param>
        /// <returns>DataRow-otus, johon on sijoitettu tämän otuksen tiedot</returns>
        public override DataRow annaDataRow(DataTable taulu)
        {
            // The new row is not added to the table; the caller decides whether to add it.
            DataRow row = taulu.NewRow();

            row["poissaolo_id"] = this.poissaolo_id;
            row["tyontekija_id"] = this.tyontekija_id;
            // Dates are written in the sortable "s" pattern, so the column holds text like
            // 2011-03-05T08:30:00 and keeps no fractional seconds or time zone; lueDataRow reads
            // that text back with Convert.ToDateTime.
            row["alkaa"] = this.alkaa.ToString("s");
            row["paattyy"] = this.paattyy.ToString("s");
            row["lisatietoja"] = this.lisatietoja;
            row["aikatunniste"] = this.aikatunniste.ToString("s");
            row["poistettu"] = this.poistettu;

            return row;
        }

        /// <summary>
        /// Palauttaa tämän poissaoloilmoituksen tunnisteen
        /// </summary>
        /// <returns>Palauttaa tämän poissaoloilmoituksen tunnisteen</returns>
        public override int annaId()
        {
            return poissaolo_id;
        }
        /// <summary>
        /// Asettaa poissaoloilmoitukselle tunnistenumeron
        /// </summary>
        /// <param name="uusiId">Uusi tunnistenumero</param>
        public override void asetaId(int uusiId)
        {
            poissaolo_id = uusiId;
        }
        /// <summary>
        /// Palauttaa poissaoloilmoituksen tunnisteen sarakkeen nimen 
        /// </summary>
        /// <returns>Palauttaa poissaoloilmoituksen tunnisteen sarakkeen nimen </returns>
        public override string annaIdSarakkeenNimi()
        {
            // The name differs in case from the row column "poissaolo_id" that the other methods
            // use.
            return "Poissaolo_id";
        }

        /// <summary>
        /// Palauttaa otuksen aikatunnisteen
        /// </summary>
        /// <returns>Palauttaa otuksen aikatunnisteen</returns>
        public override DateTime annaAikatunniste()
        {
            return aikatunniste;
        }

        /// <summary>
        /// Palauttaa poissaoloilmoituksen poistetun arvon
        /// </summary>
        /// <returns>Palauttaa poissaoloilmoituksen poistetun arvon</returns>
        public override int annaPoistettu()
        {
            return poistettu;
        }

        /// <summary>
        /// Asettaa otukselle aikatunnisteen
        /// </summary>
        /// <param name="uusiAikatunniste">Otuksen uusi aikatunniste</param>
        public override void asetaAikatunniste(DateTime uusiAikatunniste)
        {
            this.aikatunniste = uusiAikatunniste;
        }

        /// <summary>
        /// Päivittää poissaoloilmoituksen tyontekija-id:n (tyontekija_id) uuteen arvoon, 
        /// jos riippuvuus on Tyontekija ja nykyinen tyontekija_id on sama kuin lokaali id
        /// </summary>
        /// <param name="riippuvuusTyyppi">tyyppi, josta tämä otus riippuu (Tyontekija)</param>
        /// <param name="lokaaliId">Riippuvuuden aiempi, paikallinen id</param>
        /// <param name="nettiId">Riippuvuuden uusi id</param>
        public override void paivitaRiippuvuus(Type riippuvuusTyyppi, int lokaaliId, int nettiId)
        {
            // Only the Tyontekija dependency is handled; a matching local id is swapped for the
            // server id so the absence points at the same employee after that employee has been
            // sent.
            if (riippuvuusTyyppi == typeof(Tyontekija) && this.Tyontekija_id == lokaaliId)
            {
                this.Tyontekija_id = nettiId;
            }
        }

        /// <summary>
        /// Palauttaa tyypit, joista tämä olio riippuu.
        /// </summary>
        /// <returns>Palauttaa tyypit, joista tämä olio riippuu.</returns>
        public override List<Type> annaRiippuvuudet()
        {
            List<Type> lista = new List<Type>();
            // Tyontekija is the only dependency, which matches the single case that
            // paivitaRiippuvuus handles.
            lista.Add(typeof(Tyontekija));
            return lista;
        }

        /// <summary>
        /// Palauttaa onko tämä otus lähetyskelpoinen (eli sillä ei ole paikallisia 
        /// riippuvuuksia (Tyontekija-id == -2))
        /// </summary>
        /// <returns></returns>
        public override bool onkoSynkronoitavissa()
        {
            // Returns true only while the employee reference is above -2, so an absence whose
            // employee still carries a local-only id of -2 or lower is held back until
            // paivitaRiippuvuus replaces it with the server id.
            return this.Tyontekija_id > -2;
        }

        //Rivin sisältö
        public override string ToString()
        {
            // Only the start date is shown as the row text; the end date and notes are left out.
            return this.Alkaa.ToShortDateString();
        }

        #region Getterit ja Setterit
        public DateTime Aikatunniste
        {
            get { return aikatunniste; } 
            set { aikatunniste = AppHelpers.NullSafeSetter(value); } 
        }

        public string Lisatietoja
        {
            get { return lisatietoja; }
            set { lisatietoja = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Alkaa
        {
            get { return alkaa; }
            set { alkaa = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Paattyy
        {
            get { return paattyy; }
            set { paattyy = AppHelpers.NullSafeSetter(value); }
        }

        public int Tyontekija_id
        {
            get { return tyontekija_id; }
            set { tyontekija_id = AppHelpers.NullSafeSetter(value); }
        }

        public int Poissaolo_id
        {
            get { return poissaolo_id; }
            set { poissaolo_id = AppHelpers.NullSafeSetter(value); }
        }

        public int Poistettu
        {
            get { return poistettu; }
            set { poistettu = AppHelpers.NullSafeSetter(value); }
        }
        #endregion
    }
}
