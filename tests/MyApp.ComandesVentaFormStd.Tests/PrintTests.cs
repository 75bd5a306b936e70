/*
 * Renders order 1's form, clicks Print, and answers the type question with the primary button. It
 * then checks that the report with the order's line appears, the form content stays and the
 * question closes.
 */
using MyApp.ComandesVentaFormStd.Plugin.Components;
using MyApp.Common.Enums;

namespace MyApp.ComandesVentaFormStd.Tests;

public class PrintTests : PluginTestContext
{
    [Fact]
    public void Print_asks_the_type_and_shows_the_orders_report()
    {
        var cut = Render<ComandaVentaForm>(p => p.Add(f => f.PopupFormAction, FormAction.EditModel).Add(f => f.Id, Comanda(1).Id));
        cut.WaitForAssertion(() => Assert.Contains("Llibre de receptes", cut.Markup));

        cut.Find("[title=Imprimir]").Click();
        Assert.Contains("Directa", cut.Markup);
        cut.Find(".ads-message-popup .btn-primary").Click();

        cut.WaitForAssertion(() => Assert.Contains("Comanda A/1", cut.Markup));
        Assert.Contains("Cadira de fusta", cut.Markup);
        Assert.Contains("Llibre de receptes", cut.Markup);
        Assert.Empty(cut.FindAll(".ads-message-popup"));
    }
}
