/*
 * Holds one Arvio record for an asiakas with a fixed set of text, number and date slots, and maps
 * it to and from a DataRow of the matching table. lueDataRow fills the properties from a row by
 * column name. annaDataRow builds a new row from the fields and writes dates in the sortable "s"
 * pattern; both cover the same columns, and tila appears in neither. The Tietotyyppi overrides
 * expose the id, aikatunniste and poistettu, and they let Asiakas, Tyontekija and Asiakasryhma ids
 * be swapped from a lokaaliId to a nettiId. haeArviot filters a list by asiakas, and
 * sisaltaaLisatietoa reports whether the later slots hold anything.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Data;

namespace asiakashallinta
{
    /// <summary>
    /// Fields are private. Property setters pass values through AppHelpers.NullSafeSetter, while
    /// asetaId and asetaAikatunniste write the fields directly.
    /// </summary>
    public class Arvio : Tietotyyppi
    {

        private int arvio_id;
        private int asiakas_id;
        private int poistettu;
        private DateTime aikatunniste;
        private int tyontekija_id;
        private int asiakasryhma_id;
        /// <summary>
        /// paivamaara defaults to the time of construction. aikatunniste, paiva1 and paiva2 start
        /// at DateTime.MinValue, and every text slot starts as an empty string rather than null.
        /// </summary>
        private DateTime paivamaara = DateTime.Now;
        private string teksti1 = "";
        private string teksti2 = "";
        private string teksti3 = "";
        private string teksti4 = "";
        private string teksti5 = "";
        private string teksti6 = "";
        private string teksti7 = "";
        private string teksti8 = "";
        private string teksti9 = "";
        private string teksti10 = "";
        private string teksti11 = "";
        private string teksti12 = "";
        private string teksti13 = "";
        private string teksti14 = "";
        private string teksti15 = "";
        private string teksti16 = "";
        private string isoteksti1 = "";
        private string isoteksti2 = "";
        private int luku1;
        private int luku2;
        private int luku3;
        private DateTime paiva1;
        private DateTime paiva2;
        /// <summary>
        /// tila is in memory only: no row column maps it, and haeArviot resets it to 0.
        /// </summary>
        private int tila;
        /// <summary>
        /// Keeps the Arvio objects whose Asiakas_id matches, in list order. The same instances are
        /// returned, so setting Tila to 0 changes them in the source list too. An empty or
        /// unmatched list yields an empty list, never null.
        /// </summary>
        public static List<Arvio> haeArviot(List<Arvio> lista, int asiakas_id)
        {
            List<Arvio> uusi_lista = new List<Arvio>();
            foreach (Arvio l1 in lista)
            {
                if (l1.Asiakas_id == asiakas_id)
                {
                    l1.Tila = 0;
                    uusi_lista.Add(l1);
                }
            }
            return uusi_lista;
        }
        /// <summary>
        /// True when any of teksti5 to teksti15, isoteksti1, isoteksti2 or luku1 to luku3 is set.
        /// teksti1 to teksti4, teksti16, paivamaara and the paiva dates do not count. Example: with
        /// only teksti3 filled the result is false, and luku2 = 7 gives true.
        /// </summary>
        public bool sisaltaaLisatietoa()
        {

            if (teksti5.Length>0||
                teksti6.Length > 0 ||
                teksti7.Length > 0 ||
                teksti8.Length > 0 ||
                teksti9.Length > 0 ||
                teksti10.Length > 0 ||
                teksti11.Length > 0 ||
                teksti12.Length > 0 ||
                teksti13.Length > 0 ||
                teksti14.Length > 0 ||
                teksti15.Length > 0 ||
                isoteksti1.Length > 0 ||
                isoteksti2.Length > 0 ||
                luku1 != 0 ||
                luku2 != 0 ||
                luku3 != 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public Arvio()
        {
        }
        /// <summary>
        /// Fills the object straight from a row, so the row must have every column lueDataRow
        /// reads.
        /// </summary>
        public Arvio(DataRow row)
        {
            lueDataRow(row);
        }

        /// <summary>
        /// Integer cells go through ToString and Convert.ToInt32, so a text "12" and a boxed number
        /// both parse, while an empty or DBNull cell throws FormatException. Date cells go to
        /// Convert.ToDateTime unchanged, which accepts the "s" strings annaDataRow writes as well
        /// as DateTime values. A missing column throws, and Tila is not touched.
        /// </summary>
        public override void lueDataRow(DataRow row)
        {
            Arvio_id = System.Convert.ToInt32(row["arvio_id"].ToString());
            Asiakas_id = System.Convert.ToInt32(row["asiakas_id"].ToString());
            Paivamaara = System.Convert.ToDateTime(row["paivamaara"]);
            Poistettu = System.Convert.ToInt32(row["poistettu"].ToString());
            Aikatunniste = System.Convert.ToDateTime(row["aikatunniste"]);
            Tyontekija_id = System.Convert.ToInt32(row["tyontekija_id"].ToString());
            Asiakasryhma_id = System.Convert.ToInt32(row["asiakasryhma_id"].ToString());
            Teksti1 = row["teksti1"].ToString();
            Teksti2 = row["teksti2"].ToString();
            Teksti3 = row["teksti3"].ToString();
            Teksti4 = row["teksti4"].ToString();
            Teksti5 = row["teksti5"].ToString();
            Teksti6 = row["teksti6"].ToString();
            Teksti7 = row["teksti7"].ToString();
            Teksti8 = row["teksti8"].ToString();
            Teksti9 = row["teksti9"].ToString();
            Teksti10 = row["teksti10"].ToString();
            Teksti11 = row["teksti11"].ToString();
            Teksti12 = row["teksti12"].ToString();
            Teksti13 = row["teksti13"].ToString();
            Teksti14 = row["teksti14"].ToString();
            Teksti15 = row["teksti15"].ToString();
            Teksti16 = row["teksti16"].ToString();
            Isoteksti1 = row["isoteksti1"].ToString();
            Isoteksti2 = row["isoteksti2"].ToString();
            Luku1 = System.Convert.ToInt32(row["luku1"].ToString());
            Luku2 = System.Convert.ToInt32(row["luku2"].ToString());
            Luku3 = System.Convert.ToInt32(row["luku3"].ToString());
            Paiva1 = System.Convert.ToDateTime(row["paiva1"]);
            Paiva2 = System.Convert.ToDateTime(row["paiva2"]);

        }

        /// <summary>
        /// Uses the table SessionManager returns for this runtime type, so the row gets that
        /// table's schema.
        /// </summary>
        public override DataRow annaDataRow()
        {
            return annaDataRow(SessionManager.annaTaulu(this.GetType()));
        }

        /// <summary>
        /// The row comes from NewRow but is not added, so the caller decides whether it joins
        /// taulu. Dates become strings in the "s" pattern, yyyy-MM-ddTHH:mm:ss, which drops
        /// fractions of a second, so a round trip through lueDataRow loses them. The table must
        /// define every column named here.
        /// </summary>
        public override DataRow annaDataRow(DataTable taulu)
        {

            DataRow rivi = taulu.NewRow();

            rivi["arvio_id"] = arvio_id;
            rivi["asiakas_id"] = asiakas_id;
            rivi["paivamaara"] = paivamaara.ToString("s");
            rivi["poistettu"] = poistettu;
            rivi["aikatunniste"] = aikatunniste.ToString("s");
            rivi["tyontekija_id"] = tyontekija_id;
            rivi["asiakasryhma_id"] = asiakasryhma_id;
            rivi["teksti1"] = teksti1;
            rivi["teksti2"] = teksti2;
            rivi["teksti3"] = teksti3;
            rivi["teksti4"] = teksti4;
            rivi["teksti5"] = teksti5;
            rivi["teksti6"] = teksti6;
            rivi["teksti7"] = teksti7;
            rivi["teksti8"] = teksti8;
            rivi["teksti9"] = teksti9;
            rivi["teksti10"] = teksti10;
            rivi["teksti11"] = teksti11;
            rivi["teksti12"] = teksti12;
            rivi["teksti13"] = teksti13;
            rivi["teksti14"] = teksti14;
            rivi["teksti15"] = teksti15;
            rivi["teksti16"] = teksti16;
            rivi["isoteksti1"] =isoteksti1;
            rivi["isoteksti2"] = isoteksti2;
            rivi["luku1"] = luku1;
            rivi["luku2"] = luku2;
            rivi["luku3"] = luku3;
            rivi["paiva1"] = paiva1.ToString("s");
            rivi["paiva2"] = paiva2.ToString("s");



            return rivi;
        }

        public override int annaId()
        {
            return arvio_id;
        }

        public override void asetaId(int uusiId)
        {
            arvio_id = uusiId;
        }

        public override string annaIdSarakkeenNimi()
        {
            return "Arvio_id";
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
        /// Remaps one reference after a record of type tyyppi gets a new id: a field equal to
        /// lokaaliId becomes nettiId. The else-if chain touches at most one field, chosen by
        /// tyyppi. Example: tyyppi Tyontekija, lokaaliId 7, nettiId 42 and Tyontekija_id 7 give
        /// Tyontekija_id 42, and any other Tyontekija_id is left unchanged.
        /// </summary>
        public override void paivitaRiippuvuus(Type tyyppi, int lokaaliId, int nettiId)
        {
            if (tyyppi == typeof(Asiakas) && this.Asiakas_id == lokaaliId)
            {
                Asiakas_id = nettiId;
            }
            else if (tyyppi == typeof(Tyontekija) && Tyontekija_id == lokaaliId)
            {
                Tyontekija_id = nettiId;
            }
            else if (tyyppi == typeof(Asiakasryhma) && Asiakasryhma_id == lokaaliId)
            {
                Asiakasryhma_id = nettiId;
            }
        }

        /// <summary>
        /// Lists the same three types paivitaRiippuvuus handles, in a new list on each call.
        /// </summary>
        public override List<Type> annaRiippuvuudet()
        {
            List<Type> lista = new List<Type>();
            lista.Add(typeof(Asiakas));
            lista.Add(typeof(Tyontekija));
            lista.Add(typeof(Asiakasryhma));
            return lista;
        }

        /// <summary>
        /// False as soon as any of the three ids is -2 or lower; -1, 0 and positive ids all pass.
        /// Example: Asiakas_id 10, Tyontekija_id -1 and Asiakasryhma_id 3 give true, while
        /// Tyontekija_id -2 gives false.
        /// </summary>
        public override bool onkoSynkronoitavissa()
        {
            return Asiakas_id > -2 && Tyontekija_id > -2 && Asiakasryhma_id > -2;
        }

        /// <summary>
        /// Only Asiakas gets a filter; other types get null, which callers must handle. Example: id
        /// 12 gives "Asiakas_id = 12" and "olio.Asiakas_id = 12", with the id built into the text
        /// as a number.
        /// </summary>
        public override String[] annaRiippuvuudellaWhere(Type tyyppi, int id)
        {
            if (tyyppi == typeof(Asiakas))
            {
                String[] l=new String[2];
                l[0]="Asiakas_id = " + id;l[1]="olio.Asiakas_id = " + id;
                return l;
            }
            return null;
        }
        /// <summary>
        /// Shares arvio_id with annaId and asetaId; asetaId writes the field without
        /// NullSafeSetter.
        /// </summary>
        public int Arvio_id
        {
            get
            {
                return arvio_id;
            }
            set
            {
                arvio_id = AppHelpers.NullSafeSetter(value);
            }
        }
        /// <summary>
        /// Filtered on by haeArviot and annaRiippuvuudellaWhere, remapped by paivitaRiippuvuus and
        /// checked by onkoSynkronoitavissa.
        /// </summary>
        public int Asiakas_id
        {
            get
            {
                return asiakas_id;
            }
            set
            {
                asiakas_id = AppHelpers.NullSafeSetter(value);
            }
        }
        public DateTime Paivamaara
        {
            get
            {
                return paivamaara;
            }
            set
            {
                paivamaara = AppHelpers.NullSafeSetter(value);
            }
        }
        public int Poistettu
        {
            get
            {
                return poistettu;
            }
            set
            {
                poistettu = AppHelpers.NullSafeSetter(value);
            }
        }
        public DateTime Aikatunniste
        {
            get
            {
                return aikatunniste;
            }
            set
            {
                aikatunniste = AppHelpers.NullSafeSetter(value);
            }
        }
        /// <summary>
        /// Can be rewritten by paivitaRiippuvuus when a Tyontekija id changes, and it also decides
        /// onkoSynkronoitavissa.
        /// </summary>
        public int Tyontekija_id
        {
            get
            {
                return tyontekija_id;
            }
            set
            {
                tyontekija_id = AppHelpers.NullSafeSetter(value);
            }
        }
        public int Asiakasryhma_id
        {
            get
            {
                return asiakasryhma_id;
            }
            set
            {
                asiakasryhma_id = AppHelpers.NullSafeSetter(value);
            }
        }
        /// <summary>
        /// Teksti1 to Teksti4 are saved and loaded like the rest, but sisaltaaLisatietoa does not
        /// count them.
        /// </summary>
        public string Teksti1
        {
            get
            {
                return teksti1;
            }
            set
            {
                teksti1 = AppHelpers.NullSafeSetter(value);
            }
        }
        public string Teksti2
        {
            get
            {
                return teksti2;
            }
            set
            {
                teksti2 = AppHelpers.NullSafeSetter(value);
            }
        }
        public string Teksti3
        {
            get
            {
                return teksti3;
            }
            set
            {
                teksti3 = AppHelpers.NullSafeSetter(value);
            }
        }
        public string Teksti4
        {
            get
            {
                return teksti4;
            }
            set
            {
                teksti4 = AppHelpers.NullSafeSetter(value);
            }
        }
        public string Teksti5
        {
            get
            {
                return teksti5;
            }
            set
            {
                teksti5 = AppHelpers.NullSafeSetter(value);
            }
        }
        public string Teksti6
        {
            get
            {
                return teksti6;
            }
            set
            {
                teksti6 = AppHelpers.NullSafeSetter(value);
            }
        }
        public string Teksti7
        {
            get
            {
                return teksti7;
            }
            set
            {
                teksti7 = AppHelpers.NullSafeSetter(value);
            }
        }
        public string Teksti8
        {
            get
            {
                return teksti8;
            }
            set
            {
                teksti8 = AppHelpers.NullSafeSetter(value);
            }
        }
        public string Teksti9
        {
            get
            {
                return teksti9;
            }
            set
            {
                teksti9 = AppHelpers.NullSafeSetter(value);
            }
        }
        public string Teksti10
        {
            get
            {
                return teksti10;
            }
            set
            {
                teksti10 = AppHelpers.NullSafeSetter(value);
            }
        }
        public string Teksti11
        {
            get
            {
                return teksti11;
            }
            set
            {
                teksti11 = AppHelpers.NullSafeSetter(value);
            }
        }
        public string Teksti12
        {
            get
            {
                return teksti12;
            }
            set
            {
                teksti12 = AppHelpers.NullSafeSetter(value);
            }
        }
        public string Teksti13
        {
            get
            {
                return teksti13;
            }
            set
            {
                teksti13 = AppHelpers.NullSafeSetter(value);
            }
        }
        public string Teksti14
        {
            get
            {
                return teksti14;
            }
            set
            {
                teksti14 = AppHelpers.NullSafeSetter(value);
            }
        }
        public string Teksti15
        {
            get
            {
                return teksti15;
            }
            set
            {
                teksti15 = AppHelpers.NullSafeSetter(value);
            }
        }
        /// <summary>
        /// Teksti16 is likewise left out of sisaltaaLisatietoa, unlike Teksti5 to Teksti15.
        /// </summary>
        public string Teksti16
        {
            get
            {
                return teksti16;
            }
            set
            {
                teksti16 = AppHelpers.NullSafeSetter(value);
            }
        }
        /// <summary>
        /// Isoteksti1 and Isoteksti2 map to the isoteksti columns and count toward
        /// sisaltaaLisatietoa.
        /// </summary>
        public string Isoteksti1
        {
            get
            {
                return isoteksti1;
            }
            set
            {
                isoteksti1 = AppHelpers.NullSafeSetter(value);
            }
        }
        public string Isoteksti2
        {
            get
            {
                return isoteksti2;
            }
            set
            {
                isoteksti2 = AppHelpers.NullSafeSetter(value);
            }
        }
        /// <summary>
        /// Luku1 to Luku3 count toward sisaltaaLisatietoa whenever they are nonzero, negative
        /// values included.
        /// </summary>
        public int Luku1
        {
            get
            {
                return luku1;
            }
            set
            {
                luku1 = AppHelpers.NullSafeSetter(value);
            }
        }
        public int Luku2
        {
            get
            {
                return luku2;
            }
            set
            {
                luku2 = AppHelpers.NullSafeSetter(value);
            }
        }
        public int Luku3
        {
            get
            {
                return luku3;
            }
            set
            {
                luku3 = AppHelpers.NullSafeSetter(value);
            }
        }
        /// <summary>
        /// Paiva1 and Paiva2 stay at DateTime.MinValue unless set, and sisaltaaLisatietoa does not
        /// check them.
        /// </summary>
        public DateTime Paiva1
        {
            get
            {
                return paiva1;
            }
            set
            {
                paiva1 = AppHelpers.NullSafeSetter(value);
            }
        }
        public DateTime Paiva2
        {
            get
            {
                return paiva2;
            }
            set
            {
                paiva2 = AppHelpers.NullSafeSetter(value);
            }
        }
        /// <summary>
        /// haeArviot sets this to 0 for each matched object, and building an Arvio from a DataRow
        /// leaves it at 0.
        /// </summary>
        public int Tila
        {
            get
            {
                return tila;
            }
            set
            {
                tila = AppHelpers.NullSafeSetter(value);
            }
        }
    }

}
