using System;

/// <summary>
/// Parts of the bank connection helper's config file; AccountStatementForm.WriteConfigFile joins
/// them (ᙄ and ᙈ only with BankDebug) and fills in ##1##, ##2## and ##3##.
/// </summary>
public static class RequestTemplates
{
	public static string ᙂ
	{
		get { throw new NotImplementedException(); }
	}

	public static string ᙄ
	{
		get { throw new NotImplementedException(); }
	}

	public static string ᙆ
	{
		get { throw new NotImplementedException(); }
	}

	public static string ᙈ
	{
		get { throw new NotImplementedException(); }
	}

	public static string ᙊ
	{
		get { throw new NotImplementedException(); }
	}
}
