using System;

namespace SERP.Framework.ApiUtils.Controllers
{
/// <summary>
/// The caller, as the request headers name it: the service has no sign-in of its own.
/// </summary>
public class RequestUser
{
public Guid? UserId { get; set; }
}
}
