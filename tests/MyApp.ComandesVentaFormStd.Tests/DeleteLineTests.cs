using MyApp.ComandesVentaFormStd.Plugin.Components;
using MyApp.ComandesVentaFormStd.Plugin.Controllers;
using MyApp.ComandesVentaFormStd.Plugin.Facade;

namespace MyApp.ComandesVentaFormStd.Tests;

public class DeleteLineTests : PluginTestContext
{
    private IRenderedComponent<ComandaVentaArticleGrid> AskToDeleteLine2()
    {
        var cut = Render<ComandaVentaArticleGrid>(p => p.Add(g => g.RootModel, SeededRoot(extraLines: 1)));
        // The grid loads its data asynchronously, so wait until all three delete buttons exist
        // before picking one.
        cut.WaitForAssertion(() => Assert.Equal(3, cut.FindAll("[name=tt-delete-model]").Count));
        cut.FindAll("[name=tt-delete-model]")[1].Click(); // rows in descending order: 3, 2, 1
        Assert.Contains("Vol eliminar aquest registre?", cut.Markup);
        return cut;
    }

    /// <summary>
    /// Reads order 1's stored line numbers in ascending order from a fresh context, so the
    /// assertions do not depend on the grid's row order.
    /// </summary>
    private int[] Lines() => Comanda(1).Articles.Select(a => a.Linia).Order().ToArray();

    [Fact]
    public void Si_deletes_the_line_and_reloads_the_grid()
    {
        var cut = AskToDeleteLine2();

        // The first footer button of the question is the affirmative answer; the No test uses the
        // second.
        cut.FindAll(".ads-popup-footer button")[0].Click();

        Assert.Equal(new[] { 1, 3 }, Lines());
        // The row count is awaited because the grid reloads asynchronously after the delete.
        cut.WaitForAssertion(() => Assert.Equal(2, cut.FindAll("tbody tr").Count));
        Assert.DoesNotContain("Vol eliminar aquest registre?", cut.Markup);
    }

    [Fact]
    public void No_hides_the_question_and_keeps_the_lines()
    {
        var cut = AskToDeleteLine2();

        cut.FindAll(".ads-popup-footer button")[1].Click();

        Assert.Equal(new[] { 1, 2, 3 }, Lines());
        Assert.DoesNotContain("Vol eliminar aquest registre?", cut.Markup);
    }

    [Fact]
    public void No_line_can_be_deleted_before_the_grid_has_its_order()
    {
        // A controller freshly resolved from the container has no order set, so deleting must be
        // refused.
        Assert.False(Get<IComandaVentaArticleGridController>().CanDeleteRecord());
    }

    [Fact]
    public async Task Deleting_a_line_of_an_order_that_is_gone_fails()
    {
        // The demo data has no order 999, and the facade reports that through a failed result with
        // messages.
        var result = await Get<IComandaVentaArticleGridFacade>().DeleteItemAsync(999, 1);

        Assert.False(result.Succeeded);
        Assert.NotEmpty(result.Messages);
    }
}
