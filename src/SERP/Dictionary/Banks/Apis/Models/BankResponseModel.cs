using System;

namespace SERP.Dictionary.Banks.Apis.Models
{
/// <summary>
/// What a caller reads of a bank: its fields, its id, and who created and last modified it when.
/// </summary>
public class BankResponseModel : BankRequestModel
{
public Guid Id { get; set; }

public Guid? CreatedByUserId { get; set; }

public DateTime CreatedOnDate { get; set; }

public Guid? LastModifiedByUserId { get; set; }

public DateTime LastModifiedOnDate { get; set; }
}
}
