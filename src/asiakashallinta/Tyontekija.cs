/*
 * Holds one employee row with the same DataRow mapping and synchronisation overrides as Tuote,
 * plus handling for its office and work-group references. annaRiippuvuudet names the referenced
 * types, and paivitaRiippuvuus swaps a matching lokaaliId for nettiId. onkoSynkronoitavissa
 * refuses synchronisation while either reference id is -2 or lower. ToString builds a display name
 * and may query WorkGroupDao for the group, and CompareTo orders employees by surname for sorting.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
    public class Tyontekija : Tietotyyppi, IComparable
    {
        private int tyontekija_id;
        private int toimipiste_id;
        private string etunimi;
        private string sukunimi;
        private int tyovuororyhma_id;
        private DateTime tyosuhde_alku;
        private DateTime tyosuhde_loppu;

        private DateTime aikatunniste;
        private int poistettu;

        private int naytetaan_netissa;
        private int ei_nayteta_asiakashallinnassa;
        private string kayttajatunnus;
        private string salasana;

        /**
        * Palauta id:tä vastaava työntekijä listasta. Palauttaa null jos listalta ei löydy id:tä
        */
        public static Tyontekija etsiTyontekija(List<Tyontekija> lista, int tyo_id)
        {
            // Linear search returning the first employee with tyo_id, or null. The argument order
            // is list first, unlike Tuote.haeTuote.
            foreach (Tyontekija tyon in lista)
                if (tyon.Tyontekija_id == tyo_id)
                    return tyon;

            return null;
        }

        public Tyontekija()
        {
            // Only the id and the deleted flag are set here. Names stay null and dates stay
            // DateTime.MinValue, and a null name concatenates as empty text in ToString.
            tyontekija_id = -1;
            poistettu = 0;
        }

        /// <summary>
        /// Does not chain to the default constructor, so every field comes from the row.
        /// </summary>
        public Tyontekija(DataRow varausrivi)
        {
            lueDataRow(varausrivi);
        }

        #region Tietotyyppi Members

        public override void lueDataRow(DataRow varausrivi)
        {
            // Follows the same conversion path as Tuote, ToString then Convert, so an empty or
            // DBNull cell in an int or date column throws FormatException. kayttajatunnus and
            // salasana are copied over as plain strings.
            Tyontekija_id = Convert.ToInt32(varausrivi["tyontekija_id"].ToString());
            Toimipiste_id = Convert.ToInt32(varausrivi["toimipiste_id"].ToString());
            Etunimi = varausrivi["etunimi"].ToString();
            Sukunimi = varausrivi["sukunimi"].ToString();
            Tyovuororyhma_id = Convert.ToInt32(varausrivi["tyovuororyhma_id"].ToString());
            Tyosuhde_alku = Convert.ToDateTime(varausrivi["tyosuhde_alku"].ToString());
            Tyosuhde_loppu = Convert.ToDateTime(varausrivi["tyosuhde_loppu"].ToString());
            Aikatunniste = Convert.ToDateTime(varausrivi["aikatunniste"].ToString());
            Poistettu = Convert.ToInt32(varausrivi["poistettu"].ToString());

            Naytetaan_netissa = Convert.ToInt32(varausrivi["naytetaan_netissa"].ToString());
            Ei_nayteta_asiakashallinnassa = Convert.ToInt32(varausrivi["ei_nayteta_asiakashallinnassa"].ToString());
            Kayttajatunnus = varausrivi["kayttajatunnus"].ToString();
            Salasana = varausrivi["salasana"].ToString();
        }

        public override DataRow annaDataRow()
        {
            return annaDataRow(SessionManager.annaTaulu(this.GetType()));
        }

        public override DataRow annaDataRow(DataTable taulu)
        {
            // The new row is not added to the table. Dates are written in the sortable "s"
            // pattern, the same form used for aikatunniste in Tuote.
            DataRow rivi = taulu.NewRow();
            rivi["tyontekija_id"] = tyontekija_id;
            rivi["toimipiste_id"] = toimipiste_id;
            rivi["etunimi"] = etunimi;
            rivi["sukunimi"] = sukunimi;
            rivi["tyovuororyhma_id"] = tyovuororyhma_id;
            rivi["tyosuhde_alku"] = tyosuhde_alku.ToString("s");
            rivi["tyosuhde_loppu"] = tyosuhde_loppu.ToString("s");
            rivi["aikatunniste"] = aikatunniste.ToString("s");
            rivi["poistettu"] = poistettu;
            rivi["naytetaan_netissa"] = naytetaan_netissa;
            rivi["ei_nayteta_asiakashallinnassa"] = ei_nayteta_asiakashallinnassa;
            rivi["kayttajatunnus"] = kayttajatunnus;
            rivi["salasana"] = salasana;
            return rivi;
        }

        public override string ToString()
        {
            string teksti;
            // A deleted employee (poistettu not 0) is shown with the whole name wrapped in
            // parentheses.
            if (poistettu == 0)
            {
                teksti = etunimi + " " + sukunimi;
            }
            else
            {
                teksti = "(" + etunimi + " " + sukunimi + ")";
            }

            if (AppSettings.ShowEmployeeWorkgroup == true)
            {
                // Group ids 0 and -1 mean no group, so no lookup is made and the name is returned
                // as built above.
                if ((Tyovuororyhma_id != 0) && (Tyovuororyhma_id != -1))
                {
                    try
                    {
                        // A new WorkGroupDao is created and annaIdlla is called on every such
                        // ToString. Any exception is swallowed, and the name is then returned
                        // without the group.
                        WorkGroupDao dao = new WorkGroupDao();
                        Tyoryhma vuoro = dao.annaIdlla(Tyovuororyhma_id);
                        if (vuoro != null)
                        {
                            teksti = teksti + " (" + vuoro.ToString() + ")";
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return teksti;
        }


        #region Synkronisaatiota tukevat metodit

        public override int annaId()
        {
            return tyontekija_id;
        }

        public override void asetaId(int uusiId)
        {
            this.tyontekija_id = uusiId;
        }

        public override String annaIdSarakkeenNimi()
        {
            return "Tyontekija_id";
        }

        public override DateTime annaAikatunniste()
        {
            return aikatunniste;
        }

        public override void asetaAikatunniste(DateTime uusiAikatunniste)
        {
            aikatunniste = uusiAikatunniste;
        }

        public override int annaPoistettu()
        {
            return this.poistettu;
        }

        public override void paivitaRiippuvuus(Type riippuvuusTyyppi, int lokaaliId, int nettiId)
        {
            // Only the reference of the given type is rewritten, and only when it equals
            // lokaaliId. For example, Toimipiste_id 7 with lokaaliId 7 and nettiId 120 becomes
            // 120, and other types are ignored.
            if (riippuvuusTyyppi == typeof(Toimipiste))
            {
                if (Toimipiste_id == lokaaliId)
                    this.Toimipiste_id = nettiId;
            }
            else if (riippuvuusTyyppi == typeof(Tyoryhma))
            {
                if (Tyovuororyhma_id == lokaaliId)
                    this.Tyovuororyhma_id = nettiId;
            }
        }

        public override List<Type> annaRiippuvuudet()
        {
            // Builds a fresh list on each call, naming the two types whose ids this row holds, so
            // paivitaRiippuvuus can be called for each.
            List<Type> riippuvuudet = new List<Type>();
            riippuvuudet.Add(typeof(Toimipiste));
            riippuvuudet.Add(typeof(Tyoryhma));
            return riippuvuudet;
        }

        public override bool onkoSynkronoitavissa()
        {
            // Ids -2 and lower block synchronisation, while -1 and 0 pass. For example,
            // Toimipiste_id -3 returns false, but an employee with group id 0 can still be
            // synchronised.
            if (Toimipiste_id <= -2)
                return false;
            if (Tyovuororyhma_id <= -2)
                return false;
            return true;
        }

        public int CompareTo(object o)
        {
            // Casts without a type check, so a non-Tyontekija argument throws
            // InvalidCastException. Ordering uses the culture-sensitive comparison of surnames
            // only, so equal surnames compare as 0.
            Tyontekija t = (Tyontekija)o;
            return (this.sukunimi.CompareTo(t.sukunimi));
        }

        #endregion //Synkronisaatiota tukevat metodit

        #endregion

        #region Muuttujien Get ja Set
        public int Poistettu
        {
            get { return poistettu; }
            set { poistettu = AppHelpers.NullSafeSetter(value); }
        }

        public string Etunimi
        {
            get { return etunimi; }
            set { etunimi = AppHelpers.NullSafeSetter(value); }
        }

        public string Sukunimi
        {
            get { return sukunimi; }
            set { sukunimi = AppHelpers.NullSafeSetter(value); }
        }

        public int Toimipiste_id
        {
            get { return toimipiste_id; }
            set { toimipiste_id = AppHelpers.NullSafeSetter(value); }
        }

        public int Tyontekija_id
        {
            get { return tyontekija_id; }
            set { tyontekija_id = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Aikatunniste
        {
            get { return aikatunniste; }
            set { aikatunniste = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Tyosuhde_alku
        {
            get { return tyosuhde_alku; }
            set { tyosuhde_alku = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Tyosuhde_loppu
        {
            get { return tyosuhde_loppu; }
            set { tyosuhde_loppu = AppHelpers.NullSafeSetter(value); }
        }

        public int Tyovuororyhma_id
        {
            get { return tyovuororyhma_id; }
            set { tyovuororyhma_id = AppHelpers.NullSafeSetter(value); }
        }

        public int Naytetaan_netissa
        {
            get { return naytetaan_netissa; }
            set { naytetaan_netissa = AppHelpers.NullSafeSetter(value); }
        }

        public int Ei_nayteta_asiakashallinnassa
        {
            get { return ei_nayteta_asiakashallinnassa; }
            set { ei_nayteta_asiakashallinnassa = AppHelpers.NullSafeSetter(value); }
        }

        public string Kayttajatunnus
        {
            get { return kayttajatunnus; }
            set { kayttajatunnus = AppHelpers.NullSafeSetter(value); }
        }

        public string Salasana
        {
            get { return salasana; }
            set { salasana = AppHelpers.NullSafeSetter(value); }
        }

        #endregion // Muuttujan Get ja Set
    }
}
