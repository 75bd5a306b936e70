using Autofac;
using MyApp.ComandesVentaFormStd.Plugin;
using MyApp.CompositionRoot;
using MyApp.ReportPlugin.Abstractions;

namespace Host;

// What the ERP does when it loads this plug-in; the tests compose the same way.
public static class HostSetup
{
    public static void RegisterPlugin(ContainerBuilder builder) => builder.RegisterModule<PluginModule>();

    public static void AddHostServices(IServiceCollection services, string connectionString)
    {
        services.AddMyAppHost(connectionString, typeof(PluginModule).Assembly);
        services.AddScoped<IComandaVentaReportPlugin, ComandaVentaReportPlugin>();
    }
}
