/*
 * Contract for one entity type whose buffered local rows upload in dependency order, after which
 * dependents get paivitaRiippuvuus calls mapping each local id to its server id.
 */
using System;
using System.Collections.Generic;
using asiakashallinta;

/// <summary>
/// Puskuroidusti synkronoitava tietotyyppi.
/// </summary>
public interface ISynchronizable
{
    Type annaTyyppi();
    void nollaaTilanne();
    void tyhjennaPuskuri();
    void haeSynkrottavat();
    void paivitaRiippuvuus(Type tyyppi, int lokaaliId, int nettiId);
    bool annaSynkroSuoritettu();
    List<Type> annaTamaRiippuu();
    List<Tietotyyppi> annaRiippuvuudella(Type tyyppi, int id);
    void paivitaOlio(Tietotyyppi olio);
}
