using AutoMapper;

namespace SERP.Framework.Common
{
public static class AutoMapperUtils
{
/// <summary>
/// A mapper whose maps skip null source members, so they keep the destination's values.
/// </summary>
public static IMapper GetIgnoreNullMapper<TSource, TDest>()
{
return new MapperConfiguration(cfg => cfg.CreateMap<TSource, TDest>().ForAllMembers(o => o.Condition((source, dest, member) => member != null))).CreateMapper();
}
}
}
