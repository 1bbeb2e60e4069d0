using System;
using System.Collections.Generic;
using System.Data;

/// <summary>
/// Kaikkien tietokantaan tallennettavien tietotyyppien yhteinen kantaluokka. GeneerinenDAO,
/// GeneerinenLokaaliDAO ja SyncManager käsittelevät oliot näiden metodien kautta.
/// </summary>
public abstract class Tietotyyppi
{
    /// <summary>
    /// Lukee olion kentät tietokannan rivistä.
    /// </summary>
    public abstract void lueDataRow(DataRow rivi);

    /// <summary>
    /// Antaa oliota vastaavan rivin tyypin omalla taulun muodolla (SessionManager.annaTaulu).
    /// </summary>
    public abstract DataRow annaDataRow();

    /// <summary>
    /// Antaa oliota vastaavan rivin annetun taulun muodolla. Riviä ei lisätä tauluun.
    /// </summary>
    public abstract DataRow annaDataRow(DataTable taulu);

    public abstract int annaId();

    public abstract void asetaId(int uusiId);

    public abstract DateTime annaAikatunniste();

    public abstract void asetaAikatunniste(DateTime uusiAikatunniste);

    public abstract int annaPoistettu();

    /// <summary>
    /// Id:n property- ja sarakenimi, jota käytetään sekä HQL:ssä että paikallisessa SQL:ssä.
    /// Tyypit, jotka eivät tätä ylikirjoita, käyttävät Id-propertyä.
    /// </summary>
    public virtual string annaIdSarakkeenNimi()
    {
        return "Id";
    }

    /// <summary>
    /// Aikatunnisteen property- ja sarakenimi. HQL vaatii propertyn nimen (Aikatunniste);
    /// SQLite ja MySQL eivät erottele sarakenimien kirjainkokoa.
    /// </summary>
    public virtual string annaAikatunnisteSarakkeenNimi()
    {
        return "Aikatunniste";
    }

    /// <summary>
    /// Tyypit, joihin tämän tyypin oliot viittaavat. Oletuksena ei riippuvuuksia.
    /// </summary>
    public virtual List<Type> annaRiippuvuudet()
    {
        return new List<Type>();
    }

    /// <summary>
    /// Vaihtaa viittauksen annetun tyypin paikallisesta id:stä nettikannan id:hen.
    /// Oletuksena ei viittauksia, joten mitään ei muuteta.
    /// </summary>
    public virtual void paivitaRiippuvuus(Type tyyppi, int lokaaliId, int nettiId)
    {
    }

    /// <summary>
    /// Epätosi niin kauan kuin olio viittaa vielä synkronoimattomaan (paikalliseen) olioon.
    /// </summary>
    public virtual bool onkoSynkronoitavissa()
    {
        return true;
    }

    /// <summary>
    /// [0] = paikallisen kannan WHERE, [1] = HQL:n WHERE aliaksella olio. Null, jos tyyppi ei
    /// riipu annetusta tyypistä.
    /// </summary>
    public virtual string[] annaRiippuvuudellaWhere(Type tyyppi, int id)
    {
        return null;
    }

    public virtual string[] annaRiippuvuudellaWhere(Type tyyppi, List<int> lista)
    {
        return null;
    }
}
