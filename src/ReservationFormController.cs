/*
 * Coordinates a booking form with the data layer: it searches customers, loads a customer into the
 * form, saves a reservation together with its customer, and soft-deletes reservations along with
 * their unbilled billing events. SaveReservation runs checks in a fixed order before anything is
 * written: the demo row limit, reservation validation, the overlap check and customer validation.
 * Only then does it store the customer and the reservation. The optional form is told
 * tietoaHaetaan when work starts and tietoaEiHaeta on each exit path after that. The form is
 * closed after a successful save or delete. Failures are logged, shown in an ErrorDialog, and
 * reported to callers as false or an early return.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using NHibernate;
using NHibernate.Util;
using log4net;
using asiakashallinta;

public class ReservationFormController {

    private static ILog log = LogManager.GetLogger(typeof(ReservationFormController));
    /// <summary>
    /// The form this controller drives; it stays null when the parameterless constructor is used,
    /// so every form call below is guarded.
    /// </summary>
    private BookingForm lomake;

    public ReservationFormController(BookingForm lomake) {
        this.lomake = lomake;
    }
    /// <summary>
    /// Without a form, LoadCustomer does nothing and the save and delete paths skip all form
    /// updates and closing.
    /// </summary>
    public ReservationFormController() {

    }
    /// <summary>
    /// Matches both names as substrings and poistettu exactly, and returns at most 50 rows; single
    /// quotes are doubled inside the literals, so O'Neil becomes O''Neil.
    /// </summary>
    public List<Asiakas> SearchCustomers(string etunimi, string sukunimi, int poistettu) {
        SqliteTableAccess taulu = new SqliteTableAccess(typeof(Asiakas));
        DataTable tulos = taulu.Select("(etunimi like '%" + etunimi.Replace("'", "''") + "%' and sukunimi like '%" + sukunimi.Replace("'", "''") + "%' and poistettu=" + poistettu + ") LIMIT 50");
        return AppHelpers.ToAsiakasList(tulos);
    }
    /// <summary>
    /// Puts the customer with the given id on the form; a null result leaves the form unchanged,
    /// and a DAO exception is logged and shown before the form is released.
    /// </summary>
    public void LoadCustomer(int asiakas_id) {
        if (lomake == null) {
            return;
        }

        lomake.tietoaHaetaan();

        Asiakas asiakas;

        IAsiakasDAO asiakasDao = SessionManager.GetCustomerDao();
        try {
            asiakas = asiakasDao.annaIdlla(asiakas_id);
        } catch (Exception e) {
            log.Error(e.ToString());
            ErrorDialog virheDialogi = new ErrorDialog(e);
            virheDialogi.ShowDialog();
            lomake.tietoaEiHaeta();
            return;
        }

        if (asiakas != null) {
            lomake.asetaLomakkeelleAnnettuAsiakas(asiakas);
        }
        lomake.tietoaEiHaeta();
    }

    /// <summary>
    /// Returns true only when both the customer (if one is given) and the reservation were stored;
    /// on success the form, if any, is closed. The parameter vanha is not read here.
    /// </summary>
    public bool SaveReservation(Varaus varaus, Asiakas asiakas, Tyontekija tekija, Varaus vanha, bool naytaMessageBoksi) {
        Utils.MessageBoxExLib.MessageBoxEx viesti;
        SqliteTableAccess varaukset = new SqliteTableAccess(typeof(Varaus));
        // In demo mode, unless AppSettings.IsRestricted() is true, saving stops once the
        // reservation table holds DemoReservationLimit rows. This check returns before
        // tietoaHaetaan, so no release call is needed.
        if (LicenseForm.IsDemo && !AppSettings.IsRestricted() && varaukset.CountRows() >= LicenseForm.DemoReservationLimit) {
            SessionManager.NaytaEiOikeuksiaMessageBox();
            return false;
        }

        // Starts from the reservation's existing customer id, so when asiakas is null the
        // reservation keeps its current customer.
        int asiakasId = varaus.Asiakas_id;
        // Captured before saving because tallenna overwrites Varaus_id for a new reservation, and
        // the confirmation text needs the old value to tell a new booking from an update.
        int varausId = varaus.Varaus_id;
        if (lomake != null) {
            lomake.tietoaHaetaan();
        }
        // A failed validation blocks the save only when Tauko is 0; a reservation with a nonzero
        // Tauko is saved even if validoi() returns false.
        if (varaus.validoi() == false && varaus.Tauko == 0) {
            viesti = SessionManager.CreateMessageBox();
            viesti.Caption = Language.Translate("Yleiset", "virhe_otsikko");
            viesti.Text = varaus.annaVirheilmoitus();
            viesti.Show();
            if (lomake != null) {
                lomake.tietoaEiHaeta();
            }
            return false;
        }
        // A false result means another active reservation for the same employee was found in the
        // time range.
        if (tarkistaPaallekkaisyydet(varaus) == false) {
            viesti = SessionManager.CreateMessageBox();
            viesti.Caption = Language.Translate("Yleiset", "virhe_otsikko");
            viesti.Text = Language.Translate("Varauslomake", "paallekkainen_varaus");
            viesti.Show();
            if (lomake != null) {
                lomake.tietoaEiHaeta();
            }
            return false;
        }

        if (asiakas != null) {
            if (asiakas.validoi() == false) {
                viesti = SessionManager.CreateMessageBox();
                viesti.Caption = Language.Translate("Yleiset", "virhe_otsikko");
                viesti.Text = asiakas.annaVirheIlmoitus();
                viesti.Show();
                if (lomake != null) {
                    lomake.tietoaEiHaeta();
                }
                return false;
            }

            IAsiakasDAO asiakasDao = SessionManager.GetCustomerDao();
            try {
                // An id of -1 marks a new customer, whose generated id tallenna returns. An
                // existing customer is written back only when tietojaMuokattu is set, but its id
                // is used in both cases.
                if (asiakas.Asiakas_id == -1) {
                    asiakasId = asiakasDao.tallenna(asiakas);
                } else {
                    if (asiakas.tietojaMuokattu) {
                        asiakasDao.paivita(asiakas);
                    }
                    asiakasId = asiakas.Asiakas_id;
                }
            } catch (Exception excep) {
                log.Error(excep.ToString());
                ErrorDialog virheDialogi = new ErrorDialog(excep);
                virheDialogi.ShowDialog();
                if (lomake != null) {
                    lomake.tietoaEiHaeta();
                }
                return false;
            }
        }

        // The customer id must be set before the reservation is stored so that it points at the
        // customer just saved.
        varaus.Asiakas_id = asiakasId;
        IVarausDAO varausDao = SessionManager.GetVarausDAO();
        try {
            if (varaus.Varaus_id == -1) {
                varaus.Varaus_id = varausDao.tallenna(varaus);
            } else {
                varausDao.paivita(varaus);
            }
        } catch (Exception excep2) {
            log.Error(excep2.ToString());
            ErrorDialog virheDialogi2 = new ErrorDialog(excep2);
            virheDialogi2.ShowDialog();
            if (lomake != null) {
                lomake.tietoaEiHaeta();
            }
            return false;
        }

        // The confirmation is skipped only when offline changes are blocked, the session is
        // offline and online use is allowed; the form is still closed below.
        if (!AppSettings.Esta_offline_muutokset || SessionManager.IsOnline || !LicenseForm.AllowOnline) {
            if (naytaMessageBoksi) {
                viesti = SessionManager.CreateMessageBox();
                viesti.Caption = Language.Translate("Varauslomake", "varaus_onnistunut_otsikko");
                string teksti;
                if (varausId < 0) {
                    teksti = Language.Translate("Varauslomake", "varaus_onnistunut");
                } else {
                    teksti = Language.Translate("Varauslomake", "tiedot_paivitetty");
                }
                // The end time shows only HH:mm when it falls on the start's date. For example,
                // 09:00 to 10:30 on the same day ends with "klo 09:00 - 10:30", while an overnight
                // booking repeats the full day and date.
                teksti = teksti + " " + varaus.Aika_alkaa.ToString("ddd dd.MM klo HH:mm") + " - ";
                if (varaus.Aika_alkaa.Date == varaus.Aika_paattyy.Date) {
                    teksti = teksti + varaus.Aika_paattyy.ToString("HH:mm");
                } else {
                    teksti = teksti + varaus.Aika_paattyy.ToString("ddd dd.MM klo HH:mm");
                }
                if (asiakas != null) {
                    teksti = teksti + "\r\n" + Language.Translate("Yleiset", "asiakas") + ": " + asiakas.ToString();
                }
                if (tekija != null) {
                    teksti = teksti + "\r\n" + Language.Translate("Yleiset", "tyontekija") + ": " + tekija.ToString();
                }
               
                viesti.Text = teksti;
                viesti.Show();
            }
        }
        
        if (lomake != null) {
            lomake.tietoaEiHaeta();
            lomake.Close();
        }
        return true;
    }

    /// <summary>
    /// Loads the reservations in the new one's time range with an empty search word and reports a
    /// conflict for any entry that is not deleted, has a different Varaus_id and has the same
    /// Tyontekija_id. A new reservation still has id -1, so no stored entry is skipped for it.
    /// </summary>
    private bool tarkistaPaallekkaisyydet(Varaus varaus) {
        string[] hakusanat = new string[]{""};
        List<Varaus> lista = null;
        IVarausDAO varausDao = SessionManager.GetVarausDAO();
        try {
            lista = varausDao.haeSanalla(hakusanat, varaus.Aika_alkaa, varaus.Aika_paattyy, false, false, null);
        } catch (Exception excep) {
            log.Error(excep.ToString());
            ErrorDialog virheDialogi = new ErrorDialog(excep);
            virheDialogi.ShowDialog();
            if (lomake != null) {
                lomake.tietoaEiHaeta();
            }
            // A failed lookup is logged and shown, but it counts as no overlap, so the save
            // continues.
            return true;
        }
        if (lista == null) {
            return true;
        }

        foreach (Varaus v in lista) {
            if (v.Poistettu != 1 && v.Varaus_id != varaus.Varaus_id &&
                        v.Tyontekija_id == varaus.Tyontekija_id) {
                return false;
            }
        }
        return true;
    }

    
    /// <summary>
    /// Soft-deletes a reservation after the user confirms. It sets Poistettu to 1 on the
    /// reservation and on its billing events that have no invoice, and it can do the same for the
    /// future instances of a recurring series.
    /// </summary>
    public void DeleteReservation(Varaus varaus) {
        Asiakas asiakas = varaus.asiakas;
        Tyontekija tyontekija = null;
        try {
            // Customer and employee ids of 0 or -1 mean none is linked. Lookup failures are only
            // logged, so the question is still asked, just without those lines.
            if (varaus.Asiakas_id != 0 && varaus.Asiakas_id != -1) {
                CustomerDao2 asiakasDao = new CustomerDao2();
                asiakas = asiakasDao.annaIdlla(varaus.Asiakas_id);
            }
        } catch (Exception e) {
            log.Error(e.ToString());
        }
        try {
            if (varaus.Tyontekija_id != 0 && varaus.Tyontekija_id != -1) {
                LocalEmployeeDao employeeDao = new LocalEmployeeDao();
                tyontekija = employeeDao.annaTyontekija(varaus.Tyontekija_id);
            }
        } catch (Exception e) {
            log.Error(e.ToString());
        }

        Utils.MessageBoxExLib.MessageBoxEx kysymys = SessionManager.CreateQuestionBox();
        kysymys.Caption = Language.Translate("Varauslomake", "poisto_otsikko");
        String teksti = Language.Translate("Varauslomake", "poisto");
        teksti = teksti + " " + varaus.Aika_alkaa.ToString("ddd dd.MM klo HH:mm") + " - ";
        if (varaus.Aika_alkaa.Date == varaus.Aika_paattyy.Date) {
            teksti = teksti + varaus.Aika_paattyy.ToString("HH:mm");
        } else {
            teksti = teksti + varaus.Aika_paattyy.ToString("ddd dd.MM klo HH:mm");
        }
        if (asiakas != null) {
            teksti = teksti + "\r\n" + Language.Translate("Yleiset", "asiakas") + ": " + asiakas.ToString();
        }

        if (tyontekija != null) {
            teksti = teksti + "\r\n" + Language.Translate("Yleiset", "tyontekija") + ": " + tyontekija.ToString();
        }

        kysymys.Text = teksti;


        String vastaus = kysymys.Show();

        // Any answer other than "kylla" returns without changing data or releasing the form, since
        // tietoaHaetaan has not been called yet.
        if (vastaus == "kylla") {
            if (lomake != null) {
                lomake.tietoaHaetaan();
            }

            try {

                IVarausDAO varausDao = SessionManager.GetVarausDAO();
                ILaskutapahtumaDAO tapahtumaDao = SessionManager.annaLaskutapahtumaDAO();

                varaus.Poistettu = 1;
                varausDao.paivita(varaus);

                // Only events with Lasku_id 0 are flagged; events already tied to an invoice keep
                // their state.
                List<Laskutapahtuma> tapahtumat = tapahtumaDao.haeVarauksella(varaus.Varaus_id);
                foreach (Laskutapahtuma lt in tapahtumat) {
                    if (lt.Lasku_id == 0 && lt.Poistettu != 1) {
                        lt.Poistettu = 1;
                        tapahtumaDao.paivita(lt);
                    }
                }

                // A nonzero Toistuva_id links the reservation to a series. A second confirmation
                // decides whether the other instances are removed too.
                if (varaus.Toistuva_id != 0) {
                    Utils.MessageBoxExLib.MessageBoxEx toistuvatKysymys = SessionManager.CreateQuestionBox();
                    toistuvatKysymys.Caption = Language.Translate("Varauslomake", "poista_toistuvat_otsikko");
                    toistuvatKysymys.Text = Language.Translate("Varauslomake", "poista_toistuvat");
                    String toistuvatVastaus = toistuvatKysymys.Show();
                    if (toistuvatVastaus == "kylla") {
                        String[] hakusanat = new String[] { "" };
                        // Loads reservations with no time range and keeps those in the same series
                        // that start after DateTime.Now, so past instances stay. Each one's
                        // unbilled events are flagged the same way as above.
                        List<Varaus> kaikkiVaraukset = varausDao.haeSanalla(hakusanat, false, false, null);
                        foreach (Varaus toistuva in kaikkiVaraukset) {
                            if (toistuva.Toistuva_id == varaus.Toistuva_id && toistuva.Aika_alkaa > DateTime.Now) {
                                toistuva.Poistettu = 1;


                                varausDao.paivita(toistuva);
                                List<Laskutapahtuma> toistuvanTapahtumat = tapahtumaDao.haeVarauksella(toistuva.Varaus_id);
                                foreach (Laskutapahtuma tapahtuma in toistuvanTapahtumat) {
                                    if (tapahtuma.Lasku_id == 0 && tapahtuma.Poistettu != 1) {
                                        tapahtuma.Poistettu = 1;
                                        tapahtumaDao.paivita(tapahtuma);
                                    }
                                }
                            }
                        }

                    }
                }

            } catch (Exception excep2) {
                log.Error(excep2.ToString());
                ErrorDialog virheDialogi = new ErrorDialog(excep2);
                virheDialogi.ShowDialog();
                if (lomake != null) {
                    lomake.tietoaEiHaeta();
                }
                return;
            }
        } else {
            return;
        }

        Utils.MessageBoxExLib.MessageBoxEx ilmoitus = SessionManager.CreateMessageBox();
        ilmoitus.Caption = Language.Translate("Varauslomake", "poistettu_otsikko");
        teksti = Language.Translate("Varauslomake", "poistettu");
        teksti = teksti + " " + varaus.Aika_alkaa.ToString("ddd dd.MM klo HH:mm") + " - ";
        if (varaus.Aika_alkaa.Date == varaus.Aika_paattyy.Date) {
            teksti = teksti + varaus.Aika_paattyy.ToString("HH:mm");
        } else {
            teksti = teksti + varaus.Aika_paattyy.ToString("ddd dd.MM klo HH:mm");
        }
        if (asiakas != null) {
            teksti = teksti + "\r\n" + Language.Translate("Yleiset", "asiakas") + ": " + asiakas.ToString();
        }

        if (tyontekija != null) {
            teksti = teksti + "\r\n" + Language.Translate("Yleiset", "tyontekija") + ": " + tyontekija.ToString();
        }

        ilmoitus.Text = teksti;
        ilmoitus.Show();

        // Removes the deleted entry from the open reservation view and refreshes the main view, so
        // neither keeps showing it.
        if (ReservationView.Avattu != null) {
            ReservationView.Avattu.poistaPoistettu(varaus);
        }
        if (lomake != null) {
            lomake.tietoaEiHaeta();
            lomake.Close();
        }
        if (AppContext.MainView != null) {
            AppContext.MainView.RefreshView();
        }
    }

    /// <summary>
    /// Returns null when the customer's count from haePeruuttamattomatKpl is 0. Otherwise the count
    /// is placed between two translated label parts, so a count of 3 becomes part 1 + "3" + part 2.
    /// </summary>
    private string haePeruuttamattomatKerrat(int asiakas_id) {
        ReservationDao varausDao = new ReservationDao();
        int kerrat = varausDao.haePeruuttamattomatKpl(asiakas_id);
        if (kerrat == 0) {
            return null;
        }
        string teksti = Language.Translate("Varauslomake", "label_saapumatta_kertoja_1") + kerrat + Language.Translate("Varauslomake", "label_saapumatta_kertoja_2");
        return teksti;
    }

}
