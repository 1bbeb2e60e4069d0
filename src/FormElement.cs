/*
 * A node in a tree of form elements, holding form name, id, title, tooltip, visibility and an
 * ordered list of text candidates. Parent and Children are plain settable references, so callers
 * must keep both sides of a link consistent.
 */
using asiakashallinta;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;

public class FormElement
{
	private string lomake;
	private string id;
	private string otsikko;
	private string tooltip;
	private bool naytetaan = true;
	private FormElement vanhempi;
	private List<FormElement> lapset = new List<FormElement>();
	private IList<KieliTekstiTeksti> tekstit = new List<KieliTekstiTeksti>();

	public string AnnaTeksti()
	{
		return AnnaTeksti(null);
	}

	/// <summary>
	/// Returns the first entry whose tarkistaParametrit accepts parametrit. The last entry is
	/// returned even if it fails that check, and an empty list yields "".
	/// </summary>
	public string AnnaTeksti(string parametrit)
	{
		for (int i = 0; i < tekstit.Count; i++)
		{
			if (i == tekstit.Count - 1 || tekstit[i].tarkistaParametrit(parametrit))
			{
				return tekstit[i].arvo;
			}
		}
		return "";
	}
	public void LisaaTeksti(KieliTekstiTeksti txt)
	{
		tekstit.Add(txt);
	}
	/// <summary>
	/// Does nothing when no text has been added yet.
	/// </summary>
	public void LisaaArvoViimeiseen(string arvo)
	{
		if (tekstit.Count > 0)
		{
			tekstit[tekstit.Count - 1].arvo = arvo;
		}
	}
	public string FormName
	{
		get { return lomake; }
		set { lomake = value; }
	}
	public string Id
	{
		get { return id; }
		set { id = value; }
	}
	public string Title
	{
		get { return otsikko; }
		set { otsikko = value; }
	}
	public string ToolTip
	{
		get { return tooltip; }
		set { tooltip = value; }
	}
	public bool IsVisible {
		get { return naytetaan; }
		set { naytetaan = value; }
	}

	public FormElement Parent
	{
		get { return vanhempi; }
		set { vanhempi = value; }
	}
	public List<FormElement> Children
	{
		get { return lapset; }
		set { lapset = value; }
	}
}
