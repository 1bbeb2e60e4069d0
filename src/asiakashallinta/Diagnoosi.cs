/*
 * Loads ICD-10 diagnoses from an XML file into one shared static list and looks them up by code.
 * lueDiagnoosit streams the file node by node: it creates an object at each Diagnose start tag,
 * fills its code and name from the text of the Id and Name children and adds it at the Diagnose
 * end tag. etsiDiagnoosi then searches that list. A read error is logged and shown to the user
 * instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using log4net;
using Utils.MessageBoxExLib;

namespace asiakashallinta
{
    // Diagnoosi sisältää ICD-10 diagnoosikoodistossa käytettäviä tietoja.
    public class Diagnoosi
    {
        // Määritellään lokitus
        private static ILog log = LogManager.GetLogger(typeof(Diagnoosi));

        //Yksittäisen Diagnoosin kentät
        private string koodi;
        private string nimi;

        // Diagnoosit-lista sisältää kaikki ohjelmassa tarvittavat diagnoosit vain yhtenä kopiona lisäksi
        // helpottaa tietojen lisäämistä ja pääsyä.
        public static List<Diagnoosi> Diagnoosit = new List<Diagnoosi>();

        public static String diagnoosi_tiedosto = "icd10.zml";

        // Diagnoosien lukufunktio. Lukee kaikki diagnoosit tiedostosta.
        public static void lueDiagnoosit()
        {
            Diagnoosi uusi = null;
            // Tells the Text case where the next text goes: 0 for the code, 1 for the name, -1 for
            // nowhere.
            int lukuTila = -1;
            XmlTextReader xmlReader;

            try
            {
                xmlReader = new XmlTextReader(Diagnoosi.diagnoosi_tiedosto);
                // With no resolver set, external DTDs or entities referenced by the file are not
                // fetched.
                xmlReader.XmlResolver = null;

                while (xmlReader.Read())
                {
                    switch (xmlReader.NodeType)
                    {
                        case XmlNodeType.Element: // The node is an element.
                            if (xmlReader.Name == "Diagnose")
                            {
                                 uusi = new Diagnoosi();
                             }
                            else
                            {
                                // Any other element resets the state, so its text is ignored; for
                                // Diagnose, Id, Name the sequence is new object, state 0, code
                                // set, state 1, name set, object added at the end tag.
                                lukuTila = -1;

                                if (xmlReader.Name == "Id")
                                    lukuTila = 0;
                                else if (xmlReader.Name == "Name")
                                    lukuTila = 1;
                            }
                            break;
                        case XmlNodeType.Text:
                            switch (lukuTila) {
                                case 0: //luetaan koodia
                                    uusi.Koodi = xmlReader.Value;
                                    break;
                                case 1: //luetaan nimeä
                                    uusi.Nimi = xmlReader.Value;
                                    break;
                                default:
                                    break;
                            }
                            // Only the first text node after an Id or Name start tag is used,
                            // since the state is cleared right after it.
                            lukuTila = -1; //resetoidaan
                            break;
                        case XmlNodeType.EndElement:
                             if (xmlReader.Name == "Diagnose")
                             {
                                 Diagnoosit.Add(uusi);
                                 uusi = null;   
                             }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Diagnoses added before the failure stay in the list, and the rest of the file is
                // skipped.
                log.Error(ex.ToString());
                MessageBoxEx mboxex = SessionManager.CreateMessageBox();
                mboxex.Caption = Language.Translate("Diagnoosi", "luku_virhe_otsikko");
                mboxex.Text = Language.Translate("Diagnoosi", "luku_virhe");
                mboxex.Show();

            }
        }

        /// <summary>
        /// Linear search returning the first entry whose code matches exactly (ordinal,
        /// case-sensitive), or null when none does.
        /// </summary>
        public static Diagnoosi etsiDiagnoosi(String id)
        {
            foreach (Diagnoosi diag in Diagnoosit)
            {
                if (diag.Koodi == id)
                    return diag;
            }
            return null;
        }

        public Diagnoosi()
        {
        }

        public Diagnoosi(String uusiKoodi, String uusiNimi)
        {
            koodi = uusiKoodi;
            nimi = uusiNimi;
        }

        public override string ToString()
        {
            return Koodi + " " + Nimi;
        }

        //getterit ja setterit
        public String Koodi
        {
            get { return koodi; }
            set { koodi = AppHelpers.NullSafeSetter(value); }
        }

        public String Nimi
        {
            get { return nimi; }
            set { nimi = AppHelpers.NullSafeSetter(value); }
        }
    }
}
