/*
 * Creates sales orders through the order form controller and checks what is stored: consecutive
 * numbers, the client's conditions copied onto the order, the number taken while another
 * connection inserts an order, change tracking after a save in a popup, and a submit that the
 * validator refuses. CreateAsync runs the whole new-order path and returns the stored row.
 */
using Bunit.TestDoubles;
using Microsoft.AspNetCore.Components;
using Microsoft.EntityFrameworkCore;
using MyApp.Application.Features.ClientFeatures.Projections;
using MyApp.ComandesVentaFormStd.Plugin.Components;
using MyApp.ComandesVentaFormStd.Plugin.Controllers;
using MyApp.ComandesVentaSharedStd.Projections;
using MyApp.Common.Enums;
using MyApp.Common.Services;
using MyApp.Domain.Entities;

namespace MyApp.ComandesVentaFormStd.Tests;

public class CreateOrderTests : PluginTestContext
{
    /// <summary>
    /// A new order is created under the filter's year and series, and the test expects series "A"
    /// on it.
    /// </summary>
    private readonly ComandaVentaTabularFilterDto filter = new() { CodiExercici = DateTime.Today.Year, CodiSerie = "A" };

    private async Task<ComandaVenta> CreateAsync(int codiClient)
    {
        var controller = Get<IComandaVentaFormController>();
        controller.FilterDto = filter;
        // NouModel with an empty Guid opens a new order, which cannot be saved until a client is
        // chosen.
        await controller.InitPopupFormAsync(FormAction.NouModel, Guid.Empty);
        Assert.False(controller.GetCanSave());

        await controller.OnSelectedClientEventHandlerAsync(new ClientMinimalRes { CodiClient = codiClient });
        Assert.True(controller.GetCanSave());
        await controller.HandleValidSubmitAsync();

        // After the save, the form navigates to the new order's address; the navigation manager
        // here is bUnit's fake.
        Assert.EndsWith($"/comandes_venta_form/{controller.EditModel.Id}", Get<NavigationManager>().Uri);
        using var db = Db();
        // AsNoTracking reads the row as stored, not the controller's instance.
        return db.Set<ComandaVenta>().AsNoTracking().Single(c => c.Id == controller.EditModel.Id);
    }

    [Fact]
    public async Task Two_new_orders_get_consecutive_numbers_and_the_clients_conditions()
    {
        var first = await CreateAsync(2);
        var second = await CreateAsync(1);

        // The seed holds order 1, so the two new orders take 2 and 3.
        Assert.Equal((2, 3), (first.CodiComanda, second.CodiComanda));
        Assert.Equal(EstatsDocumentEnum.Pendent, first.Estat);
        // Currency, payment form, representative, creditor and ship-to name are expected to come
        // from client 2.
        Assert.Equal(("USD", "CO", 2, 2, "Maison Pyrénées SARL"), (first.CodiMoneda, first.CodiFormaPago, first.CodiRepresentant, first.CodiCreditor, first.NomEnvio));
        Assert.Equal(0.92m, first.CanviDivisa);
        // The store and the company are both 1, and the series comes from the filter.
        Assert.Equal((1, "A", 1), (first.CodiMagatzem, first.CodiSerie, first.CodiEmpresa));
        Assert.Equal(AdsToastLevel.Success, Toasts[^1].Level);
    }

    [Fact]
    public async Task An_order_saved_while_another_one_is_being_added_takes_the_next_number()
    {
        var controller = Get<IComandaVentaFormController>();
        controller.FilterDto = filter;
        await controller.InitPopupFormAsync(FormAction.NouModel, Guid.Empty);
        await controller.OnSelectedClientEventHandlerAsync(new ClientMinimalRes { CodiClient = 1 });

        // A second context copies order 1 as order 2 inside an open transaction; the new Id keeps
        // the copy from clashing with order 1.
        using var other = Db(); // another user adds order 2 and has not committed yet
        using var tx = other.Database.BeginTransaction();
        var comanda2 = other.Set<ComandaVenta>().AsNoTracking().Single(c => c.CodiComanda == 1);
        (comanda2.Id, comanda2.KeyDoc, comanda2.CodiComanda) = (Guid.NewGuid(), 0, 2);
        other.Add(comanda2);
        other.SaveChanges();
        // The save runs on another thread so that the test can commit the other transaction while
        // the save is under way.
        var save = Task.Run(controller.HandleValidSubmitAsync);
        await Task.Delay(1000); // the save reads the last number while order 2 is not committed
        tx.Commit();
        await save;

        using var db = Db();
        // The save must count the order committed meanwhile and take 3, not a second 2.
        Assert.Equal(3, db.Set<ComandaVenta>().Single(c => c.Id == controller.EditModel.Id).CodiComanda);
    }

    [Fact]
    public async Task A_new_order_saved_in_a_popup_reports_the_next_changes()
    {
        var controller = Get<IComandaVentaFormController>();
        controller.FilterDto = filter;
        controller.ShowAsPopup = true;
        await controller.InitPopupFormAsync(FormAction.NouModel, Guid.Empty);
        await controller.OnSelectedClientEventHandlerAsync(new ClientMinimalRes { CodiClient = 1 });
        await controller.HandleValidSubmitAsync();
        // A saved order is clean, so it cannot be saved again until it changes.
        Assert.False(controller.GetCanSave());

        controller.EditModel.Referencia = "REF-SEGONA";

        // A change to the order after the save makes it saveable again, and closing then asks
        // about the changes.
        Assert.True(controller.GetCanSave());
        await controller.OnCancelFormClickAsync();
        Assert.True(controller.GetMessagePopupVisible());
    }

    [Fact]
    public void An_order_without_client_is_refused_by_the_validator_and_stores_nothing()
    {
        var cut = Render<ComandaVentaForm>(p => p.Add(f => f.FilterDto, filter).Add(f => f.PopupFormAction, FormAction.NouModel));
        // The form loads its new model asynchronously, and a store code of 1 shows that the model
        // is in place.
        cut.WaitForAssertion(() => Assert.Equal(1, cut.Instance.FormController.EditModel.CodiMagatzem));
        // Typing into the first enabled textbox changes the form before it is submitted.
        cut.Find("input.ads-textbox:not([disabled])").Change("REF-1");

        cut.Find("form").Submit();

        // The validator marks the missing client as required, and an error toast reports the
        // invalid record.
        Assert.Contains("Camp obligatori!", cut.Markup);
        Assert.Equal("Registre invàlid, revisa els camps!", Toasts[^1].Text);
        using var db = Db();
        // Only the seeded order is stored.
        Assert.Equal(1, db.Set<ComandaVenta>().Count());
    }
}
