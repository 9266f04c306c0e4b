// Stands in for the back-end servers of the claimant portal (Zeus API and sign-in) and hosts the portal itself on the same origin.
using HashidsNet;
using Jaldalia.Stubs.Server;

var builder = WebApplication.CreateBuilder(args);
// Serve the portal's files from the build output in every environment, not only in Development.
builder.WebHost.UseStaticWebAssets();

// PascalCase out, as the client's case-sensitive readers need; bodies in are still read case-insensitively.
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
builder.Services.AddSingleton(sp => Store.Load(
    builder.Configuration["Seed"] ?? "seed.json", sp.GetRequiredService<IWebHostEnvironment>().ContentRootPath));
builder.Services.AddSingleton<IHashids>(new Hashids(
    builder.Configuration["Hashids:Salt"] ?? "jaldalia-claimant-portal",
    builder.Configuration.GetValue("Hashids:MinLength", 8)));
builder.Services.AddSingleton<IdentityServer>();
builder.Services.AddBackEndServices();

var app = builder.Build();

app.UseBlazorFrameworkFiles();
app.UseStaticFiles();

app.MapIdentity();
app.MapPortalApi();
app.MapAccountApi();
app.MapRegistrationApi();
app.MapClaimsApi();
app.MapDynamicFormApi();
app.MapAddressApi();
app.MapDocumentsApi();
app.MapPaymentsApi();
app.MapBackEndServices();

// Unknown API and sign-in addresses are 404s; every other address is a page of the portal.
app.MapFallback("/{prefix:regex(^(identity|Account|Address|Carrier|Case|Claimant|ClaimantPortal|CustomCarrierDocument|Document|DynamicForm|Email|Employer|Examiner|Geography|Region|PostLoginRoute)$)}/{**rest}",
    () => Results.NotFound());
app.MapFallbackToFile("index.html");

app.Run();

public partial class Program { }
