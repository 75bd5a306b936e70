/*
 * Gathers an article's data for use within an existing sales order. The handler loads the article,
 * the order and the order's client, chooses the client's special price for that article, and
 * returns a flat ArticleDocumentVentaDto. Handle passes MainHandleAsync to the base class's
 * ExecuteHandlerAsync with ReadCommitted isolation.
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

namespace MyApp.ComandesVentaFormStd.Plugin.Queries
{
    public class GetArticleForComandaVentaQueryHandler : SingleRequestHandlerBase<GetArticleForComandaVentaQuery, ArticleDocumentVentaDto>, IRequestHandler<GetArticleForComandaVentaQuery, Result<ArticleDocumentVentaDto>>
    {
        private ILogger<GetArticleForComandaVentaQueryHandler> _logger;
        private IStringLocalizer<AppTranslation> _myTrad;
        private readonly IMapper _mapper;

        public GetArticleForComandaVentaQueryHandler(
            IDbCtxWrapperFactory dbCtxWrapperFactory,
            IStringLocalizer<AppTranslation> trad,
            ILogger<GetArticleForComandaVentaQueryHandler> logger,
            IMapper mapper)
            : base(dbCtxWrapperFactory)
        {
            _logger = logger;
            _myTrad = trad;
            _mapper = mapper;

            // The delegate must be set here because Handle passes MainHandleDelegate rather than
            // calling MainHandleAsync directly.
            MainHandleDelegate = MainHandleAsync;
        }

        public async Task<Result<ArticleDocumentVentaDto>> Handle(GetArticleForComandaVentaQuery query, CancellationToken cancellationToken)
        {
            // The base class supplies the ctx and tx arguments that MainHandleAsync receives.
            return await ExecuteHandlerAsync(query, IsolationLevel.ReadCommitted, MainHandleDelegate, cancellationToken);
        }

        public async Task<Result<ArticleDocumentVentaDto>> MainHandleAsync(
            GetArticleForComandaVentaQuery query, IDbCtxWrapper ctx,
            ITxWrapper tx, CancellationToken cancellationToken)
        {
            // Obtener detalles del article

            var article = await ctx.FindAsync<Article>(query.CodiEmpresa, query.CodiArticle);

            // Obtener detalles del cliente

            var comandaVenta = await ctx.FindAsync<ComandaVenta>(query.KeyDoc);

            // The client is looked up through the order's CodiClient, so the order has to be
            // loaded first.
            var client = await ctx.FindAsync<Client>(query.CodiEmpresa, comandaVenta.CodiClient);

            // Obtener el preu per a l'article
            var preuEspecial = client.PreusEspecials
                .FirstOrDefault(c => c.CodiEmpresa == query.CodiEmpresa && c.CodiArticle == query.CodiArticle && c.CodiMoneda == comandaVenta.CodiMoneda && c.DataIni <= DateTime.Now && c.DataFin >= DateTime.Now);

            // The special price is the first client entry matching company, article and the
            // order's currency whose DataIni to DataFin range contains the current time, with both
            // ends inclusive. For example, a range from yesterday to tomorrow matches. If nothing
            // matches, the price, unit discount, both discount percentages and commission are all
            // 0. The date, warehouse and the special and prompt-payment discounts come from the
            // order header, and the rest comes from the article.
            var dto = new ArticleDocumentVentaDto
            {
                CodiEmpresa = query.CodiEmpresa,
                CodiArticle = query.CodiArticle,
                Data = comandaVenta.Data,
                CodiMagatzem = comandaVenta.CodiMagatzem,

                CodiFamilia = article.CodiFamilia,
                TipusUnitat = article.CodiUnitatArticle,
                Descripcio = article.NomArticle,

                PreuDivisa = preuEspecial != null ? preuEspecial.Preu : 0,
                DescompteUnitat = preuEspecial != null ? preuEspecial.DteUnit : 0,
                PercentDescompte1 = preuEspecial != null ? preuEspecial.PorDte1 : 0,
                PercentDescompte2 = preuEspecial != null ? preuEspecial.PorDte2 : 0,
                PercentComissio = preuEspecial != null ? preuEspecial.PorComis : 0,

                PreuCostMig = article.PreuCostMig,
                DescompteEspecial = comandaVenta.DescompteEspecial,
                DescompteProntoPago = comandaVenta.DescompteProntoPago,

                CodiTipusIva = article.CodiTipusIva,

                TipusSerial = article.CodiTipusSerial
            };
            // The DTO is returned through the base class's success wrapper.
            return await SuccedResponseAsync(dto);
        }

        public override string GetTranslation(int dbResult)
        {
            // Maps the numeric database result to a message key, then looks up that key's
            // localized text.
            return _myTrad[DbResultsMap.GetDbMessageMap(dbResult)];
        }

        public override void LogError(Exception ex, string message)
        {
            _logger.LogError(ex, message);
        }
    }
}
