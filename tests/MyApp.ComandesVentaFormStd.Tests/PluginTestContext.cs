/*
 * Base of every test class here. Each instance builds the host's services and its Autofac plug-in
 * registration on its own temporary SQLite file, then creates the schema and seeds it. Helpers
 * resolve services, open fresh contexts on that file, read the toasts and stored orders, and build
 * the root model the grids take. The file is deleted on dispose.
 */
using Autofac.Extensions.DependencyInjection;
using Host;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using MyApp.ComandesVentaFormStd.Plugin.Models;
using MyApp.ComandesVentaSharedStd.Projections;
using MyApp.Common.Services;
using MyApp.Domain.Entities;
using MyAppExt.Db.Contexts;

namespace MyApp.ComandesVentaFormStd.Tests;

// The plug-in composed as the example host composes it, on a new SQLite file seeded with the host's demo data.
public abstract class PluginTestContext : BunitContext
{
    /// <summary>
    /// A unique file name keeps each test's data apart from every other test.
    /// </summary>
    private readonly string dbPath = Path.Combine(Path.GetTempPath(), $"comandes-test-{Guid.NewGuid():N}.db");

    protected PluginTestContext()
    {
        DefaultWaitTimeout = TimeSpan.FromSeconds(10); // a database on a busy machine may take longer than bunit's second
        // Session values the host reads from configuration; the exercise is the current year,
        // which the render tests' filter also uses.
        Services.AddSingleton<IConfiguration>(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
        {
            ["Sessio:CodiEmpresa"] = "1", ["Sessio:CodiCanal"] = "1", ["Sessio:CodiUsuari"] = "1",
            ["Sessio:CodiExercici"] = DateTime.Today.Year.ToString(), ["Sessio:CodiSerie"] = "A"
        }).Build());
        // Pooling is off so that no pooled connection keeps the file open when it is deleted.
        HostSetup.AddHostServices(Services, $"Data Source={dbPath};Pooling=False");
        Services.UseServiceProviderFactory(new AutofacServiceProviderFactory(), HostSetup.RegisterPlugin);
        using var db = Db();
        db.Database.EnsureCreated();
        DemoData.SeedIfEmpty(db);
    }

    protected T Get<T>() => Services.GetRequiredService<T>();

    /// <summary>
    /// Each call returns a new context, so callers dispose it, and it sees whatever other contexts
    /// have saved.
    /// </summary>
    protected ExtendedAppDbContext Db() => new(Get<DbContextOptions<ExtendedAppDbContext>>());

    protected IReadOnlyList<AdsToast> Toasts => Get<AdsToastService>().Toasts;

    protected ComandaVenta Comanda(int codiComanda)
    {
        using var db = Db();
        // Untracked and with its lines included, the result is a detached snapshot of the stored
        // state.
        return db.Set<ComandaVenta>().AsNoTracking().Include(c => c.Articles).Single(c => c.CodiComanda == codiComanda);
    }

    // the order of the demo data, with extra lines of article CAD01 at 10 each
    protected ComandaVentaRootModel SeededRoot(int extraLines = 0)
    {
        using var db = Db();
        var comanda = db.Set<ComandaVenta>().Single(c => c.CodiComanda == 1);
        // Extra lines go through the entity's own method and are saved before the root model is
        // returned, so the grids load them.
        for (var i = 0; i < extraLines; i++)
            comanda.AfegirArticle("CAD01", "MOB", "UN", "Cadira de fusta", Common.Enums.TipusSerialEnum.Cap, "", 1, 1, 10m, 0m, 0m, 0m, 0m, 1, "", false);
        db.SaveChanges();
        return new(new ComandaVentaPkeysDto(comanda.KeyDoc), comanda.Estat, 1, 1, 2, 2);
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        // The file is deleted after base disposal, which disposes the services holding the
        // database.
        File.Delete(dbPath);
    }
}
