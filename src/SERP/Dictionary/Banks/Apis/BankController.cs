/*
 * Exposes versioned HTTP endpoints to read, list, create, replace, partly update and delete bank
 * records keyed by a code string. Each action passes a lambda to ExecuteFunction from
 * ApiControllerBase. The lambda calls IBankRepository and maps the resulting Bank or page to
 * BankResponseModel with AutoMap. Writing actions use the lambda form that receives user, and pass
 * user.UserId to SaveAsync or DeleteAsync. Update and patch load the stored bank first and throw
 * ArgumentException for an unknown code before changing and saving it.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using SERP.Dictionary.Banks.Apis.Models;
using SERP.Dictionary.Entities;
using SERP.Dictionary.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SERP.Framework.Common;
using SERP.Framework.Common.Responses;
using SERP.Dictionary.Business;
using SERP.Framework.ApiUtils.Controllers;
using Microsoft.Extensions.Logging;
using SERP.Framework.Common.Extensions;
using Newtonsoft.Json;

namespace SERP.Dictionary.Banks.Apis
{
[ApiVersion("1.0")]
[Route("v{api-version:apiVersion}/banks")]
[ApiController]
public class BankController : ApiControllerBase
{
private readonly IBankRepository _bankRepository;

public BankController(
IBankRepository bankRepository,
ILogger<BankController> logger) : base(logger)
{
_bankRepository = bankRepository;
}

[HttpGet("{code}")]
[ProducesResponseType(typeof(ResponseObject<BankResponseModel>), StatusCodes.Status200OK)]
public async Task<IActionResult> Get(string code)
{
var result = await ExecuteFunction(async (user, applicationId) =>
{
var modelDb = await _bankRepository.GetAsync(code);
return modelDb.AutoMap<BankResponseModel>();
});

return result;
}

[HttpGet]
[ProducesResponseType(typeof(ResponsePagination<BankResponseModel>), StatusCodes.Status200OK)]
public async Task<IActionResult> GetAll([FromQuery] int page = 1, [FromQuery] int size = 20, [FromQuery] string sort = "", [FromQuery] string filter = "{ }")
{
// Lay thông tin
var result = await ExecuteFunction(async () =>
{
// The default filter "{ }" deserializes to a BankQueryModel with no criteria set. The three lines
// after it overwrite any Sort, PageSize or CurrentPage the JSON carried, so those values come only
// from the query string.
var filterObject = JsonConvert.DeserializeObject<BankQueryModel>(filter);
filterObject.Sort = sort;
filterObject.PageSize = size;
filterObject.CurrentPage = page;

var datas = await _bankRepository.GetAllAsync(filterObject);

// Dữ liệu trả về
return datas.AutoMap<BankResponseModel>();
});

return result;
}

/// <summary>
/// The leading slash makes this route absolute, so it does not get the controller's
/// "v{api-version}/banks" prefix.
/// </summary>
[HttpGet("/countries/{countryCode}/banks")]
[ProducesResponseType(typeof(ResponsePagination<BankResponseModel>), StatusCodes.Status200OK)]
public async Task<IActionResult> GetAll(string countryCode, [FromQuery] int page = 1, [FromQuery] int size = 20, [FromQuery] string sort = "", [FromQuery] string filter = "{ }")
{
// Lay thông tin
var result = await ExecuteFunction(async () =>
{
var filterObject = JsonConvert.DeserializeObject<BankQueryModel>(filter);
// The path's country code replaces any CountryCode given in the filter JSON.
filterObject.CountryCode = countryCode;
filterObject.Sort = sort;
filterObject.PageSize = size;
filterObject.CurrentPage = page;

var datas = await _bankRepository.GetAllAsync(filterObject);

// Dữ liệu trả về
return datas.AutoMap<BankResponseModel>();
});

return result;
}

[HttpPost]
[ProducesResponseType(typeof(ResponseObject<BankResponseModel>), StatusCodes.Status200OK)]
public async Task<IActionResult> Create([FromBody] BankRequestModel model)
{
var result = await ExecuteFunction(async (user, applicationId) =>
{
// The request is mapped onto a new Bank, not a loaded one.
var modelDb = AutoMapperUtils.GetIgnoreNullMapper<BankRequestModel, Bank>().Map<BankRequestModel, Bank>(model);
// The bank is saved under the code taken from the request body.
var newModel = await _bankRepository.SaveAsync(model.Code, modelDb, user.UserId);

return newModel.AutoMap<BankResponseModel>();
});

return result;
}

[HttpPut("{code}")]
[ProducesResponseType(typeof(ResponseObject<BankResponseModel>), StatusCodes.Status200OK)]
public async Task<IActionResult> Update(string code, [FromBody] BankRequestModel model)
{
var result = await ExecuteFunction(async (user, applicationId) =>
{
var modelDb = await _bankRepository.GetAsync(code);
if (modelDb == null)
{
throw new ArgumentException("BankNotFound");
}

// Mapping onto the loaded modelDb instead of a new Bank keeps any stored values the mapper does
// not overwrite.
modelDb = AutoMapperUtils.GetIgnoreNullMapper<BankRequestModel, Bank>().Map<BankRequestModel, Bank>(model, modelDb);
// The save is keyed by the route code, even if the mapped request changed modelDb.Code.
var newModel = await _bankRepository.SaveAsync(code, modelDb, user.UserId);

return newModel.AutoMap<BankResponseModel>();
});


return result;
}

[HttpPatch("{code}")]
[ProducesResponseType(typeof(ResponseObject<BankResponseModel>), StatusCodes.Status200OK)]
public async Task<IActionResult> UpdatePatch(string code, [FromBody] BankPatchRequestModel model)
{
var result = await ExecuteFunction(async (user, applicationId) =>
{
var modelDb = await _bankRepository.GetAsync(code);
if (modelDb == null)
{
throw new ArgumentException("BankNotFound");
}

// Empty or whitespace-only strings count as "not sent", so this endpoint cannot set a text field
// to empty. For example, sending Name "  " leaves the stored name unchanged.
if (!string.IsNullOrWhiteSpace(model.Code))
{
modelDb.Code = model.Code;
}

if (!string.IsNullOrWhiteSpace(model.CountryCode))
{
modelDb.CountryCode = model.CountryCode;
}

if (!string.IsNullOrWhiteSpace(model.Name))
{
modelDb.Name = model.Name;
}

if (!string.IsNullOrWhiteSpace(model.ShortName))
{
modelDb.ShortName = model.ShortName;
}

if (!string.IsNullOrWhiteSpace(model.EnName))
{
modelDb.EnName = model.EnName;
}

if (!string.IsNullOrWhiteSpace(model.AtmBin))
{
modelDb.AtmBin = model.AtmBin;
}

// NapasSupported is nullable, so an explicit false is still applied and only an omitted value is
// skipped.
if (model.NapasSupported != null)
{
modelDb.NapasSupported = model.NapasSupported.Value;
}

if (!string.IsNullOrWhiteSpace(model.SwiftCode))
{
modelDb.SwiftCode = model.SwiftCode;
}

if (!string.IsNullOrWhiteSpace(model.CharterCapital))
{
modelDb.CharterCapital = model.CharterCapital;
}

if (!string.IsNullOrWhiteSpace(model.Headquarters))
{
modelDb.Headquarters = model.Headquarters;
}

if (!string.IsNullOrWhiteSpace(model.PhoneNumber))
{
modelDb.PhoneNumber = model.PhoneNumber;
}

if (!string.IsNullOrWhiteSpace(model.Email))
{
modelDb.Email = model.Email;
}

if (!string.IsNullOrWhiteSpace(model.Website))
{
modelDb.Website = model.Website;
}

if (!string.IsNullOrWhiteSpace(model.Description))
{
modelDb.Description = model.Description;
}

// As in Update, the route code keys the save even when model.Code has replaced modelDb.Code.
var newModel = await _bankRepository.SaveAsync(code, modelDb, user.UserId);

return newModel.AutoMap<BankResponseModel>();
});


return result;
}

[HttpDelete("{code}")]
[ProducesResponseType(typeof(ResponseObject<BankResponseModel>), StatusCodes.Status200OK)]
public async Task<IActionResult> Delete(string code)
{
var result = await ExecuteFunction(async (user, applicationId) =>
{
var model = await _bankRepository.DeleteAsync(code, user.UserId);

return model.AutoMap<BankResponseModel>();
});

return result;
}

[HttpPost("delete/many")]
[ProducesResponseType(typeof(ResponseObject<bool>), StatusCodes.Status200OK)]
public async Task<IActionResult> DeleteMany([FromBody] string[] deleteCodes)
{
var result = await ExecuteFunction(async (user, applicationId) =>
{
// Codes are deleted one after another. If one DeleteAsync throws, the earlier deletions stay done
// and the later codes are never tried. An empty array makes no calls and still returns true.
foreach (var code in deleteCodes)
await _bankRepository.DeleteAsync(code, user.UserId);

return true;
});

return result;
}
}
}
