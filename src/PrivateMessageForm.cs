using System;
using asiakashallinta;

/// <summary>
/// Instant message window.
/// </summary>
public class PrivateMessageForm : CascadingForm
{
    public PrivateMessageForm()
    {
        throw new NotImplementedException();
    }
}
