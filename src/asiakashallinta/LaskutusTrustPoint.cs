/*
 * Sends one invoice to a remote invoicing service in two form-encoded HTTP POSTs. lahetaLasku
 * first gets a transfer key through haeKey. Then suoritaLahetys has luoXML build the invoice XML
 * around that key and posts it. Both requests decode their replies from the same instance buffer.
 * Any exception on the way, including validation errors raised while building the XML, ends in
 * lahetaLasku, which logs it and returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Security;
using System.Web;
using log4net;
using Utils.MessageBoxExLib;

namespace asiakashallinta
{
    /// <summary>
    /// Both addresses are built from AppSettings when the instance is created, so later settings
    /// changes do not reach an existing instance.
    /// </summary>
    public class LaskutusTrustPoint : ILaskutuspalvelu
    {
        string key_url = AppSettings.Laskutuspalvelu_osoite + "requirekey.php";
        string data_url = AppSettings.Laskutuspalvelu_osoite + "committransfer.php";
        /// <summary>
        /// Each reply is decoded only up to the byte count its own Read returned, so bytes left
        /// from an earlier reply are not included.
        /// </summary>
        Byte[] buffer = new Byte[2048];

        /// <summary>
        /// Returns true only when a key of at least 32 characters arrived and the reply to the
        /// transfer did not contain "error"; every exception is logged and turned into false.
        /// </summary>
        public bool lahetaLasku(Lasku lasku, List<Laskutapahtuma> tapahtumat, Asiakas maksaja)
        {
            try
            {
                // Haetaan lähetyksessä split avain
                string avain = haeKey();
                // A 20-character reply fails here; a longer one was already cut to 32 characters
                // by haeKey.
                if (avain.Length < 32)
                    throw new Exception("Siirtoavainta ei saatu luettua.");

                // Suoritetaan itse laskun lähetys
                suoritaLahetys(lasku, tapahtumat, maksaja, avain);
                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Pyytää laskutuspalvelulta 32 merkkisen avaimen laskun lähetykseen.
        /// </summary>
        private string haeKey()
        {
            try
            {
                // The account id and API code from AppSettings are sent as the form fields cid and
                // apicode.
                string postData = "cid=" + AppSettings.Laskutuspalvelu_kayttajatunnus + "&apicode=" + AppSettings.Laskutuspalvelu_salasana;

                // Yhteyden muodostus
                byte[] byteArray = Encoding.UTF8.GetBytes(postData);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(key_url);
                request.Method = "POST";
                request.ContentLength = byteArray.Length;
                request.ContentType = "application/x-www-form-urlencoded";
                request.UserAgent = "Brivavik Asiakashallinta";

                //Lähetetään pyyntö
                Stream dataStream = request.GetRequestStream();
                dataStream.Write(byteArray, 0, byteArray.Length);
                dataStream.Close();

                // Vastaanotetaan palvelimen vastaus
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                dataStream = response.GetResponseStream();
                // One Read call takes at most 2048 bytes of the reply.
                int luettuMaara = dataStream.Read(buffer, 0, 2048);
                dataStream.Close();
                response.Close();

                //Key on 32 merkkinen splitattu merkkijono
                string key = Encoding.UTF8.GetString(buffer, 0, luettuMaara);
                // Only the first 32 characters are kept; a shorter reply is returned as is and
                // rejected by lahetaLasku.
                if (key.Length > 32)
                    key = key.Substring(0, 32);

                return key;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Suorittaa laskun lähetyksen
        /// </summary>
        private void suoritaLahetys(Lasku lasku, List<Laskutapahtuma> tapahtumat, Asiakas maksaja, string avain)
        {
            try
            {
                // Muunnetaan laskun tapahtumat XML muotoon
                string xmlData = luoXML(lasku, tapahtumat, maksaja, avain);
                // URL-encoding the whole XML keeps its & and = characters from splitting the form
                // body.
                string data = "datastream=" + HttpUtility.UrlEncode(xmlData);

                // Yhteyden muodostus laskun lähetykseen
                byte[] byteArray = Encoding.UTF8.GetBytes(data);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(data_url);
                request.Method = "POST";
                request.ContentLength = byteArray.Length;
                request.ContentType = "application/x-www-form-urlencoded";
                request.UserAgent = "Brivavik Asiakashallinta";

                //Lähetetään pyyntö
                Stream dataStream = request.GetRequestStream();
                dataStream.Write(byteArray, 0, byteArray.Length);
                dataStream.Close();

                // Vastaanotetaan palvelimen vastaus
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                dataStream = response.GetResponseStream();
                int luettuMaara = dataStream.Read(buffer, 0, 2048);
                dataStream.Close();
                response.Close();

                string answer = Encoding.UTF8.GetString(buffer, 0, luettuMaara);
                // The check is a case-sensitive substring match anywhere in the reply; a match
                // logs the whole reply before throwing.
                if (answer.Contains("error"))
                {
                    log.Error(answer);
                    throw new Exception("Virhe laskutuspalvelun vastauksessa.");
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Luo laskua vastaavan XML-datan
        /// </summary>
        private string luoXML(Lasku lasku, List<Laskutapahtuma> tapahtumat, Asiakas maksaja, string avain)
        {
            // The document is built by concatenation in a fixed order: optional debug flag,
            // transfer key, header fields, name and address, delivery-mode fields, customer data,
            // dates, then one payrow per event.
            string xml = "<datastream>";

            // Jos käytössä on debug tila, niin merkitään se xml tiedoston alkuun
            if (AppSettings.Laskutuspalvelu_debug)
                xml += "<debug>true</debug>";

            xml += "<transferkey>" + xmlArvo(avain) + "</transferkey>";
            xml += "<dataset>";

            // Laskun header rivien luonti
            xml += "<custnum>" + Math.Abs(maksaja.Asiakas_id) + "</custnum>";
            xml += "<billnum>" + xmlArvo(lasku.annaNaytettavaLaskuId()) + "</billnum>";
            xml += "<billcode>" + xmlArvo(lasku.Viitenumero) + "</billcode>";


            string asiakasTestaus;
            string asiakasTyyppi;
            // Sekä yksityinen, että yritys asiakkaan tiedot
            if (maksaja.Teksti6.Trim().Length > 0)
            {
                xml += "<name>" + xmlArvo(maksaja.Teksti6) + "</name>";
                asiakasTestaus = maksaja.Teksti7;
                asiakasTyyppi = "1";
            }
            else
            {
                xml += "<name>" + xmlArvo(maksaja.Etunimi + " " + maksaja.Sukunimi) + "</name>";
                asiakasTestaus = maksaja.Teksti5;
                asiakasTyyppi = "2";
            }

            // Asiakkaan tiedot, joille lasku on suunnattu
            xml += "<address>" + xmlArvo(maksaja.Lahiosoite) + "</address>";
            // Postcode and city are joined and split again at the first space, so an empty
            // postcode moves the city into the postcode field.
            string p = maksaja.Postinumero + " " + maksaja.Postipaikka;
            string[] postitiedot = p.Split(new char[] { ' ' }, 2);
            if (postitiedot.Length < 2)
                throw new Exception("Virheellinen osoite.");
            xml += "<postcode>" + xmlArvo(postitiedot[0]) + "</postcode>";
            // The split stops at the first space, so "00100 Vanha Kaupunki" yields postcode
            // "00100" and city "Vanha Kaupunki".
            xml += "<city>" + xmlArvo(postitiedot[1]) + "</city>";

            // Lähetystavan mukaiset lisätiedot
            if (lasku.Laskun_lahetys_tapa == 2)
            {
                xml += "<email>" + xmlArvo(maksaja.Sahkoposti) + "</email>";
            }
            else if (lasku.Laskun_lahetys_tapa == 4)
            {
                IAsiakkaanLisatiedotArvoDAO lisatiedotarvodao = SessionManager.annaAsiakkaanLisatiedotArvoDAO();
                string elaskuOsoite = AppHelpers.ensimmainen(lisatiedotarvodao.haeAsiakkaanArvot(maksaja.Asiakas_id, AvainTyypit.ELaskuOsoite));
                string elaskuValittaja = AppHelpers.ensimmainen(lisatiedotarvodao.haeAsiakkaanArvot(maksaja.Asiakas_id, AvainTyypit.ELaskuValittaja));
                
                // The user gets this translated notice, while the exception itself is only logged
                // by lahetaLasku, which then returns false.
                if(elaskuOsoite == null || elaskuValittaja == null) {
                    MessageBoxEx viesti = SessionManager.CreateMessageBox();
                    viesti.Caption = Language.Translate("Laskulomake", "laskutus_elasku_tiedot_puuttuu_otsikko");
                    viesti.Text = Language.Translate("Laskulomake", "laskutus_elasku_tiedot_puuttuu");
                    viesti.Show();
                    
                    throw new Exception("Puutteelliset e-laskutuksen tiedot.");
                }

                xml += "<evoice>"+xmlArvo(elaskuOsoite)+"</evoice>";
                xml += "<evoiceint>" + xmlArvo(elaskuValittaja) + "</evoiceint>";
            }

            xml += "<customertype>" + asiakasTyyppi + "</customertype>";
            xml += "<jobtype>0</jobtype>";
            xml += "<govid>"+xmlArvo(asiakasTestaus)+"</govid>";
            
            xml += "<billdate>" + lasku.Paivamaara.ToString("yyyy-MM-dd") + "</billdate>";
            xml += "<paydate>" + lasku.Erapaiva.ToString("yyyy-MM-dd") + "</paydate>";

            // Luodaan laskun tapahtumien rivit
            foreach (var tapahtuma in tapahtumat)
            {
                xml += "<payrow>";
                xml += "<desc>" + xmlArvo(tapahtuma.Selite) + "</desc>";
                // Quantity keeps one decimal and unit price two, formatted in the current culture,
                // with a comma separator replaced by a dot: 2.5 formatted as "2,5" becomes "2.5",
                // and 12.5 becomes "12.50".
                xml += "<count>" + tapahtuma.MaaraYht.ToString("f1").Replace(',','.') + "</count>";
                xml += "<amount>" + tapahtuma.VerotonAlennettuKplHinta.ToString("f2").Replace(',','.') + "</amount>";
                xml += "<taxpr>" + tapahtuma.Alv + "</taxpr>";
                xml += "</payrow>";
            }

            xml += "</dataset></datastream>";
            return xml;
        }

        /// <summary>
        /// Muuntaa arvon XML-elementin tekstisisällöksi
        /// </summary>
        private static string xmlArvo(object arvo)
        {
            // Convert.ToString turns null into an empty string, and SecurityElement.Escape
            // replaces <, >, &, quotes and apostrophes with entities, so "A & B" becomes "A &amp;
            // B".
            return SecurityElement.Escape(Convert.ToString(arvo));
        }


        // log4net logger
        private static readonly ILog log = LogManager.GetLogger(typeof(LaskutusTrustPoint));
    }
}
