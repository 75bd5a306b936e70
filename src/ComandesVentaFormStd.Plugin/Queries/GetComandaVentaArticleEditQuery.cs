/*
 * Loads one sales order line, keyed by KeyDoc and Linia, into a ComandaVentaArticleModel for
 * editing. The handler maps the entity with AutoMapper and adds the IVA and recàrrec percentages
 * from its TipusIva. It then attaches the related Article, TipusIva and SerieLot for the combos
 * and marks the model clean before returning it. A missing line gives a failed Result.
 */
using System.Data;
using AutoMapper;
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using MyApp.Application.App.Translations;
using MyApp.Application.Infrastructure.DbMessages;
using MyApp.ComandesVentaFormStd.Plugin.Infrastructure;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using MyApp.Common.Wrapper;
using MyApp.Domain.Entities;

namespace MyApp.ComandesVentaFormStd.Plugin.Queries;

public record GetComandaVentaArticleEditQuery(int KeyDoc, int Linia) : IRequest<Result<ComandaVentaArticleModel>>;

public class GetComandaVentaArticleEditQueryHandler : SingleRequestHandlerBase<GetComandaVentaArticleEditQuery, ComandaVentaArticleModel>,
                                                      IRequestHandler<GetComandaVentaArticleEditQuery, Result<ComandaVentaArticleModel>>
{
    private ILogger<GetComandaVentaArticleEditQueryHandler> _logger;
    private IStringLocalizer<AppTranslation> _myTrad;
    private readonly IMapper _mapper;

    public GetComandaVentaArticleEditQueryHandler(IDbCtxWrapperFactory dbCtxWrapperFactory, IStringLocalizer<AppTranslation> trad,
        ILogger<GetComandaVentaArticleEditQueryHandler> logger, IMapper mapper) : base(dbCtxWrapperFactory)
    {
        _logger = logger;
        _myTrad = trad;
        _mapper = mapper;
        // Handle passes this delegate to ExecuteHandlerAsync, so it is set here before any query
        // runs.
        MainHandleDelegate = MainHandleAsync;
    }

    public async Task<Result<ComandaVentaArticleModel>> Handle(GetComandaVentaArticleEditQuery query, CancellationToken cancellationToken)
    {
        return await ExecuteHandlerAsync(query, IsolationLevel.ReadCommitted, MainHandleDelegate, cancellationToken);
    }

    public async Task<Result<ComandaVentaArticleModel>> MainHandleAsync(GetComandaVentaArticleEditQuery query, IDbCtxWrapper ctx, ITxWrapper tx, CancellationToken cancellationToken)
    {
        // Key values go in the order KeyDoc, then Linia.
        var comandaVentaArticle = await ctx.FindAsync<ComandaVentaArticle>(query.KeyDoc, query.Linia);
        if (comandaVentaArticle == null) return await FailedResponseAsync(DbIResult);
        // The parent order supplies CodiEmpresa and CodiMagatzem for the Article and SerieLot keys
        // below.
        var comandaVenta = comandaVentaArticle.ComandaVenta;

        var model = _mapper.Map<ComandaVentaArticleModel>(comandaVentaArticle);
        var tipusIva = await ctx.FindAsync<TipusIva>(comandaVentaArticle.CodiTipusIva);
        // An unknown CodiTipusIva gives 0 for both percentages and passes null to
        // AssignaRelacioTipusIva.
        model.PercentIva = tipusIva?.PercentIva ?? 0;
        model.PercentRecarrec = tipusIva?.PercentRecarrec ?? 0;

        // camps relacionats que mostren els combos
        model.AssignaRelacioArticle(await ctx.FindAsync<Article>(comandaVenta.CodiEmpresa, comandaVentaArticle.CodiArticle));
        model.AssignaRelacioTipusIva(tipusIva);
        // The SerieLot key runs company, article, CodiMagatzem, lot. A null NumSerieLot is
        // replaced by an empty string so that no key part is null.
        model.AssignaRelacioExistenciaSerieLot(await ctx.FindAsync<SerieLot>(comandaVenta.CodiEmpresa, comandaVentaArticle.CodiArticle,
            comandaVenta.CodiMagatzem, comandaVentaArticle.NumSerieLot ?? string.Empty));
        // Runs after every assignment above, so the model starts clean with all of them in place.
        model.SetIsClean();
        return await SuccedResponseAsync(model);
    }

    public override string GetTranslation(int dbResult) => _myTrad[DbResultsMap.GetDbMessageMap(dbResult)];

    public override void LogError(Exception ex, string message) => _logger.LogError(ex, message);
}
