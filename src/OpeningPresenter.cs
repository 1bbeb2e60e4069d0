using System;
using log4net;
using Utils.MessageBoxExLib;
using asiakashallinta;
using System.Data.SQLite;
using System.Collections.Generic;
public class OpeningPresenter{
	private static readonly ILog log = LogManager.GetLogger(typeof(OpeningPresenter));
	
	private TabbedForm lomake;
	List<OpeningTab> aukiolot;
	
	public OpeningPresenter(TabbedForm liitettava)
	{
		lomake = liitettava;
	}
	
	public void LoadTabs(){
		// LoadTabs must run before the enable, disable and save methods, because they iterate this
		// list.
		aukiolot = lomake.lisaaValilehdet(SessionManager.GetOpeningHours(true));
	}
	
	public void EnableTabs(){
		foreach(OpeningTab ohjausobjekti in aukiolot){
			ohjausobjekti.Enabled = true;
		}
	}
	public void DisableTabs(){
		foreach(OpeningTab ohjausobjekti in aukiolot){
			ohjausobjekti.Enabled = false;
		}
	}
	
	
	
	
	
	
	
	public void SaveOpenings(){
		//aukiolot tulee talteen vain, jos jokaisen aukiolovälilehden asettaminen on onnistunut.
		List<Aukiolo> siirrettavat = new List<Aukiolo>();
		foreach(OpeningTab muokkausValilehti in aukiolot){
			
			// A null result stops the whole save before anything is written, so no tab's hours are
			// stored unless every tab is valid.
			Aukiolo muokattava = muokkausValilehti.GetOpening();
			//jos palautuksena null, niin aukiolota ei ole saatu onnistunesti muokattua
			if(muokattava == null){
				MessageBoxEx mauOtsikko = SessionManager.CreateMessageBox();
				mauOtsikko.Caption = Language.Translate("Aukiolotlomake", "virheellinen_otsikko");
				mauOtsikko.Text = Language.Translate("Aukiolotlomake", "virheellinen");
				mauOtsikko.Show();
				return;
			}
			siirrettavat.Add(muokattava);
			
		}
		
		//aukiolojen tietokantaan siirroksesta halutaan vielä varmuus siitä, että petaja todellakin haluaa
		//tallentaa/muokata.
		MessageBoxEx varmistus = SessionManager.CreateQuestionBox();
		varmistus.Caption = Language.Translate("Aukiolotlomake", "varmistus_otsikko");
		varmistus.Text = Language.Translate("Aukiolotlomake", "varmistus");
		// Only the "kylla" answer proceeds; closing the box counts as declining.
		if(varmistus.Show() != "kylla" ) return;

		
		lomake.tietoaHaetaan();
		try{
			
			//tietokantaan siirto. jos id on 0 (eli ei vielä tallennettu) tai -1 (olemassaoleva,
			//mutta halutaan tallentaa uutena), niin viedään tietokantaan. muuten muokataan
			IOpeningHoursDao jDao = SessionManager.GetOpeningHoursDao();
			foreach(Aukiolo siiretaankanta in siirrettavat){
				// Ids 0 and -1 both go in as new rows, while every other id updates an existing
				// row, so a tab returning -1 duplicates an entry rather than editing it.
				if(siiretaankanta.Aukiolo_id == 0 || siiretaankanta.Aukiolo_id == -1){
					 ((IGeneerinenDAO<Aukiolo>)jDao).tallenna(siiretaankanta);
				}
				else jDao.paivita(siiretaankanta);
			}
		}
		//mikäli tietokantatoimenpide epäonnistuu
		catch(Exception e){
			log.Error(e.ToString());
			ErrorDialog poikkeus = new ErrorDialog(e);
			poikkeus.ShowDialog();
			lomake.tietoaEiHaeta();
			return;
		}
		// This runs once the saves succeed; on failure the catch leaves the fetching state itself.
		lomake.tietoaEiHaeta();
		LoadingIndicator.Reload(true, false);//päivitetään käyttöliittymä uuteen tietoon
		foreach(OpeningTab uzc in aukiolot){
			uzc.Clear();
		}
		lomake.muokkausPois(); //estetään useampi kerta tallennus
		MessageBoxEx mauOk = SessionManager.CreateMessageBox();
		mauOk.Caption = Language.Translate("Aukiolotlomake", "ok_otsikko");
		mauOk.Text = Language.Translate("Aukiolotlomake", "ok_teksti");
		mauOk.Show();
	}

}
