/*
 * Clones the seeded order 1 through the order form controller and checks in the database that the
 * clone is stored as a new order numbered 2, with the source's client, address and currency, while
 * the source keeps its reference and its lines.
 */
using Microsoft.EntityFrameworkCore;
using MyApp.ComandesVentaFormStd.Plugin.Controllers;
using MyApp.Common.Enums;
using MyApp.Domain.Entities;

namespace MyApp.ComandesVentaFormStd.Tests;

public class CloneOrderTests : PluginTestContext
{
    [Fact]
    public async Task A_clone_saves_as_a_new_order_with_the_next_number_and_leaves_the_source()
    {
        var source = Comanda(1);
        var controller = Get<IComandaVentaFormController>();
        await controller.InitPopupFormAsync(FormAction.CloneModel, source.Id);
        // A clone can be saved at once, before any change; until then it has no number and a total
        // of zero.
        Assert.True(controller.GetCanSave());
        Assert.Equal((0, 0m), (controller.EditModel.CodiComanda, controller.EditModel.ImportTotal));

        await controller.HandleValidSubmitAsync();

        using var db = Db();
        var comandes = db.Set<ComandaVenta>().AsNoTracking().OrderBy(c => c.CodiComanda).ToList();
        Assert.Equal(2, comandes.Count);
        var clone = comandes[1];
        Assert.NotEqual(source.Id, clone.Id);
        Assert.Equal((2, source.CodiClient, source.DirEnvio, source.CodiMoneda), (clone.CodiComanda, clone.CodiClient, clone.DirEnvio, clone.CodiMoneda));
        Assert.Equal(clone.Id, controller.EditModel.Id);
        // source was read before the save, so this compares it with a fresh read of order 1.
        Assert.Equal((source.Referencia, source.Articles.Count), (comandes[0].Referencia, Comanda(1).Articles.Count));
    }
}
