/*
 * Holds one invoice row as typed fields and converts it to and from a DataRow, so the same object
 * can be read from a table, edited and written back. Tyyppi decides which table Tapahtuma_id
 * points into: a visit, a stock event, a reservation or a service procedure, or none for a free
 * row. The sync overrides work together: annaRiippuvuudet names the types this row refers to,
 * paivitaRiippuvuus swaps a lokaaliId for its nettiId once such a record has been stored, and
 * onkoSynkronoitavissa holds the row back while any id is -2 or below. Computed properties derive
 * the decimal quantity and the net unit price, and tapahtumanTyyppi builds the display label by
 * looking up the linked record.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace asiakashallinta
{
    public class Laskutapahtuma : Tietotyyppi
    {
        // Tyyppi values, as the DAO queries use them (1, 2, 3 and 7 link Tapahtuma_id to the
        // source event). A row added by hand on the invoice is a free row (0); the
        // reimbursement row the invoice form builds is 6.
        public const int TAPAHTUMA_TUNTEMATON = 0;
        public const int MOVE_KAYNTI = 1;
        public const int MOVE_VARASTOTAPAHTUMA = 2;
        public const int MOVE_VARAUS = 3;
        public const int KORVAUS = 6;
        public const int MOVE_PALVELUN_TOIMENPIDE = 7;
        /// <summary>
        /// Value of poistettu for a deleted row; tapahtumanTyyppi compares the linked records'
        /// Poistettu against the literal 1 in the same sense.
        /// </summary>
        public const int POISTETTU_TOSI = 1;

        private int laskutapahtuma_id;
        private int lasku_id;
        private int asiakas_id;
        private int tapahtuma_id;
        private int isanta_id;
        private int maksaja_id;
        private int tyyppi; /* 0=Muu, 1=Käynti, 2=Myyntitapahtuma, 3=Varaus, 4=Kela-lähete, 5=Vanha sähköinen lähete, 6=Tuntematon, 7=Palvelunmyyntitapahtuma, 8=Lisäpalvelun myyntitapahtuma  */
        private double hinta;
        private int alv;
        private string selite;
        private DateTime aikatunniste;
        private int poistettu;
        private int ale_prosentti;
        private int maara;
        /// <summary>
        /// Holds only one tenth digit of the quantity; MaaraYht combines it with maara, so 2 and 5
        /// mean 2.5.
        /// </summary>
        private int maara_desimaalit;
        private int laskun_lahetys_tapa;
        /// <summary>
        /// Set to the current local time when the object is built, so a new row carries today's
        /// date; lueDataRow overwrites it with the stored value.
        /// </summary>
        private DateTime paivamaara = DateTime.Now;
        /// <summary>
        /// These public fields are neither written by annaDataRow nor read by lueDataRow, so they
        /// exist only in memory and are lost on a reload.
        /// </summary>
        public PalvelunToimenpide palvelunToimenpide;        
        public object liittyy;
        public bool uusi;
        public List<PalvelunToimenpide> palvelunToimenpiteet = new List<PalvelunToimenpide>();

        public Laskutapahtuma()
        {                        
            // A new row starts at the VAT rate in AppSettings.ProductVat, and selite starts empty
            // so the Selite.Length checks in tapahtumanTyyppi work; aikatunniste stays at
            // DateTime.MinValue until set.
            alv = AppSettings.ProductVat;
            selite = "";            
        }

        public Laskutapahtuma(DataRow row)
        {
            // Unlike the default constructor, no VAT or selite default is applied here, so every
            // column that lueDataRow reads must be present in the row.
            lueDataRow(row);
        }


        public override void lueDataRow(DataRow row)
        {
            // Each value goes through ToString before conversion: a DBNull column becomes an empty
            // string, which Convert.ToInt32 rejects with FormatException, and a missing column
            // name makes the DataRow indexer throw ArgumentException.
            this.Laskutapahtuma_id = Convert.ToInt32(row["laskutapahtuma_id"].ToString());
            this.Lasku_id = Convert.ToInt32(row["lasku_id"].ToString());
            this.Asiakas_id = Convert.ToInt32(row["asiakas_id"].ToString());
            this.Tapahtuma_id = Convert.ToInt32(row["tapahtuma_id"].ToString());
            this.Isanta_id = Convert.ToInt32(row["isanta_id"].ToString());
            this.Maksaja_id = Convert.ToInt32(row["maksaja_id"].ToString());
            this.Tyyppi = Convert.ToInt32(row["tyyppi"].ToString());
            this.Hinta = Convert.ToDouble(row["hinta"].ToString());
            this.Alv = Convert.ToInt32(row["alv"].ToString());
            // Assigned through the property, so a stored text longer than 200 characters is cut on
            // load.
            this.Selite = row["selite"].ToString();
            this.Aikatunniste = Convert.ToDateTime(row["aikatunniste"]);
            this.Poistettu = Convert.ToInt32(row["poistettu"].ToString());
            this.Ale_prosentti = Convert.ToInt32(row["ale_prosentti"].ToString());
            this.Maara = Convert.ToInt32(row["maara"].ToString());
            this.Maara_desimaalit = Convert.ToInt32(row["maara_desimaalit"].ToString());
            this.Laskun_lahetys_tapa = Convert.ToInt32(row["laskun_lahetys_tapa"].ToString());
            this.Paivamaara = Convert.ToDateTime(row["paivamaara"]);
        }

        public override DataRow annaDataRow()
        {
            // Uses the table SessionManager.annaTaulu returns for this type, so the row gets that
            // table's schema.
            return annaDataRow(SessionManager.annaTaulu(this.GetType()));
        }

        public override DataRow annaDataRow(DataTable taulu)
        {
            // NewRow gives a detached row that fits the table's schema but is not in its Rows; the
            // caller must add it if it should be stored.
            DataRow tietorivi = taulu.NewRow();
            tietorivi["laskutapahtuma_id"] = this.laskutapahtuma_id;
            tietorivi["lasku_id"] = this.lasku_id;
            tietorivi["asiakas_id"] = this.asiakas_id;
            tietorivi["tapahtuma_id"] = this.tapahtuma_id;
            tietorivi["isanta_id"] = this.isanta_id;
            tietorivi["maksaja_id"] = this.maksaja_id;
            tietorivi["tyyppi"] = this.tyyppi;
            tietorivi["hinta"] = this.hinta;
            tietorivi["alv"] = this.alv;
            tietorivi["selite"] = this.selite;
            // The "s" pattern writes yyyy-MM-ddTHH:mm:ss with no fractions of a second and no time
            // zone, so a timestamp read back can differ from the in-memory value by its
            // milliseconds.
            tietorivi["aikatunniste"] = this.aikatunniste.ToString("s");
            tietorivi["poistettu"] = this.poistettu;
            tietorivi["ale_prosentti"] = this.ale_prosentti;
            tietorivi["maara"] = this.maara;
            tietorivi["maara_desimaalit"] = this.maara_desimaalit;
            tietorivi["laskun_lahetys_tapa"] = this.laskun_lahetys_tapa;
            tietorivi["paivamaara"] = this.paivamaara.ToString("s");

            return tietorivi;
        }

        public override int annaId()
        {
            return this.laskutapahtuma_id;
        }

        public override void asetaId(int uusiId)
        {
            // Writes the field directly, without going through the Laskutapahtuma_id setter.
            this.laskutapahtuma_id = uusiId;
        }

        public override string annaIdSarakkeenNimi()
        {
            return "Laskutapahtuma_id";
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
            // Each branch rewrites only the ids that point at the given type and still hold
            // lokaaliId; the others are left as they are.
            if (riippuvuusTyyppi == typeof(Asiakas))
            {
                if (this.Asiakas_id == lokaaliId)
                {
                    this.Asiakas_id = nettiId;
                }
                // Separate checks, so a row where the customer is also the payer gets both ids
                // rewritten in one call.
                if (this.Maksaja_id == lokaaliId)
                {
                    this.Maksaja_id = nettiId;
                }                
            }            
            else if (riippuvuusTyyppi == typeof(Lasku))
            {
                if (this.Lasku_id == lokaaliId)
                {
                    this.Lasku_id = nettiId;
                }
            }
            else if (riippuvuusTyyppi == typeof(Kaynti))
            {
                // Tapahtuma_id means a different table for each tyyppi, so the type must match
                // too: a row with tyyppi 2 and Tapahtuma_id 5 is left unchanged when a Kaynti with
                // local id 5 gets a new id.
                if (this.tyyppi == 1 && this.Tapahtuma_id == lokaaliId)
                {
                    this.Tapahtuma_id = nettiId;
                }
            }
            else if (riippuvuusTyyppi == typeof(Varastotapahtuma))
            {
                if (this.tyyppi == 2 && this.Tapahtuma_id == lokaaliId)
                {
                    this.Tapahtuma_id = nettiId;
                }
            }
            else if (riippuvuusTyyppi == typeof(Varaus))
            {
                if (this.tyyppi == 3 && this.Tapahtuma_id == lokaaliId)
                {
                    this.Tapahtuma_id = nettiId;
                }
            }
            else if (riippuvuusTyyppi == typeof(PalvelunToimenpide))
            {
                if (this.tyyppi == 7 && this.Tapahtuma_id == lokaaliId)
                {
                    this.Tapahtuma_id = nettiId;
                }
            }
            else if (riippuvuusTyyppi == typeof(Laskutapahtuma))
            {
                // Isanta_id refers to another Laskutapahtuma, so stored rows of this same type can
                // change this row.
                if (this.Isanta_id == lokaaliId)
                {
                    this.Isanta_id = nettiId;
                }
            }
        }

        /// <summary>
        /// The list matches the branches of paivitaRiippuvuus one to one; a type added there must
        /// be added here as well.
        /// </summary>
        public override List<Type> annaRiippuvuudet()
        {
            List<Type> lista = new List<Type>();
            lista.Add(typeof(Asiakas));
            lista.Add(typeof(Lasku));
            lista.Add(typeof(Kaynti));
            lista.Add(typeof(Varastotapahtuma));
            lista.Add(typeof(Varaus));
            lista.Add(typeof(Laskutapahtuma));
            lista.Add(typeof(PalvelunToimenpide));
            return lista;
        }

        public override bool onkoSynkronoitavissa()
        {
            // Ids of -1, 0 and above pass; if any of the five ids is -2 or lower, for example
            // Lasku_id -3, the result is false.
            return (this.Lasku_id > -2 && this.Asiakas_id > -2 && this.Tapahtuma_id > -2 && this.Isanta_id > -2 && this.Maksaja_id > -2);
        }

        public override string[] annaRiippuvuudellaWhere(Type tyyppi, int id)
        {
            if (tyyppi == typeof(Asiakas))
            {
                // Returns the same condition twice: once on bare column names and once with the
                // "olio." prefix, for queries that use that alias.
                string[] filteri = new string[2];
                filteri[0] = "Asiakas_id = " + id + " OR Maksaja_id = " + id;
                filteri[1] = "olio.Asiakas_id = " + id + " OR olio.Maksaja_id = " + id;
                return filteri;
            }
            // Rows are filtered by a dependency only for Asiakas; for every other type the caller
            // gets null.
            return null;
        }

        
        #region Getterit ja setterit

        public int Laskutapahtuma_id
        {
            get { return this.laskutapahtuma_id; }
            // Every setter in this region routes its value through AppHelpers.NullSafeSetter
            // before storing it.
            set { laskutapahtuma_id = AppHelpers.NullSafeSetter(value); }
        }
        public int Lasku_id
        {
            get { return this.lasku_id; }
            set { lasku_id = AppHelpers.NullSafeSetter(value); }
        }
        public int Asiakas_id
        {
            get { return this.asiakas_id; }
            set { asiakas_id = AppHelpers.NullSafeSetter(value); }
        }
        public int Tapahtuma_id
        {
            get { return this.tapahtuma_id; }
            set { tapahtuma_id = AppHelpers.NullSafeSetter(value); }
        }
        public int Isanta_id
        {
            get { return this.isanta_id; }
            set { isanta_id = AppHelpers.NullSafeSetter(value); }
        }
        public int Maksaja_id
        {
            get { return this.maksaja_id; }
            set { maksaja_id = AppHelpers.NullSafeSetter(value); }
        }
        public int Tyyppi
        {
            get { return this.tyyppi; }
            set { tyyppi = AppHelpers.NullSafeSetter(value); }
        }
        public double Hinta
        {
            get { return this.hinta; }
            set { hinta = AppHelpers.NullSafeSetter(value); }
        }
        public int Alv
        {
            get { return this.alv; }
            set { alv = AppHelpers.NullSafeSetter(value); }
        }
        public string Selite
        {
            get { return this.selite; }
            set 
            { 
                selite = AppHelpers.NullSafeSetter(value);
                // Keeps at most 200 characters: a 250-character text keeps its first 200 and drops
                // the remaining 50.
                if (selite.Length > 200)
                {
                    selite = selite.Substring(0, 200);
                }
            }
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
        public int Ale_prosentti
        {
            get { return this.ale_prosentti; }
            set { ale_prosentti = AppHelpers.NullSafeSetter(value); }
        }
        public int Maara
        {
            get { return this.maara; }
            set { maara = AppHelpers.NullSafeSetter(value); }
        }
        public int Maara_desimaalit
        {
            get { return this.maara_desimaalit; }
            set { maara_desimaalit = AppHelpers.NullSafeSetter(value); }
        }
        public int Laskun_lahetys_tapa
        {
            get { return this.laskun_lahetys_tapa; }
            set { laskun_lahetys_tapa = AppHelpers.NullSafeSetter(value); }
        }
        public DateTime Paivamaara
        {
            get { return this.paivamaara; }
            set { paivamaara = AppHelpers.NullSafeSetter(value); }
        }

        #endregion Getterit ja setterit

        #region Laskennalliset ominaisuudet

        public double MaaraYht
        {
            get
            {
                double yht = this.maara;
                // maara 2 and maara_desimaalit 5 give 2 + 5 / 10.0 = 2.5; dividing by 10.0 keeps
                // the result in floating point.
                yht = yht + (this.maara_desimaalit / 10.0);
                return yht;
            }
            // The int cast drops the fraction toward zero, and Convert.ToInt32 rounds the
            // remaining tenths: 2.5 gives 2 and 5, while 2.57 gives 2 and 6, read back as 2.6.
            set { maara = (int) AppHelpers.NullSafeSetter(value); maara_desimaalit = Convert.ToInt32((value - maara) * 10); }
        }

        public double VerotonAlennettuKplHinta
        {
            // Hinta is taken as the VAT-inclusive total for the whole quantity; the discount is
            // applied first, then VAT is removed, then the total is split by quantity.
            get
            {
                // Example: Hinta 124 with 10 % off is 111.6, divided by 1.24 for 24 % VAT gives
                // 90, and with MaaraYht 2 the unit price is 45.
                double alennettuHinta = this.Hinta * (1 - ((double) this.Ale_prosentti / (double) 100));
                double verotonHinta = alennettuHinta / (1 + ((double) Alv / (double) 100));
                // With a zero quantity this double division gives Infinity, or NaN when the price
                // is also zero, rather than an exception.
                double verotonKplHinta = verotonHinta / this.MaaraYht;
                return verotonKplHinta;
            }
        }

        #endregion

        public override string ToString()
        {
            // Passes true, so a free row's own selite is shown when it has one.
            return tapahtumanTyyppi(true);
        }

        /* Palauttaa tapahtuman tyypin kuvauksen. */
        public string tapahtumanTyyppi(bool naytaSelite)
        {
            // Types 0, 8 and 9 use selite as their label when asked and it is not empty; 1, 2 and
            // 3 describe the linked record; 4 to 7 return a fixed translated label.
            if (this.tyyppi == 0)
            {
                if (naytaSelite && this.Selite.Length > 0) return this.Selite;
                else return Language.Translate("Laskutapahtuma", "tyyppi_0");
            }
            else if (this.tyyppi == 1)
            {
                Kaynti k = null;
                // The loaded list in Staattiset is searched when it exists; only when it is null
                // is the record fetched through the local DAO. An id missing from a loaded list is
                // not looked up in the DAO.
                if (Staattiset.kayntiLista != null)
                {
                    foreach (Kaynti kTemp in Staattiset.kayntiLista)
                    {
                        if (this.Tapahtuma_id == kTemp.Kaynti_id)
                        {
                            k = kTemp;
                            break;
                        }
                    }
                }
                else
                {
                    VisitRepository kDao = Staattiset.kayntiLokaaliDao;
                    k = kDao.annaIdlla(this.Tapahtuma_id);
                }
                // If the visit cannot be found, only the bare type label is returned.
                if (k == null) return Language.Translate("Laskutapahtuma", "tyyppi_1");                             
                string esi = "";
                // A linked record marked deleted gets the translated "poistettu" word in front of
                // the label.
                if (k.Poistettu == 1) esi = Language.Translate("Yleiset", "poistettu") + " ";                                                            
                return esi + Language.Translate("Laskutapahtuma", "tyyppi_1") + ", " + k.ToString();
            }
            else if (this.tyyppi == 2)
            {
                Varastotapahtuma mt = null;
                if (Staattiset.varastotapahtumaLista != null)
                {
                    foreach (Varastotapahtuma mtTemp in Staattiset.varastotapahtumaLista)
                    {
                        if (mtTemp.Varastotapa_id == this.Tapahtuma_id)
                        {
                            mt = mtTemp;
                            break;
                        }
                    }
                }
                else
                {
                    StockTransactionRepository mtDao = Staattiset.varastotapaLokaaliDao;
                    mt = mtDao.annaIdlla(this.Tapahtuma_id);
                }
                if (mt == null) return Language.Translate("Laskutapahtuma", "tyyppi_2");
                string esi = "";
                if (mt.Poistettu == 1) esi = Language.Translate("Yleiset", "poistettu") + " ";                                                            
                return esi + Language.Translate("Laskutapahtuma", "tyyppi_2") + ", " + mt.ToString();
            }
            else if (this.tyyppi == 3)
            {
                Varaus v = null;
                if (Staattiset.varausLista != null)
                {
                    foreach (Varaus vTemp in Staattiset.varausLista)
                    {
                        if (vTemp.Varaus_id == this.Tapahtuma_id)
                        {
                            v = vTemp;
                            break;
                        }
                    }
                }
                else
                {
                    ReservationDao vDao = Staattiset.varausLokaaliDao;
                    v = vDao.annaIdlla(this.Tapahtuma_id);
                }
                if (v == null) return Language.Translate("Laskutapahtuma", "tyyppi_3");
                string esi = "";
                if (v.Poistettu == 1) esi = Language.Translate("Yleiset", "poistettu") + " ";
                // A reservation is described by its start date in short format and the name of the
                // service that SessionManager.annaPalvelu returns for its Palvelu_id.
                esi = esi + Language.Translate("Laskutapahtuma", "tyyppi_3") + ", " + v.Aika_alkaa.ToShortDateString() + ", " + SessionManager.annaPalvelu(v.Palvelu_id).Nimi;
                return esi;
            }
            else if (this.tyyppi == 4)
            {
                return Language.Translate("Laskutapahtuma", "tyyppi_4");
            }
            else if (this.tyyppi == 5)
            {
                return Language.Translate("Laskutapahtuma", "tyyppi_5");
            }
            else if (this.tyyppi == 6)
            {
                return Language.Translate("Laskutapahtuma", "tyyppi_6");
            }
            else if (this.tyyppi == 7)
            {
                return Language.Translate("Laskutapahtuma", "tyyppi_7");
            }
            else if (this.tyyppi == 8)
            {
                if (naytaSelite && this.Selite.Length > 0) return this.Selite;
                else return Language.Translate("Laskutapahtuma", "tyyppi_8");
            }
            else if (this.tyyppi == 9)
            {
                if (naytaSelite && this.Selite.Length > 0) return this.Selite;
                else return Language.Translate("Laskutapahtuma", "tyyppi_9");
            }
            else
            {
                // Any other value, including negatives, gets the translated label for an unknown
                // type.
                return Language.Translate("Laskutapahtuma", "tyyppi_tuntematon");
            }
        }
    }
}
