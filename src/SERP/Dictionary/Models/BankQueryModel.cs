namespace SERP.Dictionary.Models
{
/// <summary>
/// Which banks to list: the filter JSON fills it, and the query string sets the sort and the page.
/// </summary>
public class BankQueryModel
{
public string CountryCode { get; set; }

public string Sort { get; set; }

public int PageSize { get; set; }

public int CurrentPage { get; set; }
}
}
