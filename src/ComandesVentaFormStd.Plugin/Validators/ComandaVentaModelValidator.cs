/*
 * Checks an order header: the date, warehouse, client, payment method, representative and creditor
 * must all be filled in, and each one fails with the same localised "Camp obligatori!" message.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;
using MyApp.Application.App.Translations;
using MyApp.ComandesVentaFormStd.Plugin.Projections;

namespace MyApp.ComandesVentaFormStd.Plugin.Validators;

public class ComandaVentaModelValidator : AbstractValidator<ComandaVentaModel> {
    public ComandaVentaModelValidator(IStringLocalizer<ComandaVentaModelValidator> localizer,
        IStringLocalizer<AppTranslation> gLocalizer) {
        // An unset DateTime is 1 January 0001, so requiring a strictly later value rejects a date
        // that was never set.
        RuleFor(request => request.Data)
            .Must(x => x > new DateTime(1, 1, 1)).WithMessage(_ => gLocalizer["Camp obligatori!"]);

        // Integer codes must be above 0, so both the default 0 and negative values fail.
        RuleFor(request => request.CodiMagatzem)
            .GreaterThan(0)
            .WithMessage(_ => gLocalizer["Camp obligatori!"]);

        RuleFor(request => request.CodiClient)
            .GreaterThan(0)
            .WithMessage(_ => gLocalizer["Camp obligatori!"]);

        RuleFor(request => request.CodiFormaPago)
            .Must(x => !string.IsNullOrWhiteSpace(x)).WithMessage(_ => gLocalizer["Camp obligatori!"]);

        RuleFor(request => request.CodiRepresentant)
            .GreaterThan(0)
            .WithMessage(_ => gLocalizer["Camp obligatori!"]);

        RuleFor(request => request.CodiCreditor)
            .GreaterThan(0)
            .WithMessage(_ => gLocalizer["Camp obligatori!"]);
    }
}
