/*
 * Registers this plugin's controllers, a service, object mappings and mediator handlers with an
 * Autofac container when the module loads.
 */
namespace MyApp.ComandesVentaFormStd.Plugin;

using Autofac;
using AutoMapper.Contrib.Autofac.DependencyInjection;
using MediatR.Extensions.Autofac.DependencyInjection;
using MediatR.Extensions.Autofac.DependencyInjection.Builder;
using MyApp.ComandesVentaFormStd.Plugin.Controllers;
using MyApp.CompositionRoot.DependencyInjection;
using MyApp.Facade.UI.Infrastructure.DependencyInjection;
using MyAppExt.Db.Contexts;
using MyApp.ComandesVentaFormStd.Plugin.Services;

public sealed class PluginModule :Module {

	protected override void Load(ContainerBuilder builder) {
        // With InstancePerDependency, each resolution creates a fresh controller, so controllers
        // share no state.
        builder.RegisterType<ComandaVentaFormController>().As<IComandaVentaFormController>().InstancePerDependency();
        builder.RegisterType<ComandaVentaExpedicioGridController>().As<IComandaVentaExpedicioGridController>().InstancePerDependency();
        builder.RegisterType<ComandaVentaArticleGridController>().As<IComandaVentaArticleGridController>().InstancePerDependency();
        builder.RegisterType<ComandaVentaArticleFormController>().As<IComandaVentaArticleFormController>().InstancePerDependency();
        builder.AddFacade(ThisAssembly, ThisAssembly);
		// AutoMapper scans this assembly for mapping profiles.
		builder.RegisterAutoMapper(ThisAssembly);
        // Like the controllers, this service gets a new instance for every resolution.
        builder.RegisterType<GenerarAlbaraSegonsComandaVentaSvc>().As<IGenerarAlbaraSegonsComandaVentaSvc>().InstancePerDependency();
        builder.RegisterModule(new DotnetsvcsModule<ExtendedAppDbContext>(ThisAssembly, ThisAssembly));
        // Scans this assembly for MediatR handlers and also registers the open generic handler
        // types it finds.
        var mediatrCfg = MediatRConfigurationBuilder
            .Create([ThisAssembly])
            .WithAllOpenGenericHandlerTypesRegistered()
            .Build();

        // Handlers become resolvable from the container only after this call.
        builder.RegisterMediatR(mediatrCfg);
    }
}
