/*
 * Builds a read-only query that lists one ComandaVenta document's article lines, chosen by KeyDoc
 * and sorted by Linia, as tabular DTOs that also carry the price and line amount as formatted
 * text. Handle passes the request to the base's ExecuteHandlerAsync at read-committed isolation,
 * together with MainHandleDelegate, which the constructor points at MainHandleAsync.
 * MainHandleAsync composes the query and wraps it in a success result. GetTranslation and LogError
 * override base members: the first maps a database result code to localized text, and the second
 * forwards to the logger.
 */
using System.Data;
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using MyApp.Application.App.Translations;
using MyApp.Application.Infrastructure.DbMessages;
using MyApp.ComandesVentaFormStd.Plugin.Infrastructure;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using MyApp.ComandesVentaSharedStd.Specifications;
using MyApp.Common.Wrapper;
using MyApp.Domain.Entities;

namespace MyApp.ComandesVentaFormStd.Plugin.Queries;

public record GetComandaVentaArticlesTabularQuery(int KeyDoc) : IRequest<Result<IQueryable<ComandaVentaArticleTabularDto>>>;

public class GetComandaVentaArticlesTabularQueryHandler : QueryableRequestHandlerBase<GetComandaVentaArticlesTabularQuery, ComandaVentaArticleTabularDto>,
                                                          IRequestHandler<GetComandaVentaArticlesTabularQuery, Result<IQueryable<ComandaVentaArticleTabularDto>>>
{
    private ILogger<GetComandaVentaArticlesTabularQueryHandler> _logger;
    private IStringLocalizer<AppTranslation> _myTrad;

    public GetComandaVentaArticlesTabularQueryHandler(IDbCtxWrapperFactory dbCtxWrapperFactory, IStringLocalizer<AppTranslation> trad,
        ILogger<GetComandaVentaArticlesTabularQueryHandler> logger) : base(dbCtxWrapperFactory)
    {
        _logger = logger;
        _myTrad = trad;
        MainHandleDelegate = MainHandleAsync;
    }

    public async Task<Result<IQueryable<ComandaVentaArticleTabularDto>>> Handle(GetComandaVentaArticlesTabularQuery query, CancellationToken cancellationToken)
    {
        return await ExecuteHandlerAsync(query, IsolationLevel.ReadCommitted, MainHandleDelegate, cancellationToken);
    }

    /// <summary>
    /// Only composes the query here and does not run it. The query reads no-tracking rows that
    /// match GetComandaVentaArticlesSpc for query.KeyDoc, sorts them by Linia and projects each row
    /// to a DTO. The two Mask strings use a format built from the currency's decimal settings on
    /// the parent ComandaVenta. For example, DecimalPreu 2 gives the format "N2", so a price of
    /// 1234.5 shows two decimals and group separators.
    /// </summary>
    public async Task<Result<IQueryable<ComandaVentaArticleTabularDto>>> MainHandleAsync(GetComandaVentaArticlesTabularQuery query, IDbCtxWrapper ctx, ITxWrapper tx, CancellationToken cancellationToken)
    {
        // els imports es mostren amb els decimals de la moneda de la comanda
        IQueryable<ComandaVentaArticleTabularDto> qsResult = ctx.SetAsNoTracking<ComandaVentaArticle>()
            .Where(new GetComandaVentaArticlesSpc(query.KeyDoc).ToExpression())
            .OrderBy(a => a.Linia)
            .Select(a => new ComandaVentaArticleTabularDto
            {
                KeyDoc = a.KeyDoc,
                Linia = a.Linia,
                CodiArticle = a.CodiArticle,
                Descripcio = a.Descripcio,
                TipusUnitat = a.TipusUnitat,
                Quantitat1 = a.Quantitat1,
                Quantitat2 = a.Quantitat2,
                Quantitat1Pendent = a.Quantitat1Pendent,
                Quantitat2Pendent = a.Quantitat2Pendent,
                PreuDivisa = a.PreuDivisa,
                PreuDivisaAmbMask = a.PreuDivisa.ToString("N" + a.ComandaVenta.Moneda.DecimalPreu),
                ImportLiniaDivisa = a.ImportLinia,
                ImportLiniaDivisaAmbMask = a.ImportLinia.ToString("N" + a.ComandaVenta.Moneda.DecimalImport),
                Servida = a.Servida
            });
        return await SuccedResponseAsync(qsResult);
    }

    /// <summary>
    /// Maps the result code to a message key through DbResultsMap, then looks that key up in the
    /// AppTranslation localizer.
    /// </summary>
    public override string GetTranslation(int dbResult) => _myTrad[DbResultsMap.GetDbMessageMap(dbResult)];

    public override void LogError(Exception ex, string message) => _logger.LogError(ex, message);
}
