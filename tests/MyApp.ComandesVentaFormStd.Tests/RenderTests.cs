using MyApp.ComandesVentaFormStd.Plugin.Components;
using MyApp.ComandesVentaFormStd.Plugin.Facade;
using MyApp.ComandesVentaSharedStd.Projections;
using MyApp.Common.Enums;

namespace MyApp.ComandesVentaFormStd.Tests;

public class RenderTests : PluginTestContext
{
    [Fact]
    public void The_form_renders_a_new_order_with_its_tabs_and_buttons()
    {
        // A new order is given a filter whose exercise matches the session year set by the test
        // context.
        var cut = Render<ComandaVentaForm>(p => p
            .Add(f => f.FilterDto, new ComandaVentaTabularFilterDto { CodiExercici = DateTime.Today.Year, CodiSerie = "A" })
            .Add(f => f.PopupFormAction, FormAction.NouModel));

        Assert.Contains("General", cut.Markup);
        Assert.Contains("Dades adicionals", cut.Markup);
        Assert.Contains("Guardar", cut.Markup);
        Assert.DoesNotContain("Expedició", cut.Markup);
    }

    [Fact]
    public void The_form_renders_a_saved_order_with_its_lines_and_expedition_tab()
    {
        var cut = Render<ComandaVentaForm>(p => p.Add(f => f.PopupFormAction, FormAction.EditModel).Add(f => f.Id, Comanda(1).Id));

        // A saved order loads asynchronously, so wait for its lines before checking the expedition
        // tab.
        cut.WaitForAssertion(() => Assert.Contains("Llibre de receptes", cut.Markup));
        Assert.Contains("Expedició", cut.Markup);
    }

    [Fact]
    public async Task The_line_grids_the_line_popup_and_the_amounts_flyout_render()
    {
        // The grids and the popup share one root model, so all of them work on order 1.
        var root = SeededRoot();
        var grid = Render<ComandaVentaArticleGrid>(p => p.Add(g => g.RootModel, root));
        grid.WaitForAssertion(() => Assert.Contains("Cadira de fusta", grid.Markup));
        var expedicio = Render<ComandaVentaExpedicioGrid>(p => p.Add(g => g.RootModel, root));
        expedicio.WaitForAssertion(() => Assert.Contains("Cadira de fusta", expedicio.Markup));
        var popup = Render<ComandaVentaArticleForm>(p => p.Add(f => f.RootModel, root).Add(f => f.ShowPopupForm, true).Add(f => f.PopupFormAction, FormAction.New));
        Assert.Contains("Guardar", popup.Markup);

        // The flyout receives the amounts from the facade the way the form passes them, and shows
        // the company currency EUR.
        var imports = await Get<IComandaVentaFormFacade>().GetImportsAsync(root.ComandaVentaPkeysDto.KeyDoc);
        var flyout = Render<DocumentExtraInfoFlyout>(p => p.Add(f => f.IsOpen, true).Add(f => f.DocumentExtraInfoDto, imports));
        Assert.Contains("EUR", flyout.Markup);
    }
}
