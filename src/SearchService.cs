/*
 * Searches customers for the customer list form. It splits the text into terms, loads matches
 * through the DAOs from SessionManager, and filters them in memory by status, group and unbilled
 * events. It then loads counts and related customers, and packs everything into an object array in
 * a Hakuluokka.
 */
using asiakashallinta;
using System;
using System.Collections.Generic;
using System.Data;

public class SearchService
{
	private CustomerListForm liittyy;
	public SearchService(CustomerListForm asiakashakulomake)
	{
		liittyy = asiakashakulomake;
	}
	public Hakuluokka Search(string hakuteksti, bool naytaNormaalit, bool naytaVahvistamattomat, bool naytaPoistetut, bool vainLaskuttamattomat, int aryhma_id, bool laskutapahtumatAikavalilta, DateTime alku, DateTime loppu, AsiakkaanLisatiedotAvain valittuLisatieto, bool haeLisatiedosta, int tyyppi)
	{
		// Splitting on single spaces means two adjacent spaces give an empty term, which Trim does
		// not remove.
		string[] sarjat = hakuteksti.Split(' ');
		for (int i = 0; i < sarjat.Length; i++)
		{
			sarjat[i] = sarjat[i].Trim();
		}
		IAsiakasDAO asiakasdao = SessionManager.GetCustomerDao();
		ILaskutapahtumaDAO laskudao = SessionManager.annaLaskutapahtumaDAO();
		List<Asiakas> haetut = null;
		List<Laskutapahtuma> laskutapahtumat = null;
		List<LaskutettuVaraus> varaukset = null;
		List<LaskutettuVaraus> kaynnit = null;
		List<LaskutettuVaraus> tapahtumat = null;
		List<AsiakkaanLisatiedotArvo> lisatiedot = null;
		List<Asiakas> lisatietoA = null;
		// Moves the end to 23:59:59 of the same day so events on the last day fall inside the
		// range.
		loppu = new DateTime(loppu.Year, loppu.Month, loppu.Day, 23, 59, 59);
		try
		{
			// View level 0 returns empty lists without any DAO call, and lisatiedot stays null.
			if (AccessControl2.GetCustomerViewLevel(0) == 0)
			{
				haetut = new List<Asiakas>();
				laskutapahtumat = new List<Laskutapahtuma>();
				varaukset = new List<LaskutettuVaraus>();
				kaynnit = new List<LaskutettuVaraus>();
				tapahtumat = new List<LaskutettuVaraus>();
			}
			else
			{
				HaeAsiakasTyypit ty = HaeAsiakasTyypit.Kaikki;
				if (tyyppi == 1)
				{
					ty = HaeAsiakasTyypit.MaarittelemattomatJaHenkilot;
				}
				else if (tyyppi == 2)
				{
					ty = HaeAsiakasTyypit.MaarittelemattomatJaYritykset;
				}
				else if (tyyppi == 3)
				{
					ty = HaeAsiakasTyypit.MaarittelemattomatJaElaimet;
				}
				List<int> yhteensopivat = new List<int>();
				// At view level 1 only the logged-in employee's id is passed to haeSanalla;
				// otherwise the list is empty.
				if (AccessControl2.GetCustomerViewLevel(0) == 1 && SessionManager.LoggedInEmployee != null)
				{
					yhteensopivat.Add(SessionManager.LoggedInEmployee.Tyontekija_id);
				}
				if (valittuLisatieto != null)
				{
					IAsiakkaanLisatiedotArvoDAO dao = SessionManager.annaAsiakkaanLisatiedotArvoDAO();
					// Customers come either from the ids of matching extra-info values, or from
					// the terms, with all values of the chosen key loaded.
					if (haeLisatiedosta)
					{
						lisatiedot = dao.haeHakusanalla(hakuteksti, valittuLisatieto.Id);
						List<int> asiakasidt = new List<int>();
						foreach (AsiakkaanLisatiedotArvo ala in lisatiedot)
						{
							asiakasidt.Add(ala.Asiakas_id);
						}
						haetut = asiakasdao.annaIdListalla(asiakasidt);
					}
					else
					{
						lisatiedot = dao.haeHakusanalla("", valittuLisatieto.Id);
						haetut = asiakasdao.haeSanalla(sarjat, null, 0, yhteensopivat, false, ty);
					}
				}
				else
				{
					haetut = asiakasdao.haeSanalla(sarjat, null, 0, yhteensopivat, false, ty);
				}
				if (vainLaskuttamattomat && haetut.Count > 0)
				{
					if (laskutapahtumatAikavalilta)
					{
						ILaskutapahtumaDAO cd = laskudao;
						List<int> idLista;
						// The id list is built only for up to 100 customers; with more, null is
						// passed in its place.
						if (haetut.Count <= 100) idLista = AppHelpers.annaIdLista(haetut);
						else idLista = null;
						laskutapahtumat = cd.haeAsiakkailla(idLista, true, true, alku, loppu);
					}
					else
					{
						ILaskutapahtumaDAO cd = laskudao;
						List<int> idLista;
						if (haetut.Count <= 100) idLista = AppHelpers.annaIdLista(haetut);
						else idLista = null;
						laskutapahtumat = cd.haeAsiakkailla(idLista, true, true);
					}
				}
				tapahtumat = asiakasdao.haeLaskuttamattomienTapahtumienMaara();
			}
		}
		catch (Exception e)
		{
			throw e;
		}
		// i advances only when a customer is kept, because RemoveAt shifts the next one into index
		// i. The first failing check removes the customer, and aryhma_id 0 skips the group check.
		for (int i = 0; i < haetut.Count; )
		{
			if (haetut[i].Poistettu == 1 && !naytaPoistetut)
			{
				haetut.RemoveAt(i);
			}
			else if (haetut[i].Poistettu == 0 && !naytaNormaalit)
			{
				haetut.RemoveAt(i);
			}
			else if (haetut[i].Poistettu == 2 && !naytaVahvistamattomat)
			{
				haetut.RemoveAt(i);
			}
			else if (aryhma_id != 0 && aryhma_id != haetut[i].Luku2)
			{
				haetut.RemoveAt(i);
			}
			else if (vainLaskuttamattomat)
			{
				// The customer stays only if laskutapahtumat holds one of its events with
				// Poistettu other than 1 and Lasku_id 0. The list was loaded because haetut was
				// non-empty.
				bool laskuton = false;
				foreach (Laskutapahtuma lt in laskutapahtumat)
				{
					if (lt.Poistettu != 1 && lt.Asiakas_id == haetut[i].Asiakas_id && lt.Lasku_id == 0)
					{
						laskuton = true;
						break;
					}
				}
				if (laskuton)
				{
					i++;
				}
				else
				{
					haetut.RemoveAt(i);
				}
			}
			else
			{
				i++;
			}
		}
		try
		{
			if (haetut.Count > 0)
			{
				// Counts are fetched only when at most 100 customers remain after filtering, so
				// larger results carry null for varaukset and kaynnit.
				if (AccessControl2.GetCustomerViewLevel(0) != 0 && haetut.Count <= 100)
				{
					varaukset = asiakasdao.haeVaraustenMaara();
					kaynnit = asiakasdao.haeKayntienMaara();
				}
				// With Industry 7, tyyppi 1 loads customers through annaRiippuvuudella and tyyppi
				// 3 loads the ids from annaOmistajaIdLista. Other types leave lisatietoA null.
				if (LicenseForm.Industry == 7)
				{
					if (tyyppi == 1)
					{
						lisatietoA = asiakasdao.annaRiippuvuudella(typeof(Asiakas), AppHelpers.annaIdLista(haetut));
					}
					else if (tyyppi == 3)
					{
						lisatietoA = asiakasdao.annaIdListalla(AppHelpers.annaOmistajaIdLista(haetut));
					}
				}
			}
		}
		catch (Exception e)
		{
			throw e;
		}
		AppHelpers.SortCustomers(haetut);
		DataTable asiakasTb = AppHelpers.ToDataTable(haetut);
		// Olio holds these seven entries in this fixed order, built from the sorted customers.
		object[] values = { asiakasTb, varaukset, kaynnit, tapahtumat, valittuLisatieto, lisatiedot, lisatietoA };
		Hakuluokka tulos = new Hakuluokka();
		tulos.Olio = values;
		return tulos;
	}
	public void Release()
	{
		liittyy = null;
	}
	private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(SearchService));
}
