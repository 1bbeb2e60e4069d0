/*
 * Charges a card through a local EmvAgent payment terminal program. The agent is started first if
 * needed, which may ask the user for its folder and save that choice. The amount is sent in cents
 * as an XML command over TCP to localhost port 1024, and the reply is read until the agent closes
 * the connection. The result is true only if the reply reports DoPay as True; every exception is
 * logged and turns into false.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;

using System.Net.Sockets;
using System.Windows.Forms;
using Utils.MessageBoxExLib;

namespace asiakashallinta
{
    public class Maksupaate
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(Maksupaate));

        /// <summary>
        /// summa is in currency units, for example 25.90, which becomes 2590 cents; Math.Round
        /// absorbs binary fractions such as 25.8999999.
        /// </summary>
        public static bool suoritaMaksu(double summa)
        {
            try
            {
                //Käynnistetään aina ensin fyysisen maksupäätteen sovellus
                if (!kaynnistaEmvAgent())
                {
                    throw new Exception("EmvAgent.exe ohjelmaa ei saatu käynnistettyä.");
                }

                //Maksupäätteen NorviNor sovellukselle välittämän viestin rakenne:

                //<EmvCard><SetAmount>10000</SetAmount><DoPay>1</DoPay></EmvCard> //Maksetaan 100e
                //<EmvCard><SetAmount>2590</SetAmount><DoRefund>1</DoRefund></EmvCard> //Palautetaan 25.90e
                //<EmvCard><SetTip>2000</SetTip><DoTip>1</DoTip></EmvCard> //Annetaan tipiksi 20e

                int centit = (int)Math.Round(summa * 100.0);

                string sendMessage = "<EmvCard><SetAmount>" + centit + "</SetAmount><DoPay>1</DoPay></EmvCard>";

                //Luodaan socket
                TcpClient client = new TcpClient("localhost", 1024);

                NetworkStream stream = client.GetStream();
                Byte[] sendBytes = Encoding.ASCII.GetBytes(sendMessage);

                //Lähetetään sanomarakenne palvelimelle (TCP/IP)
                stream.Write(sendBytes, 0, sendBytes.Length);

                int recv = 0;
                int luettu;
                byte[] readBytes = new byte[1024];

                // Reads until the agent closes the stream (Read returns 0) or the 1024-byte buffer
                // fills, because a read with 0 bytes of room left also returns 0; longer replies
                // are cut off.
                while ((luettu = stream.Read(readBytes, recv, 1024 - recv)) > 0)
                {
                    recv += luettu; //vastauksen luku
                }

                // Decodes the whole buffer, including unfilled zero bytes, which does not affect
                // the substring check below.
                String vastaus = Encoding.ASCII.GetString(readBytes);

                client.Close();

                log.Info(vastaus);
                
                if (vastaus.Contains("<DoPay>True</DoPay>"))
                {
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                log.Error(e.ToString());

                return false;
            }
        }

        //Käynnistetään Emvagent.exe jos se ei kerkeä saada käynnistystä mikään muu
        private static bool kaynnistaEmvAgent()
        {
            Process[] processlist = Process.GetProcesses();
            foreach (Process theprocess in processlist)
            {
                if (theprocess.ProcessName == "EmvAgent")
                {
                    return true;
                }
            }

            //Jos emv-agent.exe kansiota ei ole tiedossa, niin kysytään käyttäjältä
            if (!System.IO.Directory.Exists(AppSettings.EmvAgentPolku))
            {
                //Kerrotaan ensin virhe MessageBox:illa
                MessageBoxEx messageBoxEx = SessionManager.CreateMessageBox();
                messageBoxEx.Caption = Language.Translate("Maksupaate", "emv_kansio_otsikko");
                messageBoxEx.Text = Language.Translate("Maksupaate", "emv_kansio");
                messageBoxEx.Show();

                FolderBrowserDialog fe = new FolderBrowserDialog();
                if (fe.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The chosen folder is saved, so the prompt is not shown again while the
                    // folder exists.
                    AppSettings.EmvAgentPolku = fe.SelectedPath;
                    AppSettings.SaveSettings();
                }
                else
                {
                    return false;
                }
            }

            string polku = AppSettings.EmvAgentPolku + "\\" + "EmvAgent.exe";
            if (System.IO.File.Exists(polku))
            {
                try
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo();

                    startInfo.FileName = polku;
                    startInfo.WorkingDirectory = AppSettings.EmvAgentPolku;
                    startInfo.UseShellExecute = true;

                    // The runas verb asks for elevated rights and needs UseShellExecute to be
                    // true.
                    if (SessionManager.uusiWindows())
                        startInfo.Verb = "runas";

                    Process.Start(startInfo);
                    // Gives the agent time to start listening before suoritaMaksu connects;
                    // without it the connection could be refused.
                    System.Threading.Thread.Sleep(500);
                }
                catch (Exception)
                {
                    // A failed start, for example a declined elevation prompt, reports failure
                    // instead of throwing.
                    return false;
                }

                return true;
            }

            return false;
        }
    }
}
