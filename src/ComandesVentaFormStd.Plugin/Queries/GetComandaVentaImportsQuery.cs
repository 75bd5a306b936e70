/*
 * Returns the monetary totals of one sales order, each in the document currency and in the company
 * currency, packed in a DocumentImportsReq. Handle passes MainHandleAsync to the base class's
 * ExecuteHandlerAsync with a read-committed isolation level. MainHandleAsync loads the order by
 * key, looks up the company currency for its decimal places and builds the DTO. GetTranslation and
 * LogError override the base class to map a database result code to localized text and to write
 * errors to the logger.
 */
using MyApp.Application.Infrastructure.DbMessages;
using MyApp.ComandesVentaFormStd.Plugin.Infrastructure;
using MyApp.ComandesVentaSharedStd.Specifications;
using MyApp.Common.Data.Projections;
using MyApp.Common.Wrapper;
using MyApp.Domain.Entities;
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace MyApp.ComandesVentaFormStd.Plugin.Queries;

public record GetComandaVentaImportsQuery(int KeyDoc): IRequest<Result<DocumentImportsReq>>;
public class GetComandaVentaImportsQueryHandler : SingleRequestHandlerBase<GetComandaVentaImportsQuery, DocumentImportsReq>,
                                                        IRequestHandler<GetComandaVentaImportsQuery, Result<DocumentImportsReq>>
{
    private ILogger<GetComandaVentaImportsQueryHandler> _logger;
    private IStringLocalizer<Application.App.Translations.AppTranslation> _myTrad;

    public GetComandaVentaImportsQueryHandler(
        IDbCtxWrapperFactory dbCtxWrapperFactory,
        IStringLocalizer<Application.App.Translations.AppTranslation> trad,
        ILogger<GetComandaVentaImportsQueryHandler> logger) : base(dbCtxWrapperFactory)
    {
        _logger = logger;
        _myTrad = trad;
        // The delegate must be assigned here, before any call to Handle, because Handle passes
        // MainHandleDelegate to ExecuteHandlerAsync.
        MainHandleDelegate = MainHandleAsync;
    }

    public async Task<Result<DocumentImportsReq>> Handle(GetComandaVentaImportsQuery query, CancellationToken cancellationToken)
    {
        // Read-committed isolation is enough because this handler only reads the order and the
        // currency.
        return await ExecuteHandlerAsync(query, System.Data.IsolationLevel.ReadCommitted, MainHandleDelegate, cancellationToken);
    }

    public async Task<Result<DocumentImportsReq>> MainHandleAsync(GetComandaVentaImportsQuery query, IDbCtxWrapper ctx, ITxWrapper tx, CancellationToken cancellationToken)
    {
        // The order is found through the key specification, and the steps below read its Empresa
        // and Moneda references.
        ComandaVenta comandaVenta = await ctx.Set<ComandaVenta>().Where(new GetComandaVentaSpc(query.KeyDoc).ToExpression()).FirstOrDefaultAsync(cancellationToken);

        // The company currency is loaded separately so that its DecimalImport can be passed
        // alongside the document currency's DecimalImport.
        Moneda monedaEmpresa = await ctx.FindAsync<Moneda>(comandaVenta.Empresa.CodiMoneda);

        // After the two currency codes and their decimal places, the amounts come in pairs: first
        // the AmbDivisa value in the document currency, then the matching company-currency total.
        // The pairs run from gross amount through ports, discounts, bases, VAT, surcharge and IRPF
        // to the grand total.
        var dto = new DocumentImportsReq(
                    comandaVenta.CodiMoneda, comandaVenta.Empresa.CodiMoneda, comandaVenta.Moneda.DecimalImport, monedaEmpresa.DecimalImport,
                    comandaVenta.ImportBrutAmbDivisa, comandaVenta.ImportBrut,
                    comandaVenta.PortsAmbDivisa, comandaVenta.TotalPorts,
                    comandaVenta.DescompteEspecialAmbDivisa, comandaVenta.TotalDescompteEspecial,
                    comandaVenta.DescompteProntoPagoAmbDivisa, comandaVenta.TotalDescompteProntoPago,
                    comandaVenta.SumaBasesAmbDivisa, comandaVenta.SumaBases,
                    comandaVenta.SumaIvaAmbDivisa, comandaVenta.SumaIva,
                    comandaVenta.SumaRecarrecAmbDivisa, comandaVenta.SumaRecarrec,
                    comandaVenta.IrpfAmbDivisa, comandaVenta.TotalIrpf,
                    comandaVenta.TotalAmbDivisa, comandaVenta.ImportTotal);

        return await SuccedResponseAsync(dto);
    }

    public override string GetTranslation(int dbResult)
    {
        // DbResultsMap turns the numeric result into a resource key, and the localizer looks that
        // key up; if no translation exists, the localizer returns the key text itself.
        return  _myTrad[DbResultsMap.GetDbMessageMap(dbResult)];
    }

    public override void LogError(Exception ex, string message)
    {
        // The exception is passed with the message, so its details and stack trace reach the log
        // at Error level.
        _logger.LogError(ex, message);
    }
}
