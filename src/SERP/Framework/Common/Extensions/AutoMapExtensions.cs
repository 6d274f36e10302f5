using AutoMapper;
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace SERP.Framework.Common.Extensions
{
public static class AutoMapExtensions
{
// One mapper for each pair of types, so a page does not configure AutoMapper again for every item.
private static readonly ConcurrentDictionary<(Type, Type), IMapper> Mappers = new ConcurrentDictionary<(Type, Type), IMapper>();

/// <summary>
/// Maps the source onto a new T by member names; null stays null.
/// </summary>
public static T AutoMap<T>(this object source)
{
if (source == null)
{
return default;
}

var mapper = Mappers.GetOrAdd((source.GetType(), typeof(T)), types => new MapperConfiguration(cfg => cfg.CreateMap(types.Item1, types.Item2)).CreateMapper());
return (T)mapper.Map(source, source.GetType(), typeof(T));
}

public static Pagination<T> AutoMap<T>(this IPagination page)
{
return new Pagination<T>
{
Items = page.Items.Cast<object>().Select(item => item.AutoMap<T>()).ToList(),
CurrentPage = page.CurrentPage,
PageSize = page.PageSize,
TotalCount = page.TotalCount
};
}
}
}
