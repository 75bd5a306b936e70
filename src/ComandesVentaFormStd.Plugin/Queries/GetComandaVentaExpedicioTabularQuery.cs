/*
 * Answers a request for one sales order's article lines as a deferred query of shipping DTOs. The
 * handler takes a projection from the injected factory and gets its mapping expression. It then
 * combines a specification on the document key with a served-flag specification built with false,
 * filters an untracked entity set with the result, projects it and orders it by line. The query is
 * returned unexecuted inside a success Result, so the database is only read when the caller
 * enumerates it.
 */
using MyApp.Application.Infrastructure.Commands;
using MyApp.Application.Infrastructure.Interfaces.Traduccions;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using MyApp.ComandesVentaSharedStd.Specifications;
using MyApp.Common.Wrapper;
using MyApp.Domain.Entities;
using AutoMapper;
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.Svc.Abstractions;
using MediatR;
using Microsoft.EntityFrameworkCore;
namespace MyApp.ComandesVentaFormStd.Plugin.Queries;

public record GetComandaVentaExpedicioTabularQuery(int KeyDoc): IRequest<Result<IQueryable<ExpedicioComandaVentaArticleDto>>>;
public class GetComandaVentaExpedicioTabularQueryHandler : QueryCmdHandlerBase, IRequestHandler<GetComandaVentaExpedicioTabularQuery, Result<IQueryable<ExpedicioComandaVentaArticleDto>>>
{
    IProjectionFactory<IComandaVentaArticleExpedicioTabularProjection> projectionFactory;

    public GetComandaVentaExpedicioTabularQueryHandler(
        IDbCtxWrapperFactory dbCtxWrapperFactory,
        IMapper mapper,
        IMyAppStringLocalizerFactory adsTradFactory,
        IProjectionFactory<IComandaVentaArticleExpedicioTabularProjection> projectionFactory)
        : base(dbCtxWrapperFactory, mapper, adsTradFactory)
    {
        this.projectionFactory = projectionFactory;
    }

    public async Task<Result<IQueryable<ExpedicioComandaVentaArticleDto>>> Handle(GetComandaVentaExpedicioTabularQuery command, CancellationToken cancellationToken)
    {           
        IComandaVentaArticleExpedicioTabularProjection projection = projectionFactory.Create();
        var projectionExpr = await projection.GetToDtoDataAsync(DbCtxWrapper);

        GetComandaVentaArticlesSpc comandaVentaSpc = new(command.KeyDoc);
        // Both specifications are combined, so a line must satisfy the document key and the
        // served-flag condition to appear.
        var finalSpc = comandaVentaSpc.And(new GetComandaVentaArticlesPerServitSpc(false));

        // The rows are only read, so they are loaded without change tracking.
        IQueryable<ComandaVentaArticle> qsComandaVenta = DbCtxWrapper.SetAsNoTracking<ComandaVentaArticle>().Where(finalSpc.ToExpression());

        // Ordering is applied after projection on the DTO's Linia, so lines come back in
        // line-number order once enumerated.
        IQueryable<ExpedicioComandaVentaArticleDto> qsResult = qsComandaVenta.Select(projectionExpr).OrderBy(c => c.Linia);
        return await Result<IQueryable<ExpedicioComandaVentaArticleDto>>.SuccessAsync(qsResult, "");
    }
}
