using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
    /// <summary>
    /// One debit or credit row of a ledger entry (Kp_tapahtuma_id) on an account (Tili_id).
    /// Automaattinen marks the rows the invoice forms build themselves (1, 2, 3), so saving the
    /// invoice again updates those rows; 0 = a row added by hand.
    /// </summary>
    public class KirjanpitoTapahtumaRivi : Tietotyyppi
    {
        /// <summary>
        /// A row starts with id 0 until asetaId or a loaded row sets it.
        /// </summary>
        private int id = 0;
        private int kp_tapahtuma_id;
        private int tili_id;
        private decimal debet;
        private decimal kredit;
        private int automaattinen;
        private int poistettu;
        private DateTime aikatunniste;

        /// <summary>
        /// The account object when the caller already has it; not stored.
        /// </summary>
        public KirjanpitoTili tili;

        public KirjanpitoTapahtumaRivi()
        {
        }

        public KirjanpitoTapahtumaRivi(DataRow rivi)
        {
            lueDataRow(rivi);
        }

        public override void lueDataRow(DataRow rivi)
        {
            this.Id = Convert.ToInt32(rivi["id"].ToString());
            this.Kp_tapahtuma_id = Convert.ToInt32(rivi["kp_tapahtuma_id"].ToString());
            this.Tili_id = Convert.ToInt32(rivi["tili_id"].ToString());
            // Amounts are read back from their text form into decimal.
            this.Debet = Convert.ToDecimal(rivi["debet"].ToString());
            this.Kredit = Convert.ToDecimal(rivi["kredit"].ToString());
            this.Automaattinen = Convert.ToInt32(rivi["automaattinen"].ToString());
            this.Poistettu = Convert.ToInt32(rivi["poistettu"].ToString());
            this.Aikatunniste = Convert.ToDateTime(rivi["aikatunniste"].ToString());
        }

        public override DataRow annaDataRow()
        {
            return annaDataRow(SessionManager.annaTaulu(GetType()));
        }

        /// <summary>
        /// Debet and Kredit are stored in Double columns.
        /// </summary>
        public override DataRow annaDataRow(DataTable taulu)
        {
            DataRow rivi = taulu.NewRow();

            rivi["id"] = this.id;
            rivi["kp_tapahtuma_id"] = this.kp_tapahtuma_id;
            rivi["tili_id"] = this.tili_id;
            // The decimal is cast to double for the column. A double keeps about 15 significant
            // digits, so longer amounts are rounded when written.
            rivi["debet"] = (double)this.debet;
            rivi["kredit"] = (double)this.kredit;
            rivi["automaattinen"] = this.automaattinen;
            rivi["poistettu"] = this.poistettu;
            rivi["aikatunniste"] = this.aikatunniste.ToString("s");

            return rivi;
        }

        public override int annaId()
        {
            return id;
        }

        public override void asetaId(int uusiId)
        {
            id = uusiId;
        }

        public override DateTime annaAikatunniste()
        {
            return aikatunniste;
        }

        public override int annaPoistettu()
        {
            return poistettu;
        }

        public override void asetaAikatunniste(DateTime uusiAikatunniste)
        {
            aikatunniste = uusiAikatunniste;
        }

        public override void paivitaRiippuvuus(Type tyyppi, int lokaaliId, int nettiId)
        {
            // A row depends on its entry and its account. Each is remapped only when the changed
            // record's type matches.
            if (tyyppi == typeof(KirjanpitoTapahtuma))
            {
                if (this.Kp_tapahtuma_id == lokaaliId)
                {
                    this.Kp_tapahtuma_id = nettiId;
                }
            }
            else if (tyyppi == typeof(KirjanpitoTili))
            {
                if (this.Tili_id == lokaaliId)
                {
                    this.Tili_id = nettiId;
                }
            }
        }

        public override List<Type> annaRiippuvuudet()
        {
            List<Type> lista = new List<Type>();
            // The two types handled by paivitaRiippuvuus.
            lista.Add(typeof(KirjanpitoTapahtuma));
            lista.Add(typeof(KirjanpitoTili));
            return lista;
        }

        public override bool onkoSynkronoitavissa()
        {
            // Both ids must be above -2 before the row can sync.
            return this.Kp_tapahtuma_id > -2 && this.Tili_id > -2;
        }

        public int Id
        {
            get { return id; }
            set { id = AppHelpers.NullSafeSetter(value); }
        }

        public int Kp_tapahtuma_id
        {
            get { return kp_tapahtuma_id; }
            set { kp_tapahtuma_id = AppHelpers.NullSafeSetter(value); }
        }

        public int Tili_id
        {
            get { return tili_id; }
            set { tili_id = AppHelpers.NullSafeSetter(value); }
        }

        /// <summary>
        /// The account of the row, as the ledger grid shows it. Read from the cached account list
        /// by Tili_id when the row was loaded without it; setting it also sets Tili_id.
        /// </summary>
        public KirjanpitoTili Tili
        {
            get
            {
                // Looked up only while tili is null. When no account matches tili_id, it stays
                // null and the list is searched again on the next get.
                if (tili == null)
                {
                    foreach (KirjanpitoTili kt in KirjanpitoTilit.AnnaTilit())
                    {
                        if (kt.Id == tili_id)
                        {
                            tili = kt;
                            // Account ids are taken as unique, so the first match ends the search.
                            break;
                        }
                    }
                }
                return tili;
            }
            set
            {
                tili = value;
                // Clearing the account also sets Tili_id to 0.
                Tili_id = (value == null) ? 0 : value.Id;
            }
        }

        public decimal Debet
        {
            get { return debet; }
            set { debet = AppHelpers.NullSafeSetter(value); }
        }

        public decimal Kredit
        {
            get { return kredit; }
            set { kredit = AppHelpers.NullSafeSetter(value); }
        }

        public int Automaattinen
        {
            get { return automaattinen; }
            set { automaattinen = AppHelpers.NullSafeSetter(value); }
        }

        public int Poistettu
        {
            get { return poistettu; }
            set { poistettu = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Aikatunniste
        {
            get { return aikatunniste; }
            set { aikatunniste = AppHelpers.NullSafeSetter(value); }
        }
    }
}
