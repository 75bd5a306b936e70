/*
 * Runs the order and line validators directly on hand-built models and compares the exact errors.
 * Errors builds each validator with ActivatorUtilities, so its dependencies come from the test
 * container. It formats each failure as property and message, in the order they are reported.
 */
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using MyApp.ComandesVentaFormStd.Plugin.Validators;
using MyApp.Common.Enums;

namespace MyApp.ComandesVentaFormStd.Tests;

public class ValidatorTests : PluginTestContext
{
    private string[] Errors<TValidator, TModel>(TModel model) where TValidator : IValidator<TModel> =>
        ActivatorUtilities.CreateInstance<TValidator>(Services).Validate(model).Errors
            .Select(e => $"{e.PropertyName}: {e.ErrorMessage}").ToArray();

    /// <summary>
    /// A line that is complete except for the serial type, series or lot, and quantity under test.
    /// </summary>
    private static ComandaVentaArticleModel Line(string article, TipusSerialEnum serial, string serie, decimal quantitat2) =>
        new() { CodiArticle = article, Descripcio = "Descripció", CodiTipusIva = 1, TipusSerial = serial, NumSerieLot = serie, Quantitat2 = quantitat2 };

    [Fact]
    public void The_line_validator_refuses_each_bad_case_with_its_message()
    {
        // An empty line fails four required rules, and the asserted array also fixes the order in
        // which they are reported.
        Assert.Equal(new[] { "CodiArticle: Camp obligatori!", "Quantitat2: Quantitat no pot ser 0!", "CodiTipusIva: Camp obligatori!", "Descripcio: Camp obligatori!" },
            Errors<ComandaVentaArticleModelValidator, ComandaVentaArticleModel>(new ComandaVentaArticleModel()));
        // A lot-tracked article needs its lot number.
        Assert.Equal(new[] { "NumSerieLot: Camp obligatori!" },
            Errors<ComandaVentaArticleModelValidator, ComandaVentaArticleModel>(Line("OLI01", TipusSerialEnum.EXPEDICIO_PER_LOT, "", 5)));
        // A per-unit serial article accepts only 1 or −1: 2 fails here and −1 passes below.
        Assert.Equal(new[] { "Quantitat2: Un article serialitzat per Nº de Serie ha de tenir quantitat ± 1!" },
            Errors<ComandaVentaArticleModelValidator, ComandaVentaArticleModel>(Line("PORT01", TipusSerialEnum.EXPEDICIO_UN_PER_UNITAT, "SN-0001", 2)));
        Assert.Empty(Errors<ComandaVentaArticleModelValidator, ComandaVentaArticleModel>(Line("PORT01", TipusSerialEnum.EXPEDICIO_UN_PER_UNITAT, "SN-0001", -1)));
        // Without serial control, quantity 2 passes with no series.
        Assert.Empty(Errors<ComandaVentaArticleModelValidator, ComandaVentaArticleModel>(Line("CAD01", TipusSerialEnum.Cap, "", 2)));
    }

    [Fact]
    public void The_order_validator_requires_date_warehouse_client_payment_rep_and_agency()
    {
        // Only property names are compared, by cutting each error at its colon.
        Assert.Equal(new[] { "Data", "CodiMagatzem", "CodiClient", "CodiFormaPago", "CodiRepresentant", "CodiCreditor" },
            Errors<ComandaVentaModelValidator, ComandaVentaModel>(new ComandaVentaModel()).Select(e => e.Split(':')[0]));
        // Filling these six fields is enough for a valid order.
        Assert.Empty(Errors<ComandaVentaModelValidator, ComandaVentaModel>(new ComandaVentaModel
            { Data = DateTime.Today, CodiMagatzem = 1, CodiClient = 1, CodiFormaPago = "CO", CodiRepresentant = 1, CodiCreditor = 1 }));
    }
}
