/*
 * Envelope whose Data is a whole page, counts included, rather than one value.
 */
namespace SERP.Framework.Common.Responses
{
public class ResponsePagination<T> : Response
{
public Pagination<T> Data { get; set; }
}
}
