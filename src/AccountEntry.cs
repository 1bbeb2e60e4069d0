using System;

/// <summary>
/// One downloadable statement file offered by the bank connection (a ServiceId and its
/// FileReference), listed in AccountStatementForm's account list.
/// </summary>
public class AccountEntry
{
	public AccountEntry(string serviceId, string fileKey)
	{
		throw new NotImplementedException();
	}

	/// <summary>
	/// The request parameters for downloading this file.
	/// </summary>
	public string ᢉᙃ
	{
		get { throw new NotImplementedException(); }
	}
}
