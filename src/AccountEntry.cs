using System;

/// <summary>
/// One downloadable statement file offered by the bank connection (a ServiceId and its
/// FileReference), listed in AccountStatementForm's account list.
/// </summary>
public class AccountEntry
{
	private string serviceId;
	private string fileKey;

	public AccountEntry(string serviceId, string fileKey)
	{
		this.serviceId = serviceId;
		this.fileKey = fileKey;
	}

	/// <summary>
	/// The request parameters for downloading this file: its FileReference.
	/// </summary>
	public string ᢉᙃ
	{
		get { return fileKey; }
	}

	/// <summary>
	/// Shown in the account list: the account (ServiceId) and the file.
	/// </summary>
	public override string ToString()
	{
		return serviceId + " " + fileKey;
	}
}
