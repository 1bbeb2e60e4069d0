/// <summary>
/// Runs a background thread that accepts local TCP connections, reads each message as XML holding a
/// command and customer fields, and hands the result to the UI thread through
/// SessionRecovery.Instance. Command "0" looks up the Henkilotunnus text with haeHenkilotunnuksella
/// and opens the single match in a CustomerForm; if nothing matches, it saves the incoming record
/// and opens that. Command "1" does the same lookup but opens a BookingForm. More than one match
/// shows a message and a list instead. StartListener and StopListener control the polling loop
/// through the shared static thread field and the SuoritaSaietta flag.
/// </summary>
public class CustomerSocketListener {
  public delegate void CustomerAction(asiakashallinta.Asiakas asiakastiedot);
  /// <summary>
  /// Holds the thread that runs ListenForMessages. It stays null until StartListener runs, and
  /// StopListener does nothing while it is null.
  /// </summary>
  private static System.Threading.Thread EtayhteysSaie = null;

  /// <summary>
  /// The polling loop runs while this is true. StopListener clears it, so the loop exits after its
  /// current sleep.
  /// </summary>
  private static bool SuoritaSaietta = true;

  /// <summary>
  /// Pause between polls, in milliseconds. StopListener waits 1.5 times this, which is 1500 ms.
  /// </summary>
  private static int Viive = 1000;

  public static void ListenForMessages() {
    // Binding to Loopback accepts connections only from the same machine.
    System.Net.Sockets.TcpListener tcpListener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, AppSettings.RemoteControlPort);
    tcpListener.Start();
    while (CustomerSocketListener.SuoritaSaietta) {
      // Pending polls without blocking, so the loop checks the flag at least once every Viive.
      if (tcpListener.Pending()) {
        System.Net.Sockets.TcpClient client = tcpListener.AcceptTcpClient();
        System.Net.Sockets.NetworkStream stream = client.GetStream();
        // A message is capped at 4096 bytes, and any bytes beyond that are left unread.
        byte[] bytes = new byte[4096];
        int dataSize = 0;
        do {
          // Each read asks for at most 2048 bytes and never goes past the buffer end. For example,
          // after 3000 bytes the next read asks for min(2048, 1096) = 1096.
          int luettu = stream.Read(bytes, dataSize, System.Math.Min(2048, bytes.Length - dataSize));
          if (luettu <= 0) {
            break;
          }
          dataSize = dataSize + luettu;
        } while (dataSize < bytes.Length && stream.DataAvailable);
        stream.Close();
        client.Close();
        try {
          KasitteleData(bytes);
        } catch (System.Exception) {
          // A message that cannot be processed is skipped; listening continues.
        }
      }
      System.Threading.Thread.Sleep(CustomerSocketListener.Viive);
    }
    // Reached only after StopListener has cleared the flag.
    tcpListener.Stop();
  }

  public static void StartListener() {
    CustomerSocketListener.SuoritaSaietta = true;
    CustomerSocketListener.EtayhteysSaie = new System.Threading.Thread(new System.Threading.ThreadStart(CustomerSocketListener.ListenForMessages));
    // Lowest priority keeps the polling thread behind the UI thread.
    CustomerSocketListener.EtayhteysSaie.Priority = System.Threading.ThreadPriority.Lowest;
    CustomerSocketListener.EtayhteysSaie.Start();
  }

  public static void StopListener() {
    if (CustomerSocketListener.EtayhteysSaie != null) {
      CustomerSocketListener.SuoritaSaietta = false;
      // Waiting longer than one poll interval lets the loop see the cleared flag. Interrupt then
      // wakes a thread still sleeping, and Join blocks until it has ended.
      System.Threading.Thread.Sleep((int)(CustomerSocketListener.Viive * 1.5D));
      CustomerSocketListener.EtayhteysSaie.Interrupt();
      CustomerSocketListener.EtayhteysSaie.Join();
    }
  }

  public static void OpenOrSaveCustomer(asiakashallinta.Asiakas asiakastiedot) {
    IAsiakasDAO asiakasDAO = SessionManager.GetCustomerDao();
    // An empty Teksti5 skips the lookup entirely, so the incoming record is always saved as new.
    if (asiakastiedot.Teksti5.Length > 0) {
      System.Collections.Generic.List<asiakashallinta.Asiakas> asiakkaat = asiakasDAO.haeHenkilotunnuksella(asiakastiedot.Teksti5, 0, 7);
      // With exactly one match, the stored record is opened rather than the incoming data.
      if (asiakkaat.Count == 1) {
        CustomerForm lomake = new CustomerForm();
        lomake.MdiParent = (System.Windows.Forms.Form)SessionRecovery.Instance;
        // The subform is shown unless RemoteControlHideSubform is set.
        lomake.AsetaTiedotValmiiksi(asiakkaat[0], !AppSettings.RemoteControlHideSubform);
        return;
      } else {
        if (asiakkaat.Count > 1) {
          ShowDuplicateIdentityList(asiakkaat);
          return;
        } 
      } 
    } 
    // Reached when there is no match or Teksti5 is empty.
    asiakasDAO.tallenna(asiakastiedot);
    CustomerForm uusiLomake = new CustomerForm();
    uusiLomake.MdiParent = (System.Windows.Forms.Form)SessionRecovery.Instance;
    uusiLomake.AsetaTiedotValmiiksi(asiakastiedot, !AppSettings.RemoteControlHideSubform);
  }

  public static void ShowCustomerEditor(asiakashallinta.Asiakas asiakastiedot) {
    if (asiakastiedot.Teksti5.Length > 0) {
      IAsiakasDAO asiakasDAO = SessionManager.GetCustomerDao();
      System.Collections.Generic.List<asiakashallinta.Asiakas> asiakkaat = asiakasDAO.haeHenkilotunnuksella(asiakastiedot.Teksti5, 0, 7);
      if (asiakkaat.Count == 1) {
        BookingForm lomake = new BookingForm();
        lomake.MdiParent = (System.Windows.Forms.Form)SessionRecovery.Instance;
        // Passes true with the found customer; the fallback below passes false with the unsaved
        // incoming data.
        lomake.alustaUusi(true, asiakkaat[0]);
        return;
      } else {
        if (asiakkaat.Count > 1) {
          ShowDuplicateIdentityList(asiakkaat);
          return;
        } 
      } 
    } 
    {
      BookingForm lomake = new BookingForm();
      lomake.MdiParent = (System.Windows.Forms.Form)SessionRecovery.Instance;
      lomake.alustaUusi(false, asiakastiedot);
    }
  }

  public static void ShowDuplicateIdentityList(System.Collections.Generic.List<asiakashallinta.Asiakas> asiakkaat) {
    // Shows the notice first, then a cascaded list of every match so one can be chosen.
    Utils.MessageBoxExLib.MessageBoxEx viestilaatikko = SessionManager.CreateMessageBox();
    viestilaatikko.Caption = Language.Translate("Etayhteys", "monistettu_htunnus_otsikko");
    viestilaatikko.Text = Language.Translate("Etayhteys", "monistettu_htunnus");
    viestilaatikko.Show();
    CustomerListForm lomake = new CustomerListForm();
    lomake.MdiParent = (System.Windows.Forms.Form)SessionRecovery.Instance;
    lomake.ShowCustomers(asiakkaat);
    lomake.ShowCascaded();
  }

  private static void KasitteleData(byte[] data) {
    // Decodes the whole buffer as UTF-8.
    string viesti = System.Text.Encoding.UTF8.GetString(data);
    string komento = "";
    asiakashallinta.Asiakas asiakastiedot = new asiakashallinta.Asiakas();
    System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
    // A null resolver means no external resources are fetched while the XML loads.
    xmlDocument.XmlResolver = null;
    xmlDocument.LoadXml(viesti);
    // Komento is required. If it is missing, the indexer yields null and InnerText throws, so the
    // caller skips the message.
    komento = xmlDocument.GetElementsByTagName("Komento")[0].InnerText;
    // The other fields are optional and default to an empty string. Only the first element with
    // each name is used.
    asiakastiedot.Teksti5 = ((xmlDocument.GetElementsByTagName("Henkilotunnus").Count > 0) ? xmlDocument.GetElementsByTagName("Henkilotunnus")[0].InnerText : "");
    asiakastiedot.Etunimi = ((xmlDocument.GetElementsByTagName("Etunimi").Count > 0) ? xmlDocument.GetElementsByTagName("Etunimi")[0].InnerText : "");
    asiakastiedot.Sukunimi = ((xmlDocument.GetElementsByTagName("Sukunimi").Count > 0) ? xmlDocument.GetElementsByTagName("Sukunimi")[0].InnerText : "");
    asiakastiedot.Puhelinnumero = ((xmlDocument.GetElementsByTagName("Puhelin").Count > 0) ? xmlDocument.GetElementsByTagName("Puhelin")[0].InnerText : "");
    asiakastiedot.Sahkoposti = ((xmlDocument.GetElementsByTagName("Sahkoposti").Count > 0) ? xmlDocument.GetElementsByTagName("Sahkoposti")[0].InnerText : "");
    asiakastiedot.Lahiosoite = ((xmlDocument.GetElementsByTagName("Katuosoite").Count > 0) ? xmlDocument.GetElementsByTagName("Katuosoite")[0].InnerText : "");
    asiakastiedot.Postinumero = ((xmlDocument.GetElementsByTagName("Postinumero").Count > 0) ? xmlDocument.GetElementsByTagName("Postinumero")[0].InnerText : "");
    asiakastiedot.Postipaikka = ((xmlDocument.GetElementsByTagName("Postipaikka").Count > 0) ? xmlDocument.GetElementsByTagName("Postipaikka")[0].InnerText : "");
    asiakastiedot.Teksti1 = ((xmlDocument.GetElementsByTagName("Lisatiedot1").Count > 0) ? xmlDocument.GetElementsByTagName("Lisatiedot1")[0].InnerText : "");
    asiakastiedot.Teksti2 = ((xmlDocument.GetElementsByTagName("Lisatiedot2").Count > 0) ? xmlDocument.GetElementsByTagName("Lisatiedot2")[0].InnerText : "");
    asiakastiedot.Teksti3 = ((xmlDocument.GetElementsByTagName("Lisatiedot3").Count > 0) ? xmlDocument.GetElementsByTagName("Lisatiedot3")[0].InnerText : "");
    asiakastiedot.Teksti4 = ((xmlDocument.GetElementsByTagName("Lisatiedot4").Count > 0) ? xmlDocument.GetElementsByTagName("Lisatiedot4")[0].InnerText : "");
    // Command values other than "0" and "1" are parsed but do nothing.
    if (komento == "0") {
      brivavikAktiiviseksi();
      // Invoke runs the action on the UI thread and blocks the listener until it finishes.
      SessionRecovery.Instance.Invoke((System.Delegate)new CustomerAction(CustomerSocketListener.OpenOrSaveCustomer), new object[] { asiakastiedot });
      return;
    } 
    if (komento == "1") {
      brivavikAktiiviseksi();
      SessionRecovery.Instance.Invoke((System.Delegate)new CustomerAction(CustomerSocketListener.ShowCustomerEditor), new object[] { asiakastiedot });
    } 
  }

  private static void brivavikAktiiviseksi() {
    // Brings the main window to the front before the form opens.
    SessionRecovery.Instance.Activate();
  }
}
