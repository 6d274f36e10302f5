/*
 * The stored bank row. By Entity Framework convention Id is the key, while Code is what
 * BankRepository looks banks up by. SaveAsync sets the four audit fields at the end instead of
 * taking them from the caller.
 */
using System;

namespace SERP.Dictionary.Entities
{
public class Bank
{
public Guid Id { get; set; }

public string Code { get; set; }

public string CountryCode { get; set; }

public string Name { get; set; }

public string ShortName { get; set; }

public string EnName { get; set; }

public string AtmBin { get; set; }

public bool NapasSupported { get; set; }

public string SwiftCode { get; set; }

public string CharterCapital { get; set; }

public string Headquarters { get; set; }

public string PhoneNumber { get; set; }

public string Email { get; set; }

public string Website { get; set; }

public string Description { get; set; }

/// <summary>
/// This is null when the save was given no user id.
/// </summary>
public Guid? CreatedByUserId { get; set; }

public DateTime CreatedOnDate { get; set; }

public Guid? LastModifiedByUserId { get; set; }

public DateTime LastModifiedOnDate { get; set; }
}
}
