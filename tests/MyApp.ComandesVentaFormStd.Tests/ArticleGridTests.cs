/*
 * Renders the order's article grid with bUnit and checks its rows, amounts, total, paging keys and
 * new-line button, then drives the grid controller in a service scope of its own to check that
 * each rows source it loads is disposed. Tests that expect rows go through RenderGrid; the test
 * with no root model renders directly because it expects none.
 */
using DevExpress.Data.Linq;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using MyApp.ComandesVentaFormStd.Plugin.Components;
using MyApp.ComandesVentaFormStd.Plugin.Controllers;
using MyApp.ComandesVentaFormStd.Plugin.Models;

namespace MyApp.ComandesVentaFormStd.Tests;

public class ArticleGridTests : PluginTestContext
{
    /// <summary>
    /// Loading is asynchronous, so WaitForAssertion retries until the body has rows; a grid that
    /// never gets a row fails here once the wait times out.
    /// </summary>
    private IRenderedComponent<ComandaVentaArticleGrid> RenderGrid(ComandaVentaRootModel root)
    {
        var cut = Render<ComandaVentaArticleGrid>(p => p.Add(g => g.RootModel, root));
        cut.WaitForAssertion(() => Assert.NotEmpty(cut.FindAll("tbody tr")));
        return cut;
    }

    [Fact]
    public void The_grid_lists_the_lines_with_formatted_amounts_and_the_total()
    {
        var cut = RenderGrid(SeededRoot(extraLines: 1));

        var rows = cut.FindAll("tbody tr");
        Assert.Equal(3, rows.Count);
        Assert.Contains(133m.ToString("N2"), rows[2].TextContent); // 4 x 35 - 5 %, línia 1 (ordre descendent)
        Assert.Contains(35m.ToString("N2"), rows[2].TextContent);
        Assert.Contains(150m.ToString("N2"), rows[1].TextContent);
        // The footer writes its total with "0.00", while the cells use "N2", so each is compared
        // in its own format.
        Assert.Contains("TOTAL: " + 293m.ToString("0.00"), cut.Find("tfoot").TextContent);
        // The new-line button is there only when the grid has a root model, as the test with no
        // root model shows.
        Assert.Single(cut.FindAll("[name=tt-new-model]"));
    }

    [Fact]
    public void Ctrl_keys_change_the_page_of_twenty_rows()
    {
        // The test expects 25 rows in all: a first page of 20 rows and a last page of 5.
        var cut = RenderGrid(SeededRoot(extraLines: 23));
        var grid = cut.Instance.GridController.GridRef;
        void Press(string key) => cut.Find(".ads-grid").KeyDown(new KeyboardEventArgs { CtrlKey = true, Key = key });

        Assert.Equal(20, cut.FindAll("tbody tr").Count);
        Press("End");
        Assert.Equal((1, 5), (grid.PageIndex, cut.FindAll("tbody tr").Count));
        // Ctrl+ArrowRight on the last page stays there, and Ctrl+Home returns to page 0 from any
        // page.
        Press("ArrowRight");
        Assert.Equal(1, grid.PageIndex);
        Press("ArrowLeft");
        Assert.Equal(0, grid.PageIndex);
        Press("ArrowRight");
        Press("Home");
        Assert.Equal(0, grid.PageIndex);
        Press("ArrowDown");
        // Ctrl+ArrowDown moves the focus to the last row of the page, index 19 of 20.
        Assert.Contains("ads-grid-focused", cut.FindAll("tbody tr")[19].ClassName);
    }

    [Fact]
    public void A_new_unsaved_order_shows_no_rows_and_no_new_button()
    {
        // the form hands no root model to the grid until the order is saved
        var cut = Render<ComandaVentaArticleGrid>(p => p.Add(g => g.RootModel, null));

        Assert.Empty(cut.FindAll("tbody tr"));
        Assert.Empty(cut.FindAll("[name=tt-new-model]"));
    }

    [Fact]
    public async Task Each_reload_and_the_end_of_the_circuit_release_the_previous_rows_source()
    {
        var sources = new List<EntityInstantFeedbackSource>();
        var released = new List<EntityInstantFeedbackSource>();
        using (var circuit = Services.CreateScope())
        {
            var controller = circuit.ServiceProvider.GetRequiredService<IComandaVentaArticleGridController>();
            controller.RootModel = SeededRoot();
            for (var i = 0; i < 2; i++)
            {
                await controller.LoadDataAsync();
                sources.Add(controller.DataSource);
                // The handler is attached after each load, so the first source is watched before
                // the second load replaces it.
                controller.DataSource.Disposed += (source, _) => released.Add((EntityInstantFeedbackSource)source);
            }
            // After two loads only the first source is disposed: a load releases the source it
            // replaces but keeps the new one.
            Assert.Equal(sources[..1], released);
        }
        // Leaving the scope must release the controller's current source as well, so both sources
        // are disposed by now.
        Assert.Equal(sources, released);
    }
}
