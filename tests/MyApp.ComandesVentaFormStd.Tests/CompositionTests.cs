/*
 * Checks that the plug-in's module, composed beside the host's services, resolves the order form
 * and grid controllers and their facades, and that the host finds exactly one navigation plug-in,
 * which offers one menu entry.
 */
using Microsoft.Extensions.DependencyInjection;
using MyApp.ComandesVentaFormStd.Plugin.Controllers;
using MyApp.ComandesVentaFormStd.Plugin.Facade;
using MyApp.NavigationPlugin.Abstractions;

namespace MyApp.ComandesVentaFormStd.Tests;

public class CompositionTests : PluginTestContext
{
    [Fact]
    public void PluginModule_beside_the_host_resolves_the_controllers_and_facades()
    {
        Assert.NotNull(Get<IComandaVentaFormController>());
        Assert.NotNull(Get<IComandaVentaArticleGridController>());
        Assert.NotNull(Get<IComandaVentaArticleFormController>());
        Assert.NotNull(Get<IComandaVentaExpedicioGridController>());
        Assert.NotNull(Get<IComandaVentaFormFacade>());
        Assert.NotNull(Get<IComandaVentaArticleFormFacade>());
        Assert.NotNull(Get<IComandaVentaArticleGridFacade>());
        Assert.NotNull(Get<IComandaVentaExpedicioGridFacade>());
    }

    [Fact]
    public async Task The_host_gets_the_plugin_navigation_items()
    {
        // The host registers each class of the plug-in assemblies that implements
        // INavigationPlugin, and exactly one is expected here.
        var plugin = Assert.Single(Get<IEnumerable<INavigationPlugin>>());
        var item = Assert.Single(await plugin.GetNavigationItemsAsync());
        Assert.Equal("Albarans Venta Form", item.Text);
    }
}
