using System;
using asiakashallinta;

/// <summary>
/// Database check and backup.
/// </summary>
public class DatabaseVerifyForm : CascadingForm
{
    public DatabaseVerifyForm()
    {
        throw new NotImplementedException();
    }
}
