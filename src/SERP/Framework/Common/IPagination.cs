using System.Collections;

namespace SERP.Framework.Common
{
/// <summary>
/// A page whose item type is not known where it is read.
/// </summary>
public interface IPagination
{
IEnumerable Items { get; }

int CurrentPage { get; }

int PageSize { get; }

int TotalCount { get; }
}
}
