/*
 * Each test runs against its own BankApi, so every test starts from an empty database and seeds
 * its banks through Create. The cases cover swagger, fetching a bank, listing with sort, page and
 * filter, the country route, PUT, PATCH, single and bulk delete, unknown codes, a bad filter, and
 * the audit headers.
 */
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Banks.Tests
{
public class BankControllerTests
{
/// <summary>
/// A fixed GUID, so the stored creator id can be compared as a string.
/// </summary>
private const string Creator = "11111111-1111-1111-1111-111111111111";

[Fact]
public async Task ServesSwaggerInDevelopment()
{
using var api = new BankApi();
var json = await api.Send("GET", "swagger/v1/swagger.json");
// Looks the country route up by its template key in the document's paths.
Assert.NotNull(json["paths"]["/countries/{countryCode}/banks"]);
}

[Fact]
public async Task CreatesABankThatGetReturns()
{
using var api = new BankApi();
await api.Create("VCB", "VN");
var json = await api.Send("GET", "v1.0/banks/VCB");
Assert.Equal("VCB bank", (string)json["data"]["name"]);
}

[Fact]
public async Task ListsAPageSortedAndFiltered()
{
using var api = new BankApi();
await api.Create("ACB", "VN");
await api.Create("CITI", "US");
// With size=1 and sort=-code, descending order puts CITI before ACB. Page 1 therefore holds only
// CITI, while totalCount still counts both banks.
var page = await api.Send("GET", "v1.0/banks?page=1&size=1&sort=-code");
Assert.Equal(2, (int)page["data"]["totalCount"]);
Assert.Equal("CITI", (string)page["data"]["items"].AsArray().Single()["code"]);
// The filter parameter is JSON whose countryCode narrows the list; CITI is the only US bank.
var us = await api.Send("GET", "v1.0/banks?filter={\"countryCode\":\"US\"}");
Assert.Equal("CITI", (string)us["data"]["items"].AsArray().Single()["code"]);
}

[Fact]
public async Task ListsOnlyTheCountryInThePath()
{
using var api = new BankApi();
await api.Create("ACB", "VN");
await api.Create("CITI", "US");
// The VN in the path wins over the US in the filter, so only ACB comes back.
var json = await api.Send("GET", "countries/VN/banks?filter={\"countryCode\":\"US\"}");
Assert.Equal("ACB", (string)json["data"]["items"].AsArray().Single()["code"]);
}

[Fact]
public async Task PutChangesSentFieldsAndKeepsNullOnes()
{
using var api = new BankApi();
await api.Create("VCB", "VN");
// The PUT renames VCB to VCB2 and sends a null email. The GET then finds the bank under its new
// code with the old email kept.
await api.Send("PUT", "v1.0/banks/VCB", new { code = "VCB2", name = "New", email = (string)null });
var json = await api.Send("GET", "v1.0/banks/VCB2");
Assert.Equal("New", (string)json["data"]["name"]);
Assert.Equal("VCB@bank", (string)json["data"]["email"]);
}

[Fact]
public async Task PatchChangesSentFieldsAndKeepsBlankOnes()
{
using var api = new BankApi();
await api.Create("VCB", "VN");
// The blank name counts as not sent. The nullable napasSupported, sent as true, does change.
await api.Send("PATCH", "v1.0/banks/VCB", new { shortName = "V", name = " ", napasSupported = true });
var json = await api.Send("GET", "v1.0/banks/VCB");
Assert.Equal("V", (string)json["data"]["shortName"]);
Assert.Equal("VCB bank", (string)json["data"]["name"]);
Assert.True((bool)json["data"]["napasSupported"]);
}

[Fact]
public async Task DeletesOneBank()
{
using var api = new BankApi();
await api.Create("VCB", "VN");
await api.Send("DELETE", "v1.0/banks/VCB");
var json = await api.Send("GET", "v1.0/banks/VCB");
// A GET for a removed code still answers an envelope, but its data reads as null.
Assert.Null(json["data"]);
}

[Fact]
public async Task DeletesManyBanksEvenACodeNamedTwice()
{
using var api = new BankApi();
await api.Create("ACB", "VN");
await api.Create("CITI", "US");
// ACB appears twice, yet the call reports true, so a code that is already gone does not fail the
// batch.
var deleted = await api.Send("POST", "v1.0/banks/delete/many", new[] { "ACB", "CITI", "ACB" });
var json = await api.Send("GET", "v1.0/banks");
Assert.True((bool)deleted["data"]);
Assert.Equal(0, (int)json["data"]["totalCount"]);
}

[Fact]
public async Task PutAndPatchOnAnUnknownCodeAnswerBankNotFound()
{
using var api = new BankApi();
foreach (var method in new[] { "PUT", "PATCH" })
{
// Neither verb falls back to creating the bank; each answers the 400 error envelope.
var json = await api.Send(method, "v1.0/banks/NONE", new { code = "NONE" });
Assert.Equal(400, (int)json["code"]);
Assert.Equal("BankNotFound", (string)json["message"]);
}
}

[Fact]
public async Task AFilterThatIsNotJsonAnswersAnErrorResponse()
{
using var api = new BankApi();
// The unparsable filter ends as the 500 envelope, not as a 400.
var json = await api.Send("GET", "v1.0/banks?filter=none");
Assert.Equal(500, (int)json["code"]);
}

[Fact]
public async Task RecordsTheUserHeaderAsCreatorAndLastModifier()
{
using var api = new BankApi();
// Creator goes in X-User-Id on create. The patch below sends a different id, which must change
// only lastModifiedByUserId.
await api.Create("VCB", "VN", Creator);
var modifier = "22222222-2222-2222-2222-222222222222";
await api.Send("PATCH", "v1.0/banks/VCB", new { name = "New" }, modifier);
var json = await api.Send("GET", "v1.0/banks/VCB");
Assert.Equal(Creator, (string)json["data"]["createdByUserId"]);
Assert.Equal(modifier, (string)json["data"]["lastModifiedByUserId"]);
}
}
}
