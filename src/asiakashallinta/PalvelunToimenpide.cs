/*
 * Holds one service procedure record and converts it to and from a DataRow, in the same way as
 * Laskutapahtuma. A procedure can be built empty, from a stored row, or from a
 * LahetteenToimenpide, whose code, name and reimbursement it copies. For synchronisation it
 * depends on Kaynti, Lisapalvelu and LahetteenToimenpide: annaRiippuvuudet names them,
 * paivitaRiippuvuus rewrites the matching id, and onkoSynkronoitavissa holds the record back while
 * any of those three ids is -2 or below.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace asiakashallinta
{
    /* 
 * Tämä luokka kuvaa palvelun toimenpidettä. Palvelun toimenpide
 * liitetään lähtökohtaisesti yhteen käyntitapahtumaan ja yhteen
 * laskuun.
 * */
    public class PalvelunToimenpide : Tietotyyppi
    {
        private int id;
        private int lahetteenToimenpide_id;
        private int kaynti_id;
        private int lisapalvelu_id;
        private string koodi;
        private string nimi;
        private double korvaus;
        /// <summary>
        /// No constructor sets this field, so it stays 0 until lueDataRow or the Tulostettu setter
        /// changes it.
        /// </summary>
        private int tulostettu;
        private DateTime aikatunniste;
        private int poistettu;

        /// <summary>
        /// Public and not part of the DataRow, so it is kept only in memory.
        /// </summary>
        public Lahete lahete;
        
        /* Oletusmuodostin. */
        public PalvelunToimenpide()
        {
            // tulostettu and aikatunniste are left at their defaults, 0 and DateTime.MinValue.
            this.id = 0;
            this.lahetteenToimenpide_id = 0;
            this.kaynti_id = 0;
            this.lisapalvelu_id = 0;
            this.koodi = "";
            this.nimi = "";
            this.korvaus = 0;
            this.poistettu = 0;
        }

        /* Muodostin, joka mahdollistaa tietoriviltä luomisen. */
        public PalvelunToimenpide(DataRow rivi)
        {
            this.lueDataRow(rivi);
        }

        public PalvelunToimenpide(LahetteenToimenpide ltpide)
        {
            // Copies the code, name and reimbursement, and keeps the link only through the source
            // procedure's Id; Kaynti_id and Lisapalvelu_id stay 0 until assigned.
            this.Id = 0;
            this.LahetteenToimenpide_id = ltpide.Id;
            this.Kaynti_id = 0;
            this.Lisapalvelu_id = 0;
            this.Koodi = ltpide.Koodi;
            this.Nimi = ltpide.Nimi;
            this.Korvaus = ltpide.Korvaus;
            this.Poistettu = 0;
        }

        public override DataRow annaDataRow()
        {
            // Passing null makes the overload below fetch the table for this type from
            // SessionManager.
            return this.annaDataRow(null);
        }

        public override DataRow annaDataRow(DataTable taulu)
        {
            if (taulu == null)
            {
                taulu = SessionManager.annaTaulu(this.GetType());
            }
            // The new row is detached from the table; the caller must add it to Rows if it should
            // be stored.
            DataRow tietorivi = taulu.NewRow();
            tietorivi["id"] = this.id;
            tietorivi["lahetteen_toimenpide_id"] = this.lahetteenToimenpide_id;
            tietorivi["kaynti_id"] = this.kaynti_id;
            tietorivi["lisapalvelu_id"] = this.lisapalvelu_id;
            tietorivi["koodi"] = this.koodi;
            tietorivi["nimi"] = this.nimi;
            tietorivi["korvaus"] = this.korvaus;
            tietorivi["tulostettu"] = this.tulostettu;
            tietorivi["poistettu"] = this.poistettu;
            // Written in the "s" pattern, which drops fractions of a second and any time zone.
            tietorivi["aikatunniste"] = this.aikatunniste.ToString("s");
            return tietorivi;
        }

        public override void lueDataRow(DataRow luettava)
        {
            this.Nimi = luettava["nimi"].ToString();
            this.Koodi = luettava["koodi"].ToString();
            // A DBNull column turns into an empty string, which Convert.ToInt32 rejects with
            // FormatException; a missing column makes the indexer throw ArgumentException.
            this.Id = Convert.ToInt32(luettava["id"].ToString());
            this.Kaynti_id = Convert.ToInt32(luettava["kaynti_id"].ToString());
            this.Lisapalvelu_id = Convert.ToInt32(luettava["lisapalvelu_id"].ToString());
            this.Korvaus = Convert.ToDouble(luettava["korvaus"].ToString());
            this.Tulostettu = Convert.ToInt32(luettava["tulostettu"].ToString());
            this.Poistettu = Convert.ToInt32(luettava["poistettu"].ToString());
            this.Aikatunniste = Convert.ToDateTime(luettava["aikatunniste"]);
            this.LahetteenToimenpide_id = Convert.ToInt32(luettava["lahetteen_toimenpide_id"].ToString());
        }

        public override int annaId()
        {
            return this.id;
        }

        public override void asetaId(int uusiId)
        {
            // Sets the field directly, without the Id setter.
            this.id = uusiId;
        }

        public override DateTime annaAikatunniste()
        {
            return this.aikatunniste;
        }

        public override int annaPoistettu()
        {
            return this.poistettu;
        }

        public override void asetaAikatunniste(DateTime uusiAikatunniste)
        {
            this.aikatunniste = uusiAikatunniste;
        }

        public override void paivitaRiippuvuus(Type riippuvuusTyyppi, int lokaaliId, int nettiId)
        {
            // The three checks are separate ifs, but one type can match only one of them, so a
            // call changes at most one id.
            if (riippuvuusTyyppi == typeof(Kaynti))
            {
                if (this.Kaynti_id == lokaaliId)
                {
                    this.Kaynti_id = nettiId;
                }
            }
            if (riippuvuusTyyppi == typeof(Lisapalvelu))
            {
                if (this.Lisapalvelu_id == lokaaliId)
                {
                    this.Lisapalvelu_id = nettiId;
                }
            }            
            if (riippuvuusTyyppi == typeof(LahetteenToimenpide))
            {
                if (this.LahetteenToimenpide_id == lokaaliId)
                {
                    this.LahetteenToimenpide_id = nettiId;
                }
            }           
        }

        /// <summary>
        /// Must list the same types that paivitaRiippuvuus handles.
        /// </summary>
        public override List<Type> annaRiippuvuudet()
        {
            List<Type> lista = new List<Type>();
            lista.Add(typeof(Kaynti));
            lista.Add(typeof(Lisapalvelu));
            lista.Add(typeof(LahetteenToimenpide));            
            return lista;
        }

        public override bool onkoSynkronoitavissa()
        {
            // Ids of -1, 0 or above pass; if Lisapalvelu_id is -2, for example, the procedure is
            // not yet synchronisable.
            return (this.kaynti_id > -2 && this.Lisapalvelu_id > -2 && this.LahetteenToimenpide_id > -2);
        }

        #region Getterit ja setterit

        public int Id
        {
            get { return this.id; }
            set { id = AppHelpers.NullSafeSetter(value); }
        }
        public int LahetteenToimenpide_id
        {
            get { return this.lahetteenToimenpide_id; }
            set {lahetteenToimenpide_id = AppHelpers.NullSafeSetter(value); }
        }
        public int Kaynti_id
        {
            get { return this.kaynti_id; }
            set { kaynti_id = AppHelpers.NullSafeSetter(value); }
        }
        public int Lisapalvelu_id
        {
            get { return this.lisapalvelu_id; }
            set { lisapalvelu_id = AppHelpers.NullSafeSetter(value); }
        }
        public string Koodi
        {
            get { return this.koodi; }
            set { koodi = AppHelpers.NullSafeSetter(value); }
        }
        public string Nimi
        {
            get { return this.nimi; }
            set { nimi = AppHelpers.NullSafeSetter(value); }
        }
        public double Korvaus
        {
            get { return this.korvaus; }
            set { korvaus = AppHelpers.NullSafeSetter(value); }
        }
        public int Tulostettu
        {
            get { return this.tulostettu; }
            set { tulostettu = AppHelpers.NullSafeSetter(value); }
        }
        public DateTime Aikatunniste
        {
            get { return this.aikatunniste; }
            set { aikatunniste = AppHelpers.NullSafeSetter(value); }
        }
        public int Poistettu
        {
            get { return this.poistettu; }
            set { poistettu = AppHelpers.NullSafeSetter(value); }
        }

        #endregion
    }
}
