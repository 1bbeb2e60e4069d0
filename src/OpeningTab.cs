using System;
using System.Windows.Forms;
using asiakashallinta;

/// <summary>
/// One tab of TabbedForm: the opening hours of one branch.
/// </summary>
public class OpeningTab : TabPage
{
    public Aukiolo GetOpening()
    {
        throw new NotImplementedException();
    }

    public void Clear()
    {
        throw new NotImplementedException();
    }
}
