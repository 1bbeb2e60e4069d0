using System;

/// <summary>
/// Parts of the bank connection helper's config file; AccountStatementForm.WriteConfigFile joins
/// them (ᙄ and ᙈ only with BankDebug) and fills in ##1##, ##2## and ##3##.
/// The parts were hidden strings of the program; their text is not recovered here, so each part
/// is empty and the config file written holds nothing. The helper's stand-in
/// (stubs/Pankkiyhteys) takes what it needs from its command line.
/// </summary>
public static class RequestTemplates
{
	public static string ᙂ
	{
		get { return ""; }
	}

	public static string ᙄ
	{
		get { return ""; }
	}

	public static string ᙆ
	{
		get { return ""; }
	}

	public static string ᙈ
	{
		get { return ""; }
	}

	public static string ᙊ
	{
		get { return ""; }
	}
}
