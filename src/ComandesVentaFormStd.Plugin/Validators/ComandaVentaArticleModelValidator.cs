/*
 * Validates one order line with FluentValidation, taking every failure message from the shared
 * gLocalizer. Article code, description, a non-zero Quantitat2 and a positive CodiTipusIva are
 * always required. Two When blocks add rules that depend on TipusSerial: a serial or lot number is
 * required for any type other than SENSE_CONTROL_UNITATS, and a quantity of exactly ±1 is required
 * for EXPEDICIO_UN_PER_UNITAT once that number is present.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;
using MyApp.Application.App.Translations;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using MyApp.Common.Enums;

namespace MyApp.ComandesVentaFormStd.Plugin.Validators;

public class ComandaVentaArticleModelValidator : AbstractValidator<ComandaVentaArticleModel> {
    public ComandaVentaArticleModelValidator(IStringLocalizer<ComandaVentaModelValidator> localizer,
        IStringLocalizer<AppTranslation> gLocalizer) {
        RuleFor(request => request.CodiArticle)
            .Must(x => !string.IsNullOrWhiteSpace(x)).WithMessage(_ => gLocalizer["Camp obligatori!"]);

        When(request => !string.IsNullOrWhiteSpace(request.CodiArticle) &&
                        request.TipusSerial != TipusSerialEnum.SENSE_CONTROL_UNITATS,
            () => {
                RuleFor(request => request.NumSerieLot)
                    .Must(x => !string.IsNullOrWhiteSpace(x))
                    .WithMessage(_ => gLocalizer["Camp obligatori!"]);
            });

        // Negative quantities such as -3 pass; only zero is rejected.
        RuleFor(request => request.Quantitat2)
            .NotEqual(decimal.Zero)
            .WithMessage(_ => gLocalizer["Quantitat no pot ser 0!"]);

        RuleFor(request => request.CodiTipusIva)
            .GreaterThan(0)
            .WithMessage(_ => gLocalizer["Camp obligatori!"]);

        When(request => !string.IsNullOrWhiteSpace(request.CodiArticle) &&
                        !string.IsNullOrWhiteSpace(request.NumSerieLot) &&
                        request.TipusSerial == TipusSerialEnum.EXPEDICIO_UN_PER_UNITAT,
            () => {
                // A Quantitat2 of 2 fails here while -1 and 1 pass; a 0 fails both this rule and
                // the non-zero rule, giving two messages.
                RuleFor(request => request.Quantitat2)
                    .Must(x => x.Equals(decimal.MinusOne) || x.Equals(decimal.One))
                    .WithMessage(_ => gLocalizer["Un article serialitzat per Nº de Serie ha de tenir quantitat ± 1!"]);
            });

        RuleFor(request => request.Descripcio)
            .Must(x => !string.IsNullOrWhiteSpace(x)).WithMessage(_ => gLocalizer["Camp obligatori!"]);
    }
}
