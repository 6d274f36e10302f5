using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.OpenApi.Models;
using SERP.Dictionary.Business;

namespace S_ERP.Dictionary.Banks.Apis
{
public class Startup
{
public Startup(IConfiguration configuration)
{
Configuration = configuration;
}

public IConfiguration Configuration { get; }

// This method gets called by the runtime. Use this method to add services to the container.
public void ConfigureServices(IServiceCollection services)
{
services.AddControllers();
// Calls without a version, as on /countries/{countryCode}/banks, take the default version.
services.AddApiVersioning(o => o.AssumeDefaultVersionWhenUnspecified = true);
services.AddDbContext<DictionaryDbContext>(o => o.UseSqlite(Configuration.GetConnectionString("Dictionary")));
services.AddScoped<IBankRepository, BankRepository>();
services.AddSwaggerGen(c =>
{
// The document name "v1" must match the segment in the JSON path given to the UI below.
c.SwaggerDoc("v1", new OpenApiInfo { Title = "S_ERP.Dictionary.Banks.Apis", Version = "v1" });
});
}

// This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
public void Configure(IApplicationBuilder app, IWebHostEnvironment env, DictionaryDbContext context)
{
context.Database.EnsureCreated();
if (env.IsDevelopment())
{
app.UseDeveloperExceptionPage();
// Swagger and its UI are served only in Development.
app.UseSwagger();
app.UseSwaggerUI(c => c.SwaggerEndpoint("/swagger/v1/swagger.json", "S_ERP.Dictionary.Banks.Apis v1"));
}

app.UseHttpsRedirection();

app.UseRouting();

// Authorization must sit between routing and endpoint mapping so it can see the matched endpoint's
// metadata.
app.UseAuthorization();

app.UseEndpoints(endpoints =>
{
endpoints.MapControllers();
});
}
}
}
