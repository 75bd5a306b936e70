// Stand-ins for the ERP's plug-in contracts: navigation entries (MyApp.NavigationPlugin.Abstractions), the sales-order
// report (MyApp.ReportPlugin.Abstractions) and the provider of every registered plug-in of a kind (MyApp.CommonPlugin).
using DevExpress.XtraReports.UI;

namespace MyApp.NavigationPlugin.Abstractions
{
    // One entry of the host's navigation menu.
    public sealed record NavigationItem(string Code, int Order, string Text, string Href, string Icon);

    public interface INavigationPlugin
    {
        Task<IReadOnlyList<NavigationItem>> GetNavigationItemsAsync();
    }
}

namespace MyApp.ReportPlugin.Abstractions
{
    public interface IComandaVentaReportPlugin
    {
        Task<XtraReport> GetReportAsync(List<int> keyDocs);
    }
}

namespace MyApp.CommonPlugin
{
    public class GenericPluginProvider<T>
    {
        private readonly IReadOnlyList<T> _plugins;

        public GenericPluginProvider(IEnumerable<T> plugins)
        {
            _plugins = plugins.ToList();
        }

        public IReadOnlyList<T> GetPlugins() => _plugins;
    }
}
