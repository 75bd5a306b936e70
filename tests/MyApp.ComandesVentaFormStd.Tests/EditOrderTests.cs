/*
 * Opens order 1 in edit mode through the form controller and checks saving, the dirty tracking
 * behind GetCanSave, and the cancel confirmation. OpenAsync resolves the controller from the
 * container and initialises it with the stored order's Id. The tests then change EditModel and
 * call the controller's handlers in the order the form's lookups and buttons would.
 */
using Microsoft.AspNetCore.Components;
using MyApp.Application.Features.ClientFeatures.Projections;
using MyApp.Application.Features.MonedaFeatures.Projections;
using MyApp.ComandesVentaFormStd.Plugin.Controllers;
using MyApp.Common.Enums;
using MyApp.Common.Services;
using MyApp.Domain.Entities;

namespace MyApp.ComandesVentaFormStd.Tests;

public class EditOrderTests : PluginTestContext
{
    private async Task<IComandaVentaFormController> OpenAsync()
    {
        var controller = Get<IComandaVentaFormController>();
        await controller.InitPopupFormAsync(FormAction.EditModel, Comanda(1).Id);
        return controller;
    }

    [Fact]
    public async Task Changes_of_reference_currency_and_address_are_saved()
    {
        var controller = await OpenAsync();
        // The demo order opens as number 1, with a two-decimal amount mask.
        Assert.Equal((1, "N2"), (controller.EditModel.CodiComanda, controller.DecimalsImportMask));

        controller.EditModel.Referencia = "REF-NOVA";
        controller.EditModel.CodiMoneda = "USD";
        // The test never sets the exchange rate, yet 0.92 is saved, so the rate is filled in on
        // the way from this currency selection to the stored order.
        await controller.OnSelectedMonedaEventHandlerAsync(new MonedaMinimalRes { CodiMoneda = "USD", DecimalImport = 2 });
        controller.EditModel.CodiAdreca = 2;
        // The address selection is what fills the delivery street and town checked after saving,
        // from address 2 of client 1.
        await controller.OnSelectedAdrecaEnvioEventHandlerAsync(new ClientAdrecaMinimalRes { CodiClient = 1, CodiAdreca = 2 });
        Assert.True(controller.GetCanSave());
        await controller.HandleValidSubmitAsync();

        var comanda = Comanda(1);
        Assert.Equal(("REF-NOVA", "USD", 0.92m), (comanda.Referencia, comanda.CodiMoneda, comanda.CanviDivisa));
        Assert.Equal((2, "Pol. Ind. Can Roca, 3", "Granollers"), (comanda.CodiAdreca, comanda.DirEnvio, comanda.PoblacioEnvio));
        // After a successful save the current values become the clean baseline, so saving stays
        // disabled until another edit.
        Assert.False(controller.GetCanSave());
        Assert.Equal("REF-NOVA", controller.EditModel.Referencia);
        controller.EditModel.Referencia = "REF-SEGONA";
        Assert.True(controller.GetCanSave());
    }

    [Fact]
    public async Task Cancel_asks_only_with_unsaved_changes_and_No_keeps_them()
    {
        var controller = await OpenAsync();
        var navigation = Get<NavigationManager>();
        controller.EditModel.Referencia = "SENSE GUARDAR";

        // With unsaved changes, cancelling shows the question and does not navigate yet.
        await controller.OnCancelFormClickAsync();
        Assert.True(controller.GetMessagePopupVisible());
        Assert.DoesNotContain("comandes_venta", navigation.Uri);

        // Rejecting only closes the question; the edit and the ability to save are kept.
        await controller.OnRejectMessagePopupClickAsync();
        Assert.False(controller.GetMessagePopupVisible());
        Assert.True(controller.GetCanSave());
        Assert.Equal("SENSE GUARDAR", controller.EditModel.Referencia);

        // Accept is called after the popup was closed, and it still navigates back to the order
        // list.
        await controller.OnAcceptMessagePopupClickAsync();
        Assert.Contains("/comandes_venta?", navigation.Uri);

        // A freshly opened, unedited form cancels without asking.
        var clean = await OpenAsync();
        await clean.OnCancelFormClickAsync();
        Assert.False(clean.GetMessagePopupVisible());
    }

    [Fact]
    public async Task Saving_an_order_that_is_gone_fails_with_its_message()
    {
        var controller = await OpenAsync();
        using (var db = Db())
        {
            // All orders are removed behind the open controller, so the save finds nothing to
            // update.
            db.RemoveRange(db.Set<ComandaVenta>());
            db.SaveChanges();
        }
        controller.EditModel.Referencia = "X";

        await controller.HandleValidSubmitAsync();

        // The failure surfaces as an error toast with text, and the edit stays unsaved so it can
        // be saved again.
        Assert.Equal(AdsToastLevel.Error, Toasts[^1].Level);
        Assert.False(string.IsNullOrEmpty(Toasts[^1].Text));
        Assert.True(controller.GetCanSave());
    }
}
