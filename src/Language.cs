/*
 * Loads translated interface texts from XML language files into a static registry of Language
 * objects and answers lookups by form name and text id. CheckLanguageFiles scans a folder and
 * passes each file to lueYksiKieli, which streams the XML, creates or reuses one Language per id
 * and field pair, and stores FormElement items under the key form#id. Translate and IsTextVisible
 * then search the primary language, the licensed industry's field, the field-0 language and
 * further fallbacks in a fixed order. Languages, ActiveLanguageId and PrimaryLanguage are static,
 * so loading has to happen before lookups; while ActiveLanguageId is still -1, Translate returns
 * every id unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Windows.Forms;

using asiakashallinta;

/// <summary>
/// Luokka oliot pitävät kirjaa ohejlmassa käytössä olevasta kielestä.
/// </summary>
public class Language
{
    public const int BaseLanguageId = 1;

    /// <summary>
    /// Lomakkeiden kieliä sisältävien xml-tiedostojen sijaintikansio.
    /// </summary>
    public static string LanguageFolder = "lang";

    /// <summary>
    /// Ohjelmassa valittu kielen tunnistenumero.
    /// </summary>
    public static int ActiveLanguageId = -1;

    /// <summary>
    /// Lista ohjelman kieliolioista.
    /// </summary>
    public static List<Language> Languages = new List<Language>();

    /// <summary>
    /// Kieliolio, johon on talletettu tagien id:t.
    /// </summary>
    public static Language PrimaryLanguage = null;
    /// <summary>
    /// Luokan oliossa pidetään yllä yhden kielen tekstiä.
    /// </summary>
    private int kieli_id;
    /// <summary>
    /// Yrityksen toimiala.
    /// 0 tarkoittaa yhtä ja samaa kieltä kaikille toimialoille.
    /// </summary>
    private int toimiala;
    /// <summary>
    /// Oman kielen nimi.
    /// </summary>
    private string oma_nimi;
    /// <summary>
    /// Englanninkielinen nimi.
    /// </summary>
    private string eng_nimi;
    /// <summary>
    /// Tiedostonimi, josta this kieliolio on.
    /// </summary>
    private string lahdetiedosto;
    /// <summary>
    /// Dictionary, jossa kielen tekstit olioina on.
    /// Textit ovat lomake#id järjestyksessä.
    /// </summary>
    private IDictionary<String, FormElement> teksti_lista;

    /// <summary>
    /// Kielioliolle parametrin konstruktori.
    /// </summary>
    /// <param name="kieli_id">Kielen id.</param>
    /// <param name="toimiala">Toimiala, jolle kieli on.</param>
    /// <param name="oma_nimi">Kielen omankielinen nimi.</param>
    /// <param name="eng_nimi">Kielen englanniksi kirjoitettu nimi.</param>
    /// <param name="tiedostonimi">Tiedostonimi, josta kieliolio on.</param>
    public Language(int kieli_id, int toimiala, String oma_nimi, String eng_nimi, String tiedostonimi)
    {
        this.kieli_id = kieli_id;
        this.toimiala = toimiala;
        this.oma_nimi = oma_nimi;
        this.eng_nimi = eng_nimi;
        this.lahdetiedosto = tiedostonimi;
        // The dictionary starts empty and is filled by lisaaTeksti as lueYksiKieli reaches each
        // closing Item tag.
        this.teksti_lista = new Dictionary<String, FormElement>();
    }

    /// <summary>
    /// Funktio, joka lataa ohelmassa käytetyt kieliolio. Kielolioiden sisällöt luetaan kansiosta lang olevista xml-tiedostoista.
    /// </summary>
    public static Boolean CheckLanguageFiles(Boolean tallennuskansiosta)
    {
        // With false, the lang folder beside the executable must exist or loading stops with a
        // message; with true, the lang folder under Tiedostojarjestelma.KaytettavaKansioPolku is
        // read only when KaytettavaKansio is non-zero, and a missing folder there is skipped
        // without a message.
        if (!tallennuskansiosta)
        {
            DirectoryInfo di = new DirectoryInfo(Application.StartupPath + Path.DirectorySeparatorChar + LanguageFolder);
            if (!di.Exists)
            {
                MessageBox.Show("Language directory does not exist.", "Language error", MessageBoxButtons.OK);
                return false;
            }
            FileInfo[] fi_lista = di.GetFiles("*.xml");
            foreach (FileInfo fi in fi_lista)
            {
                // On Windows a pattern with a three-letter extension can also match longer
                // extensions, such as the .xmlFill files kysyTekstia writes, so the name is
                // checked again.
                if (fi.Name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                {
                    // The first file that fails stops the scan and returns false; languages
                    // already read from earlier files stay in Languages.
                    if (!Language.lueYksiKieli(fi.FullName))
                        return false;
                }
            }
        }
        else if (Tiedostojarjestelma.KaytettavaKansio != 0)
        {
            DirectoryInfo di = new DirectoryInfo(Tiedostojarjestelma.KaytettavaKansioPolku + Path.DirectorySeparatorChar + LanguageFolder);
            if (di.Exists)
            {
                FileInfo[] fi_lista = di.GetFiles("*.xml");
                foreach (FileInfo fi in fi_lista)
                {
                    if (fi.Name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                    {
                        if (!Language.lueYksiKieli(fi.FullName))
                            return false;
                    }
                }
            }
        }
        // ActiveLanguageId is set during loading only by a Language element with id 1 and field 0,
        // or earlier by SelectActiveLanguage, so without one the whole load reports failure.
        if (ActiveLanguageId == -1)
        {
            MessageBox.Show("Default language was not found.", "Language error", MessageBoxButtons.OK);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Funktio, joka lataa yhden kielen xml-tiedostosta.
    /// </summary>
    /// <param name="tiedostonimi">Kielen xml-tiedoston nimi.</param>
    private static Boolean lueYksiKieli(String tiedostonimi)
    {
        // ll is the Language of the open Language element, kt the innermost open Item, form the
        // name of the enclosing Form element, and nykyisenTekstinTyyppi tells where the next text
        // node goes: 0 Id, 1 Text, 2 Caption, 3 Tooltip.
        XmlTextReader tekstiTiedosto = null;
        Boolean jatketaan = true;
        int nykyisenTekstinTyyppi = 0;

        Language ll = null;
        FormElement kt = null;
        String form = "";

        try
        {
            tekstiTiedosto = new XmlTextReader(tiedostonimi);
            // With no resolver the reader does not fetch external DTDs or entities referenced by
            // the file.
            tekstiTiedosto.XmlResolver = null;

            while (tekstiTiedosto.Read())
            {
                switch (tekstiTiedosto.NodeType)
                {
                    case XmlNodeType.Element:
                        // the language item itself
                        if (tekstiTiedosto.Name == "Language")
                        {
                            String kieliId = tekstiTiedosto.GetAttribute("id");
                            String toimialaId = tekstiTiedosto.GetAttribute("field");
                            String oma_nimi = tekstiTiedosto.GetAttribute("own_name");
                            String eng_nimi = tekstiTiedosto.GetAttribute("eng_name");

                            // All four attributes are required; a missing one closes the reader
                            // and returns false before this element adds anything.
                            if (kieliId == null || toimialaId == null || oma_nimi == null || eng_nimi == null)
                            {
                                String viesti = "Language tag of " + tiedostonimi + " does not contain required attributes.\nRequired attributes are \"id\", \"field\", \"own_name\" and \"eng_name\".";
                                MessageBox.Show(viesti, "Language error", MessageBoxButtons.OK);
                                tekstiTiedosto.Close();
                                return false;
                            }
                            // parse internal values
                            int i_kieliId = Convert.ToInt32(kieliId);
                            // A non-numeric id or field makes Convert.ToInt32 throw, which the
                            // catch below reports as a read error.
                            int i_toimialaId = Convert.ToInt32(toimialaId);

                            // find the corresponding language
                            ll = Language.FindLanguage(i_kieliId, i_toimialaId);
                            // if a language couldn't be found, create it
                            if (ll == null)
                            {
                                // Files declaring the same id and field share one Language object;
                                // the names and file name of the first one are kept and later
                                // items are added to it.
                                ll = new Language(i_kieliId, i_toimialaId, oma_nimi, eng_nimi, tiedostonimi);
                                Language.Languages.Add(ll);
                            }
                            // Id 1 with field 0 becomes the active language as soon as it is read.
                            if (i_kieliId == 1 && i_toimialaId == 0)
                                Language.ActiveLanguageId = ll.LanguageId;
                            // An element with id -1 and field -1 becomes PrimaryLanguage, which
                            // lookups search before every other language.
                            if (ll.LanguageId == -1 && ll.BranchId == -1)
                                Language.PrimaryLanguage = ll;
                        }

                        // a text itself
                        else if (tekstiTiedosto.Name == "Item")
                        {
                            // Items may nest: the new item becomes a child of the open one and
                            // then the open item itself, so the following Id, Text, Caption and
                            // Tooltip values go to the innermost item.
                            FormElement uusi = new FormElement();
                            uusi.Parent = kt;
                            if (kt != null)
                                kt.Children.Add(uusi);
                            // The form name is copied at the start tag; an item outside any Form
                            // element gets the empty name, so its key starts with #.
                            uusi.FormName = form;
                            kt = uusi;
                        }
                        else if (tekstiTiedosto.Name == "Id")
                            nykyisenTekstinTyyppi = 0;
                        else if (tekstiTiedosto.Name == "Text")
                        {
                            // Each attribute of the Text element is stored by name and value in
                            // the new text's parametrit, then MoveToElement takes the reader back
                            // from the attributes to the element so Read continues after it.
                            asiakashallinta.KieliTekstiTeksti kahdeksankymmentäneljä = new asiakashallinta.KieliTekstiTeksti();
                            if (tekstiTiedosto.HasAttributes)
                            {
                                while (tekstiTiedosto.MoveToNextAttribute()) // Read the attributes.
                                {
                                    kahdeksankymmentäneljä.parametrit.Add(tekstiTiedosto.Name, tekstiTiedosto.Value);
                                }
                                tekstiTiedosto.MoveToElement();
                            }
                            kt.LisaaTeksti(kahdeksankymmentäneljä);

                            nykyisenTekstinTyyppi = 1;
                        }
                        else if (tekstiTiedosto.Name == "Caption")
                            nykyisenTekstinTyyppi = 2;
                        else if (tekstiTiedosto.Name == "Tooltip")
                            nykyisenTekstinTyyppi = 3;
                        else if (tekstiTiedosto.Name == "Form")
                        {
                            form = tekstiTiedosto.GetAttribute("name");
                            if (form == null)
                                form = "";
                        }
                        else if (tekstiTiedosto.Name == "NotVisible")
                            kt.IsVisible = false;
                        break;
                    // Character data is routed by the most recent Id, Text, Caption or Tooltip
                    // start tag; Text content goes through LisaaArvoViimeiseen on the current
                    // item.
                    case XmlNodeType.Text:
                        if (nykyisenTekstinTyyppi == 0)
                            kt.Id = tekstiTiedosto.Value;
                        else if (nykyisenTekstinTyyppi == 1)
                            kt.LisaaArvoViimeiseen(tekstiTiedosto.Value);
                        else if (nykyisenTekstinTyyppi == 2)
                            kt.Title = tekstiTiedosto.Value;
                        else if (nykyisenTekstinTyyppi == 3)
                            kt.ToolTip = tekstiTiedosto.Value;
                        break;
                    case XmlNodeType.EndElement:
                        if (tekstiTiedosto.Name == "Language")
                            ll = null;

                        else if (tekstiTiedosto.Name == "Item")
                        {
                            // An item is registered only at its end tag, after its Id and texts
                            // are read, and kt then returns to the parent; for an item a
                            // containing an item b, b is registered first, then a.
                            ll.lisaaTeksti(kt);
                            kt = kt.Parent;
                        }
                        else if (tekstiTiedosto.Name == "Form")
                            form = "";
                        break;
                }
            }
        }
        catch (Exception e)
        {
            // show error message
            MessageBox.Show("Error while reading language file " + tiedostonimi + ":" + "\n\n" + e.Message, "Language error", MessageBoxButtons.OK);
            // Any exception, such as malformed XML or a bad number, shows the file name and
            // message and makes the method return false; items registered before the error remain.
            jatketaan = false;
        }
        finally
        {
            if (tekstiTiedosto != null)
            {
                tekstiTiedosto.Close();
            }
        }
        return jatketaan;
    }

    /// <summary>
    /// Funktio, joka palauttaa tekstin.
    /// </summary>
    /// <param name="lomake">Lomakkeen nimi.</param>
    /// <param name="id">Tekstin id.</param>
    public static String Translate(String lomake, String id)
    {
        return Translate(lomake, id, null);
    }

    /// <summary>
    /// Funktio, joka palauttaa tekstin.
    /// </summary>
    /// <param name="lomake">Lomakkeen nimi.</param>
    /// <param name="id">Tekstin id.</param>
    /// <param name="parametrit">Parametrit, joilla teksti muotoillaan.</param>
    public static String Translate(String lomake, String id, String parametrit)
    {
        // Until a default language has been loaded, the text id itself is shown.
        if (Language.ActiveLanguageId == -1)
            return id;

        FormElement kt;
        // Lookup order, first hit wins: PrimaryLanguage, the active language for
        // LicenseForm.Industry when it is above 0, the active language for field 0, the
        // Vakiotekstit form of that language, the active id in any field, then a prompt in debug
        // mode, else the id. Example: active id 1, Industry 3, form Main, id ok tries Main#ok in
        // primary, (1,3) and (1,0), then Vakiotekstit#ok in (1,0).
        if (Language.PrimaryLanguage != null)
        {
            kt = Language.PrimaryLanguage.etsiTeksti(lomake, id);
            if (kt != null)
                return kt.AnnaTeksti(parametrit);
        }

        Language ll;
        // Take text from language of the acitve company
        if (LicenseForm.Industry > 0)
        {
            ll = Language.FindLanguage(Language.ActiveLanguageId, LicenseForm.Industry);
            if (ll != null)
            {
                kt = ll.etsiTeksti(lomake, id);
                if (kt != null)
                {
                    return kt.AnnaTeksti(parametrit);
                }
            }
        }

        // Take text from language for all companies
        ll = Language.FindLanguage(Language.ActiveLanguageId, 0);
        if (ll != null)
        {
            kt = ll.etsiTeksti(lomake, id);
            if (kt != null)
            {
                return kt.AnnaTeksti(parametrit);
            }
        }

        // Take text from the standard texts
        if (ll != null)
        {
            kt = ll.etsiTeksti("Vakiotekstit", id);
            if (kt != null)
            {
                return kt.AnnaTeksti(parametrit);
            }
        }

        // Take text from another industry
        if (ll != null)
        {
            // Reached only when a field-0 language exists; searches every loaded language with the
            // active id, in load order.
            kt = Language.etsiKaikistaToimialoista(Language.ActiveLanguageId, lomake, id);
            if (kt != null)
            {
                return kt.AnnaTeksti(parametrit);
            }
        }

        // Ask the text from user
        if (StartupArguments.IsDebugMode)
            return Language.kysyTekstia(lomake, id);
        // Outside debug mode an unknown text is shown as its id.
        return id;
    }

    /// <summary>
    /// Returns the first item matching form#id among languages with the given id, whatever their
    /// field, in the order they were loaded, or null.
    /// </summary>
    private static FormElement etsiKaikistaToimialoista(int kieli_id, string lomake, string id)
    {
        foreach (Language kielio in Languages)
        {
            if (kielio.LanguageId == kieli_id)
            {
                FormElement kt = kielio.etsiTeksti(lomake, id);
                if (kt != null)
                {
                    return kt;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Asks for the missing text with TextEditDialog; on OK appends an Item with Id and Text under
    /// the Form element named lomake and returns the entered text, on cancel returns the id. The
    /// text is only written to the file, not to any teksti_lista, so later lookups of the same id
    /// still miss and ask again.
    /// </summary>
    private static String kysyTekstia(String lomake, String id)
    {
        TextEditDialog kysyTeksti = new TextEditDialog(id);
        if (kysyTeksti.ShowDialog() == DialogResult.OK)
        {
            System.Xml.XmlWriter tiedosto;
            String teksti = kysyTeksti.EnteredText;

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // The file sits in the lang folder of the current directory and is named after the
            // English name of the field-0 active language, so English gives
            // lang/Englishfills.xmlFill.
            String polku = Environment.CurrentDirectory + "/lang/" + Language.FindLanguage(ActiveLanguageId, 0).EnglishName + "fills.xmlFill";

            XmlElement root2 = doc.CreateElement("Form");
            Boolean form_on_jo_luotu = false;

            if (File.Exists(polku))
            {
                doc.Load(polku);

                // Only direct children of the root element named Form are checked; the first whose
                // name attribute equals lomake receives the new item.
                foreach (XmlElement e in doc.DocumentElement)
                {
                    if (e.Name.Equals("Form"))
                    {
                        XmlAttributeCollection attributeCollection = e.Attributes;

                        foreach (XmlAttribute attribute in attributeCollection)
                        {
                            if (attribute.Name.Equals("name") && attribute.Value.Equals(lomake))
                            {
                                root2 = e;
                                form_on_jo_luotu = true;
                                break;
                            }
                        }
                        if (form_on_jo_luotu)
                            break;
                    }
                }

                // With no matching Form element, a new one named lomake is appended to the root.
                if (!form_on_jo_luotu)
                {
                    XmlElement root = doc.CreateElement("Form");

                    XmlAttribute name = doc.CreateAttribute("name");
                    name.Value = lomake;
                    root.Attributes.Append(name);
                    root2 = root;
                    doc.DocumentElement.AppendChild(root2);
                }
            }
            else
            {
                // A new file is first written with only an empty Language root and then loaded, so
                // it is handled like an existing file.
                tiedosto = System.Xml.XmlWriter.Create(polku);
                tiedosto.WriteStartDocument();
                tiedosto.WriteStartElement("Language");
                tiedosto.WriteEndElement();
                tiedosto.Close();

                // Load the XmlDocument
                doc.Load(polku);

                XmlElement root = doc.CreateElement("Form");
                XmlAttribute name = doc.CreateAttribute("name");
                name.Value = lomake;
                root.Attributes.Append(name);
                root2 = root;
                doc.DocumentElement.AppendChild(root2);
            }

            // Create some code and insert that in the document
            XmlElement item = doc.CreateElement("Item");

            XmlElement id_tag = doc.CreateElement("Id");
            id_tag.InnerText = id;
            XmlElement text_tag = doc.CreateElement("Text");
            text_tag.InnerText = teksti;
            item.AppendChild(id_tag);
            item.AppendChild(text_tag);

            root2.AppendChild(item);
            // The whole document is saved again for each entered text.
            doc.Save(polku);

            return teksti;
        }
        else
            return id;
    }

    /// <summary>
    /// Uses the first three lookup stages of Translate and returns the item's IsVisible, which
    /// lueYksiKieli clears for an item containing a NotVisible element; an unknown text or an
    /// unloaded language counts as visible.
    /// </summary>
    public static Boolean IsTextVisible(String lomake, String id)
    {
        if (Language.ActiveLanguageId == -1)
            return true;
        FormElement kt;
        if (Language.PrimaryLanguage != null)
        {
            kt = Language.PrimaryLanguage.etsiTeksti(lomake, id);
            if (kt != null)
                return kt.IsVisible;
        }

        Language ll;
        // Take text from language of the acitve company
        if (LicenseForm.Industry > 0)
        {
            ll = Language.FindLanguage(Language.ActiveLanguageId, LicenseForm.Industry);
            if (ll != null)
            {
                kt = ll.etsiTeksti(lomake, id);
                if (kt != null)
                {
                    return kt.IsVisible;
                }
            }
        }

        // Take text from language for all companies
        ll = Language.FindLanguage(Language.ActiveLanguageId, 0);
        if (ll != null)
        {
            kt = ll.etsiTeksti(lomake, id);
            if (kt != null)
            {
                return kt.IsVisible;
            }
        }

        return true;
    }

    /// <summary>
    /// Only a language loaded for field 0 can become active; if none has the id, false is returned
    /// and ActiveLanguageId keeps its value.
    /// </summary>
    public static Boolean SelectActiveLanguage(int id)
    {
        foreach (Language kielio in Languages)
        {
            if (kielio.LanguageId == id)
            {
                if (kielio.BranchId == 0)
                {
                    ActiveLanguageId = kielio.LanguageId;
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Linear search returning the first language with both the id and the field, or null.
    /// </summary>
    public static Language FindLanguage(int kieliId, int toimialaId)
    {
        foreach (Language kielio in Language.Languages)
        {
            if (kielio.LanguageId == kieliId && kielio.BranchId == toimialaId)
            {
                return kielio;
            }
        }

        return null;
    }

    /// <summary>
    /// Dictionary.Add throws on an existing key and the exception is swallowed, so for a duplicate
    /// form#id the first registered item stays; a second file defining Main#ok for the same
    /// language is ignored for that key.
    /// </summary>
    private void lisaaTeksti(FormElement kt)
    {
        try
        {
            this.teksti_lista.Add(kt.FormName + "#" + kt.Id, kt);
        }
        catch (Exception e)
        {
        }
    }

    /// <summary>
    /// A missing key yields null instead of an exception, which callers treat as a cue to try the
    /// next fallback.
    /// </summary>
    private FormElement etsiTeksti(String lomake, String id)
    {
        FormElement kt;
        try
        {
            kt = this.teksti_lista[lomake + "#" + id];
        }
        catch (KeyNotFoundException e)
        {
            kt = null;
        }
        return kt;
    }

    #region Properties
    public int LanguageId
    {
        get { return this.kieli_id; }
        set { this.kieli_id = value; }
    }
    public int BranchId
    {
        get { return this.toimiala; }
        set { this.toimiala = value; }
    }
    public String NativeName
    {
        get { return this.oma_nimi; }
        set { this.oma_nimi = value; }
    }
    public String EnglishName
    {
        get { return this.eng_nimi; }
        set { this.eng_nimi = value; }
    }
    /// <summary>
    /// Returns the live dictionary; the setter swaps every text of this language at once.
    /// </summary>
    public IDictionary<String, FormElement> Teksti_lista
    {
        get { return this.teksti_lista; }
        set { this.teksti_lista = value; }
    }
    #endregion
}
