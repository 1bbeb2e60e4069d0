/*
 * Holds application-wide constants: display strings, a dictionary key, a -2 id marker and fixed
 * dates used as range limits.
 */
using System;
using System.Windows;
using asiakashallinta;

public static class AppConstants2
{
    public const string Version = "1.2.2.2" ;
    public const string ohjelman_nimi = "CRM Reservations";
    public const string nettisivut = "http://www.norvinor.com/";
    public const string betateksti = "Beta feature (feedback is welcome)";

    public const string yrityksen_nimi = "CRM Reservations";

    public const string NameKey = "nimi";

    /// <summary>
    /// The synchronisation checks of the row classes compare ids against the literal -2, which
    /// equals this value.
    /// </summary>
    public const int NullId = -2;

    public const int MaxDayOfMonth = 31;
    
    public static DateTime UnlimitedEndDate = new DateTime(3001,1,30);

    public static DateTime FarFutureDate = new DateTime(3001,1,1);

    public static DateTime MinDate = new DateTime(1900, 1, 1);
}
