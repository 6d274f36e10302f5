/*
 * Base for API controllers that runs each action inside Execute. A result comes back as 200 inside
 * a Response envelope, and a thrown exception becomes a logged error envelope. The overloads
 * differ only in payload: a single value goes into ResponseObject, and a page goes into
 * ResponsePagination. The third overload reads the caller's ids from the headers before running
 * the action.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using SERP.Framework.Common;
using SERP.Framework.Common.Responses;
using System;
using System.Threading.Tasks;

namespace SERP.Framework.ApiUtils.Controllers
{
public abstract class ApiControllerBase : ControllerBase
{
protected readonly ILogger Logger;

protected ApiControllerBase(ILogger logger)
{
Logger = logger;
}

protected Task<IActionResult> ExecuteFunction<T>(Func<Task<T>> function)
{
return Execute(async () => new ResponseObject<T> { Data = await function() });
}

/// <summary>
/// For actions that return a page, the compiler prefers this overload over the first because
/// Pagination&lt;T&gt; is the more specific match.
/// </summary>
protected Task<IActionResult> ExecuteFunction<T>(Func<Task<Pagination<T>>> function)
{
return Execute(async () => new ResponsePagination<T> { Data = await function() });
}

/// <summary>
/// The user id and the application id come from the X-User-Id and X-Application-Id headers.
/// </summary>
protected Task<IActionResult> ExecuteFunction<T>(Func<RequestUser, Guid?, Task<T>> function)
{
var user = new RequestUser { UserId = HeaderGuid("X-User-Id") };
return ExecuteFunction(() => function(user, HeaderGuid("X-Application-Id")));
}

private Guid? HeaderGuid(string name)
{
// A missing or malformed header parses to null instead of failing the request.
return Guid.TryParse(Request.Headers[name], out var value) ? value : null;
}

private async Task<IActionResult> Execute(Func<Task<Response>> function)
{
try
{
return Ok(await function());
}
catch (Exception ex)
{
Logger.LogError(ex, "{Message}", ex.Message);
// ArgumentException and its subclasses give 400, and anything else gives 500, such as an unknown
// sort field. The same number goes into both the HTTP status and the body's Code.
var code = ex is ArgumentException ? StatusCodes.Status400BadRequest : StatusCodes.Status500InternalServerError;
return StatusCode(code, new Response { Code = code, Message = ex.Message });
}
}
}
}
