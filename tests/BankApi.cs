/*
 * Hosts the real service in memory for one test. ConfigureWebHost points its Dictionary connection
 * string at a fresh file. Send and Create then drive the service over HTTP and return each reply
 * parsed as JSON.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using S_ERP.Dictionary.Banks.Apis;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace Banks.Tests
{
/// <summary>
/// The service as Program starts it, on a SQLite file of its own.
/// </summary>
public class BankApi : WebApplicationFactory<Program>
{
protected override void ConfigureWebHost(IWebHostBuilder builder)
{
// A new GUID name for each factory keeps each test's database apart from the others.
var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
builder.ConfigureAppConfiguration(c => c.AddInMemoryCollection(new Dictionary<string, string> { ["ConnectionStrings:Dictionary"] = "Data Source=" + file }));
}

public async Task<JsonNode> Send(string method, string url, object body = null, string userId = null)
{
var request = new HttpRequestMessage(new HttpMethod(method), url) { Content = body == null ? null : JsonContent.Create(body) };
// The header is added without validation so any string reaches the service, where a value that is
// not a GUID reads as no user.
request.Headers.TryAddWithoutValidation("X-User-Id", userId);
var response = await CreateClient().SendAsync(request);
// The body is parsed whatever the status, so tests can read error envelopes too.
return JsonNode.Parse(await response.Content.ReadAsStringAsync());
}

public Task<JsonNode> Create(string code, string countryCode, string userId = null)
{
// Name and email derive from the code: VCB gives "VCB bank" and "VCB@bank", which later tests
// check.
return Send("POST", "v1.0/banks", new { code, countryCode, name = code + " bank", email = code + "@bank" }, userId);
}
}
}
