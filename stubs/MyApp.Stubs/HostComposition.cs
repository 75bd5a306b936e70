// Stand-in for the ERP host's composition root: the one call that registers the host's services that the
// plug-in resolves (database, session, lookups, localizers, UI states, toasts, plug-in providers, the host's
// MediatR handlers) and the navigation plug-ins found in the plug-in assemblies. The example host and the tests use it.
using System.Reflection;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using MyApp.Application.Features.ClientFeatures.Projections;
using MyApp.Application.Features.ClientFeatures.Queries.Adreces;
using MyApp.Application.Features.ClientFeatures.Queries.Clients;
using MyApp.Application.Features.MagatzemFeatures.Services;
using MyApp.Application.Features.MonedaCanviFeatures.Services;
using MyApp.Application.Features.MonedaFeatures.Services;
using MyApp.Application.Infrastructure.Auth;
using MyApp.Application.Infrastructure.Interfaces.Traduccions;
using MyApp.Common.Services;
using MyApp.Common.Wrapper;
using MyApp.CommonPlugin;
using MyApp.NavigationPlugin.Abstractions;
using MyApp.UiInteractions.UiStates.FormStates.Base;
using MyApp.UiInteractions.UiStates.FormStates.Contract;
using MyApp.UiInteractions.UiStates.GridStates.Base;
using MyApp.UiInteractions.UiStates.GridStates.Contract;
using MyAppExt.Db.Contexts;

namespace MyApp.CompositionRoot;

public static class HostComposition
{
    public static IServiceCollection AddMyAppHost(this IServiceCollection services, string connectionString, params Assembly[] pluginAssemblies)
    {
        services.AddLogging();
        services.AddLocalization();
        services.AddHttpContextAccessor();
        services.AddSingleton(new DbContextOptionsBuilder<ExtendedAppDbContext>()
            .UseSqlite(connectionString).UseLazyLoadingProxies().Options);

        services.AddSingleton<ISessioInfoService, ConfigSessioInfoService>();
        services.AddTransient<IObtenirMagatzemsSvc, ObtenirMagatzemsSvc>();
        services.AddTransient<IObtenirMonedesSvc, ObtenirMonedesSvc>();
        services.AddTransient<IObtenirMonedaCanvisSvc, ObtenirMonedaCanvisSvc>();
        services.AddSingleton<IMyAppStringLocalizerFactory, MyAppStringLocalizerFactory>();
        // the host's query handlers; the plug-in's PluginModule registers the IMediator that sends to them
        services.AddTransient<IRequestHandler<GetClientForDocumentVentaQuery, Result<ClientDocumentVentaDto>>, GetClientForDocumentVentaQueryHandler>();
        services.AddTransient<IRequestHandler<GetClientAdrecaForDocumentVentaQuery, Result<ClientAdrecaDocumentVentaDto>>, GetClientAdrecaForDocumentVentaQueryHandler>();

        services.AddSingleton<IFormStateWrapperFactory, FormStateWrapperFactory>();
        services.AddSingleton(typeof(IGridStateWrapperFactory<>), typeof(GridStateWrapperFactory<>));
        services.AddScoped<AdsToastService>();
        services.AddScoped<IAdsToastService>(sp => sp.GetRequiredService<AdsToastService>());
        services.AddScoped(typeof(GenericPluginProvider<>));

        foreach (var type in pluginAssemblies.SelectMany(a => a.GetTypes())
                     .Where(t => t is { IsClass: true, IsAbstract: false } && typeof(INavigationPlugin).IsAssignableFrom(t)))
            services.AddSingleton(typeof(INavigationPlugin), type);
        return services;
    }
}
