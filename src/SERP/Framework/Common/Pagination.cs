/*
 * A page of items with its 1-based number, its size, and the total count across all pages.
 */
using System.Collections;
using System.Collections.Generic;

namespace SERP.Framework.Common
{
public class Pagination<T> : IPagination
{
public List<T> Items { get; set; }

public int CurrentPage { get; set; }

public int PageSize { get; set; }

public int TotalCount { get; set; }

IEnumerable IPagination.Items => Items;
}
}
