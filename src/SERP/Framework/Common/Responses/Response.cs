/*
 * Reply envelope whose defaults mean success; Execute overwrites both on errors.
 */
using Microsoft.AspNetCore.Http;

namespace SERP.Framework.Common.Responses
{
public class Response
{
public int Code { get; set; } = StatusCodes.Status200OK;

public string Message { get; set; } = "Success";
}
}
