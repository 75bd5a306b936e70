/*
 * Starts the web app with Autofac as the service container and registers the plug-in module and
 * the host services from the "MyApp" connection string. It creates and seeds the database before
 * serving the interactive server Razor components.
 */
using Autofac;
using Autofac.Extensions.DependencyInjection;
using Host;
using Host.Components;
using MyAppExt.Db.Contexts;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseStaticWebAssets(); // dotnet run outside Development: serve blazor.web.js and the libraries' assets

builder.Host.UseServiceProviderFactory(new AutofacServiceProviderFactory());
builder.Host.ConfigureContainer<ContainerBuilder>(HostSetup.RegisterPlugin);
builder.Services.AddRazorComponents().AddInteractiveServerComponents();
HostSetup.AddHostServices(builder.Services, builder.Configuration.GetConnectionString("MyApp")!);

var app = builder.Build();

using (var db = new ExtendedAppDbContext(app.Services.GetRequiredService<Microsoft.EntityFrameworkCore.DbContextOptions<ExtendedAppDbContext>>()))
{
    // Runs before seeding, because seeding queries the company table.
    db.Database.EnsureCreated();
    DemoData.SeedIfEmpty(db);
}

app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
app.Run();
