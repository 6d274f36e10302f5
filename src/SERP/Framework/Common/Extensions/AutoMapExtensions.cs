using AutoMapper;
using System.Linq;

namespace SERP.Framework.Common.Extensions
{
public static class AutoMapExtensions
{
/// <summary>
/// Maps the source onto a new T by member names; null stays null.
/// </summary>
public static T AutoMap<T>(this object source)
{
if (source == null)
{
return default;
}

var mapper = new MapperConfiguration(cfg => cfg.CreateMap(source.GetType(), typeof(T))).CreateMapper();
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
