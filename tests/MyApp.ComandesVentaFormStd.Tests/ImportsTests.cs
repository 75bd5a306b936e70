/*
 * Checks the order form's amounts flyout against figures recomputed in the test from the demo
 * order's lines. The stored order first gets a foreign currency and rate, two discounts, carriage,
 * withholding and an IVA regime. The controller then opens the order and toggles the flyout, and
 * its ImportsDto holds each amount in the document currency and again in the company currency.
 */
using MyApp.ComandesVentaFormStd.Plugin.Controllers;
using MyApp.Common.Enums;
using MyApp.Domain.Entities;

namespace MyApp.ComandesVentaFormStd.Tests;

public class ImportsTests : PluginTestContext
{
    // the recàrrec d'equivalència only under that IVA regime (2), not under the general one (1)
    [Theory]
    [InlineData(1, 0)]
    [InlineData(2, 1)]
    public async Task Extra_info_shows_the_amounts_computed_from_the_lines_in_both_currencies(int codiModalitatIva, int ambRecarrec)
    {
        using (var db = Db())
        {
            // the demo order's lines: 4 x 35 - 5 % at IVA 21 % (rec. 5.2 %), 10 x 15 at IVA 10 % (rec. 1.4 %)
            var comanda = db.Set<ComandaVenta>().Single();
            (comanda.CodiMoneda, comanda.CanviDivisa, comanda.DescompteEspecial, comanda.DescompteProntoPago, comanda.ImportPorts, comanda.ImportIrpf, comanda.CodiModalitatIva)
                = ("USD", 0.92m, 0.10m, 0.02m, 12m, 0.15m, codiModalitatIva);
            db.SaveChanges();
        }
        var controller = Get<IComandaVentaFormController>();
        await controller.InitPopupFormAsync(FormAction.EditModel, Comanda(1).Id);

        await controller.ShowHideImportsFlyoutAsync();

        Assert.True(controller.MostrarFlyout);
        var imports = controller.ImportsDto;
        decimal brut = 133m + 150m, especial = brut * 0.10m, prontoPago = (brut - especial) * 0.02m;
        // Bases are 283 − 28.3 − 5.094 + 12 = 261.606. The net factor is what each line keeps
        // after both discounts: 0.90 × 0.98 = 0.882.
        decimal bases = brut - especial - prontoPago + 12m, net = 0.90m * 0.98m;
        // IVA and recàrrec are computed per line on the discounted base without the carriage, and
        // ambRecarrec zeroes the surcharge under regime 1.
        decimal iva = 133m * net * 0.21m + 150m * net * 0.10m, recarrec = ambRecarrec * (133m * net * 0.052m + 150m * net * 0.014m);
        // The 15 % IRPF is taken on all bases, carriage included, and is subtracted in the total.
        decimal irpf = bases * 0.15m, total = bases + iva + recarrec - irpf;
        Assert.Equal(("USD", "EUR", "N2", "N2"), (imports.CodiMonedaDocument, imports.CodiMonedaEmpresa, imports.DocumentDecimals, imports.EmpresaDecimals));
        Assert.Equal(new[] { brut, especial, prontoPago, 12m, bases, iva, recarrec, irpf, total },
            new[] { imports.ImportBrutAmbDivisa, imports.DescompteEspecialAmbDivisa, imports.DescompteProntoPagoAmbDivisa, imports.PortsAmbDivisa,
                    imports.SumaBasesAmbDivisa, imports.SumaIvaAmbDivisa, imports.SumaRecarrecAmbDivisa, imports.IrpfAmbDivisa, imports.TotalAmbDivisa });
        // Company-currency amounts are the same figures multiplied by the rate 0.92.
        Assert.Equal(new[] { brut, especial, prontoPago, 12m, bases, iva, recarrec, irpf, total }.Select(x => x * 0.92m),
            new[] { imports.ImportBrut, imports.TotalDescompteEspecial, imports.TotalDescompteProntoPago, imports.ImportPorts,
                    imports.SumaBases, imports.SumaIva, imports.SumaRecarrec, imports.ImportIrpf, imports.ImportTotal });

        await controller.ShowHideImportsFlyoutAsync();
        Assert.False(controller.MostrarFlyout);
    }
}
