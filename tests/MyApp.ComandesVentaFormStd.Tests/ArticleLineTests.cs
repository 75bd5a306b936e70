/*
 * Drives the article line popup controller against the seeded database: adding two lines, where
 * one takes the client's special price, the "discard changes?" question on close, editing a line
 * and seeing its new amount in the grid, and a save that fails because the line was deleted in the
 * meantime. Each popup gets a close callback that counts into closed, which tells whether the
 * popup closed.
 */
using Microsoft.AspNetCore.Components;
using MyApp.Application.Features.ArticleFeatures.Projections;
using MyApp.Application.Features.TipusIvaFeatures.Projections;
using MyApp.ComandesVentaFormStd.Plugin.Components;
using MyApp.ComandesVentaFormStd.Plugin.Controllers;
using MyApp.ComandesVentaFormStd.Plugin.Models;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using MyApp.Common.Enums;
using MyApp.Common.Services;
using MyApp.Domain.Entities;

namespace MyApp.ComandesVentaFormStd.Tests;

public class ArticleLineTests : PluginTestContext
{
    /// <summary>
    /// Counts the calls of the close callback given to each popup; a successful save and an
    /// accepted discard both call it.
    /// </summary>
    private int closed;

    private async Task<IComandaVentaArticleFormController> OpenPopupAsync(ComandaVentaRootModel root, FormAction action, ComandaVentaArticlePkeysDto pkeys = null)
    {
        var controller = Get<IComandaVentaArticleFormController>();
        await controller.InitPopupFormAsync(root, true, action, pkeys, EventCallback.Factory.Create(this, () => closed++));
        return controller;
    }

    /// <summary>
    /// Reads order 1 again on each use to get the document key that line keys are built from.
    /// </summary>
    private int KeyDoc => Comanda(1).KeyDoc;

    [Fact]
    public async Task Two_lines_are_added_the_first_with_the_clients_special_price()
    {
        var root = SeededRoot();
        using (var db = Db())
        {
            // With every line of the seeded order deleted, the two new lines are numbered 1 and 2.
            db.RemoveRange(db.Set<ComandaVentaArticle>());
            db.SaveChanges();
        }

        foreach (var (article, iva) in new[] { ("CAD01", 21m), ("LLI01", 10m) })
        {
            var controller = await OpenPopupAsync(root, FormAction.New);
            await controller.OnSelectedArticleEventHandlerAsync(new ArticleMinimalRes { CodiEmpresa = 1, CodiArticle = article });
            // The tax handler gets the code already on the model, with a percent chosen for each
            // article.
            controller.OnSelectedTipusIvaEventHandler(new TipusIvaMinimalRes { CodiTipusIva = controller.EditModel.CodiTipusIva, PercentIva = iva });
            controller.EditModel.Quantitat1 = 3;
            controller.EditModel.Quantitat2 = 3;
            // Choosing an article and setting the quantities changes the model, so it can be
            // saved.
            Assert.True(controller.GetCanSave());
            await controller.HandleValidSubmitAsync();
            Assert.Equal(AdsToastLevel.Success, Toasts[^1].Level);
        }

        var lines = Comanda(1).Articles.OrderBy(a => a.Linia).ToList();
        Assert.Equal(new[] { 1, 2 }, lines.Select(a => a.Linia));
        // CAD01 is expected to take a price of 35 and a 5 % discount, and its pending quantity is
        // the 3 of Quantitat2.
        Assert.Equal(("CAD01", 35m, 5m, 3m), (lines[0].CodiArticle, lines[0].PreuDivisa, lines[0].PercentDescompte1, lines[0].Quantitat2Pendent));
        // LLI01 is expected to have no price (0) and to take its description from the article.
        Assert.Equal(("LLI01", 0m, "Llibre de receptes"), (lines[1].CodiArticle, lines[1].PreuDivisa, lines[1].Descripcio));
        // Each of the two successful saves closed its popup once.
        Assert.Equal(2, closed);
    }

    [Fact]
    public async Task Closing_the_popup_with_changes_asks_first()
    {
        var controller = await OpenPopupAsync(SeededRoot(), FormAction.New);
        // Setting a property of the model is enough to mark the form as changed.
        controller.EditModel.Observacio = "canvi";

        var args = new DevExpress.Blazor.PopupClosingEventArgs();
        // Because of the change, the closing is cancelled and the question is shown instead.
        await controller.PopupClosingAsync(args);
        Assert.True(args.Cancel);
        Assert.True(controller.GetMessagePopupVisible());
        // Rejecting the question keeps the popup open; then cancelling asks again, and accepting
        // closes it once.
        await controller.OnRejectMessagePopupClickAsync();
        Assert.Equal(0, closed);
        await controller.OnCancelFormClickAsync();
        await controller.OnAcceptMessagePopupClickAsync();
        Assert.Equal(1, closed);
    }

    [Fact]
    public async Task An_edited_line_is_saved_and_the_grid_shows_its_new_amount()
    {
        var root = SeededRoot();
        var controller = await OpenPopupAsync(root, FormAction.Edit, new ComandaVentaArticlePkeysDto(KeyDoc, 2));
        Assert.Equal(("LLI01", 10m), (controller.EditModel.CodiArticle, controller.EditModel.Quantitat2));
        // The article list of an edited line holds only that line's article.
        Assert.Equal("LLI01", Assert.Single(controller.EditModel.Articles).CodiArticle);

        controller.EditModel.Quantitat2 = 4;
        controller.EditModel.PreuDivisa = 12.5m;
        await controller.HandleValidSubmitAsync();

        var line = Comanda(1).Articles.Single(a => a.Linia == 2);
        // The amount is worked out again on save: 4 × 12.5 = 50.
        Assert.Equal((4m, 12.5m, 50m), (line.Quantitat2, line.PreuDivisa, line.ImportLinia));
        var grid = Render<ComandaVentaArticleGrid>(p => p.Add(g => g.RootModel, root));
        grid.WaitForAssertion(() => Assert.Contains(50m.ToString("N2"), grid.FindAll("tbody tr")[0].TextContent));
    }

    [Fact]
    public async Task Editing_a_line_that_is_gone_fails_with_its_message()
    {
        var controller = await OpenPopupAsync(SeededRoot(), FormAction.Edit, new ComandaVentaArticlePkeysDto(KeyDoc, 2));
        using (var db = Db())
        {
            // A second context deletes the line after the popup has loaded it.
            db.Remove(db.Set<ComandaVentaArticle>().Single(a => a.Linia == 2));
            db.SaveChanges();
        }
        controller.EditModel.Quantitat2 = 4;

        await controller.HandleValidSubmitAsync();

        // The save fails with an error toast, and the popup stays open.
        Assert.Equal(AdsToastLevel.Error, Toasts[^1].Level);
        Assert.Equal(0, closed);
    }
}
