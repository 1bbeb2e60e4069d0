using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
    /// <summary>
    /// Kirjanpitotapahtuma (ledger entry). Its rows (KirjanpitoTapahtumaRivi) hold the debit and
    /// credit amounts. Tapahtuma_id points to the source document, read by Tapahtuma_tyyppi:
    /// 1 purchase invoice, 2 purchase payment, 3 sales invoice, 4 payment of a sales invoice;
    /// 0 = no source.
    /// </summary>
    public class KirjanpitoTapahtuma : Tietotyyppi
    {
        /// <summary>
        /// Tapahtuma_tyyppi of an entry for a payment (Maksusuoritus) of a sales invoice.
        /// </summary>
        public const int MOVE_MAKSU_ID = 4;

        /// <summary>
        /// An entry starts with id 0 until asetaId or a loaded row sets it.
        /// </summary>
        private int id = 0;
        private DateTime paivamaara = DateTime.Now;
        private string selite = "";
        private int tapahtuma_id;
        private int tapahtuma_tyyppi;
        private int poistettu;
        private DateTime aikatunniste;

        public KirjanpitoTapahtuma()
        {
        }

        public KirjanpitoTapahtuma(DataRow rivi)
        {
            lueDataRow(rivi);
        }

        public override void lueDataRow(DataRow rivi)
        {
            this.Id = Convert.ToInt32(rivi["id"].ToString());
            this.Paivamaara = Convert.ToDateTime(rivi["paivamaara"].ToString());
            this.Selite = rivi["selite"].ToString();
            this.Tapahtuma_id = Convert.ToInt32(rivi["tapahtuma_id"].ToString());
            this.Tapahtuma_tyyppi = Convert.ToInt32(rivi["tapahtuma_tyyppi"].ToString());
            this.Poistettu = Convert.ToInt32(rivi["poistettu"].ToString());
            this.Aikatunniste = Convert.ToDateTime(rivi["aikatunniste"].ToString());
        }

        public override DataRow annaDataRow()
        {
            return annaDataRow(SessionManager.annaTaulu(GetType()));
        }

        public override DataRow annaDataRow(DataTable taulu)
        {
            DataRow rivi = taulu.NewRow();

            rivi["id"] = this.id;
            // Written as "s" text, seconds only, and read back with Convert.ToDateTime.
            rivi["paivamaara"] = this.paivamaara.ToString("s");
            rivi["selite"] = this.selite;
            rivi["tapahtuma_id"] = this.tapahtuma_id;
            rivi["tapahtuma_tyyppi"] = this.tapahtuma_tyyppi;
            rivi["poistettu"] = this.poistettu;
            rivi["aikatunniste"] = this.aikatunniste.ToString("s");

            return rivi;
        }

        /// <summary>
        /// Sum of the debits of this entry's rows in rivit.
        /// </summary>
        public decimal debetYhteensa(List<KirjanpitoTapahtumaRivi> rivit)
        {
            // Rows belonging to other entries are skipped, so the whole row list can be passed.
            // With no matching rows the sum is 0. Debits 100 and 25.50 give 125.50.
            decimal summa = 0;
            foreach (KirjanpitoTapahtumaRivi rivi in rivit)
                if (rivi.Kp_tapahtuma_id == this.id)
                    summa += rivi.Debet;
            return summa;
        }

        /// <summary>
        /// Sum of the credits of this entry's rows in rivit.
        /// </summary>
        public decimal kreditYhteensa(List<KirjanpitoTapahtumaRivi> rivit)
        {
            // Same filter as debetYhteensa. Comparing the two sums shows whether the entry
            // balances.
            decimal summa = 0;
            foreach (KirjanpitoTapahtumaRivi rivi in rivit)
                if (rivi.Kp_tapahtuma_id == this.id)
                    summa += rivi.Kredit;
            return summa;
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

        /// <summary>
        /// Tapahtuma_id refers to a different table for each Tapahtuma_tyyppi, so it is remapped
        /// only when the changed record's type matches.
        /// </summary>
        public override void paivitaRiippuvuus(Type tyyppi, int lokaaliId, int nettiId)
        {
            // An entry whose type is 0 or any other value matches no branch, so its Tapahtuma_id
            // is never remapped.
            if ((tyyppi == typeof(Ostolasku) && this.tapahtuma_tyyppi == 1) ||
                (tyyppi == typeof(Ostomaksutapahtuma) && this.tapahtuma_tyyppi == 2) ||
                (tyyppi == typeof(Lasku) && this.tapahtuma_tyyppi == 3) ||
                (tyyppi == typeof(Maksusuoritus) && this.tapahtuma_tyyppi == MOVE_MAKSU_ID))
            {
                // Only an exact match of the local id is replaced. Entries pointing at other
                // records keep their id.
                if (this.Tapahtuma_id == lokaaliId)
                {
                    this.Tapahtuma_id = nettiId;
                }
            }
        }

        public override List<Type> annaRiippuvuudet()
        {
            // These are the four source types paivitaRiippuvuus checks.
            List<Type> lista = new List<Type>();
            lista.Add(typeof(Ostolasku));
            lista.Add(typeof(Ostomaksutapahtuma));
            lista.Add(typeof(Lasku));
            lista.Add(typeof(Maksusuoritus));
            return lista;
        }

        public override bool onkoSynkronoitavissa()
        {
            // A Tapahtuma_id of -2 or less blocks syncing. 0, which means no source, passes.
            return this.Tapahtuma_id > -2;
        }

        public int Id
        {
            get { return id; }
            set { id = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Paivamaara
        {
            get { return paivamaara; }
            set { paivamaara = AppHelpers.NullSafeSetter(value); }
        }

        public string Selite
        {
            get { return selite; }
            set { selite = AppHelpers.NullSafeSetter(value); }
        }

        public int Tapahtuma_id
        {
            get { return tapahtuma_id; }
            set { tapahtuma_id = AppHelpers.NullSafeSetter(value); }
        }

        public int Tapahtuma_tyyppi
        {
            get { return tapahtuma_tyyppi; }
            set { tapahtuma_tyyppi = AppHelpers.NullSafeSetter(value); }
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
