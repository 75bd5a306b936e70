/*
 * Exercises the expedition grid, where pending quantities of the order's lines are selected and
 * shipped into a delivery note. The grid is rendered with the seeded order, and its controller is
 * taken from the component instance. The tests drive selection, the confirmation popup and reloads
 * through that controller, while the AfterExpedir callback is counted or made to fail.
 */
using Microsoft.EntityFrameworkCore;
using MyApp.ComandesVentaFormStd.Plugin.Components;
using MyApp.Common.Services;
using MyApp.Domain.Entities;

namespace MyApp.ComandesVentaFormStd.Tests;

public class ExpedirTests : PluginTestContext
{
    [Fact]
    public async Task Shipping_one_line_whole_and_one_half_makes_one_delivery_note()
    {
        var afterExpedir = 0;
        var cut = Render<ComandaVentaExpedicioGrid>(p => p.Add(g => g.RootModel, SeededRoot()).Add(g => g.AfterExpedir, () => afterExpedir++));
        var controller = cut.Instance.GridController;
        cut.WaitForAssertion(() => Assert.Equal(2, controller.DataSource.Count));
        // Nothing is selected yet, so shipping is disabled.
        Assert.False(controller.IsExpedirEnabled());

        controller.OnClickSelTotPerExpedir();
        var half = controller.DataSource.Single(a => a.Linia == 2);
        half.Quantitat1AServir = 5;
        half.Quantitat2AServir = 5;
        half.ArticleServit = false;
        Assert.True(controller.IsExpedirEnabled());
        controller.OnClickExpedir();
        Assert.True(controller.GridConfirmMessagePopupVisible);
        // Accepting runs on the renderer's dispatcher, as a real click would.
        await cut.InvokeAsync(controller.OnAcceptMessagePopupClickAsync);

        Assert.Equal(AdsToastLevel.Success, Toasts[^1].Level);
        Assert.Equal(1, afterExpedir);
        using var db = Db();
        var albara = Assert.Single(db.Set<AlbaraVenta>().Include(a => a.Articles).ToList());
        Assert.Equal(new[] { 4m, 5m }, albara.Articles.OrderBy(a => a.Linia).Select(a => a.Quantitat2));
        var lines = Comanda(1).Articles.OrderBy(a => a.Linia).ToList();
        Assert.Equal((true, 0m), (lines[0].Servida, lines[0].Quantitat2Pendent));
        Assert.Equal((false, 5m, 5m), (lines[1].Servida, lines[1].Quantitat1Pendent, lines[1].Quantitat2Pendent));

        await controller.LoadDataAsync();
        // After the reload only the line that still has a pending quantity is offered.
        Assert.Equal(2, Assert.Single(controller.DataSource).Linia);
        controller.OnClickNetejaSelPerExpedir();
        Assert.False(controller.IsExpedirEnabled());
    }

    [Fact]
    public async Task A_failing_reload_after_shipping_or_a_failing_load_is_not_lost()
    {
        var cut = Render<ComandaVentaExpedicioGrid>(p => p.Add(g => g.RootModel, SeededRoot())
            .Add(g => g.AfterExpedir, async () => { await Task.Yield(); throw new InvalidOperationException("reload"); }));
        var controller = cut.Instance.GridController;
        cut.WaitForAssertion(() => Assert.Equal(2, controller.DataSource.Count));
        controller.OnClickSelTotPerExpedir();
        // The callback's exception propagates out of the accept handler instead of being
        // swallowed.
        await Assert.ThrowsAsync<InvalidOperationException>(() => cut.InvokeAsync(controller.OnAcceptMessagePopupClickAsync));

        using (var db = Db()) db.Database.EnsureDeleted(); // the server can no longer give the articles
        // The load must throw, yet it still clears the loading flag.
        await Assert.ThrowsAnyAsync<Exception>(controller.LoadDataAsync);
        Assert.False(controller.PanelLoading);
    }
}
