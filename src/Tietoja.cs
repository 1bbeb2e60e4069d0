using System;
using asiakashallinta;

/// <summary>
/// About the program.
/// </summary>
public class Tietoja : BrivavikFormPohja
{
    public Tietoja()
    {
        throw new NotImplementedException();
    }
}
