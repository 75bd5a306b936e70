/*
 * Supplies one fixed navigation entry, built once in the constructor and returned unchanged on
 * every request.
 */
using MyApp.NavigationPlugin.Abstractions;

namespace MyApp.ComandesVentaFormStd.Plugin;

public sealed class HtmlFragmentNavigationPlugin :INavigationPlugin {
	private readonly IReadOnlyList<NavigationItem> _navigationItems;

	public HtmlFragmentNavigationPlugin() {
		_navigationItems = new[] {
			new NavigationItem("OFE_VEN", 0, "Albarans Venta Form", "albarans_venta_form",string.Empty ), 
		};
	}

	/// <summary>
	/// Returns an already completed task, and every caller receives the same list instance.
	/// </summary>
	public Task<IReadOnlyList<NavigationItem>> GetNavigationItemsAsync() => Task.FromResult(_navigationItems);
}
