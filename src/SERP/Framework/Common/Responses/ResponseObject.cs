/*
 * Envelope that adds a single result, possibly null, as Data.
 */
namespace SERP.Framework.Common.Responses
{
public class ResponseObject<T> : Response
{
public T Data { get; set; }
}
}
