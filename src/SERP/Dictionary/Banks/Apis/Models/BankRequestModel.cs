/*
 * Holds the bank fields a caller writes. It has no id or audit fields; BankResponseModel adds
 * those on top of it.
 */
namespace SERP.Dictionary.Banks.Apis.Models
{
public class BankRequestModel
{
public string Code { get; set; }

public string CountryCode { get; set; }

public string Name { get; set; }

public string ShortName { get; set; }

public string EnName { get; set; }

public string AtmBin { get; set; }

/// <summary>
/// This is not nullable, so a body that leaves it out reads as false, unlike in the patch model.
/// </summary>
public bool NapasSupported { get; set; }

public string SwiftCode { get; set; }

public string CharterCapital { get; set; }

public string Headquarters { get; set; }

public string PhoneNumber { get; set; }

public string Email { get; set; }

public string Website { get; set; }

public string Description { get; set; }
}
}
