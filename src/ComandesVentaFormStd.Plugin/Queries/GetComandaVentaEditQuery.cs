/*
 * Loads one ComandaVenta by its Guid Id and returns it mapped to a ComandaVentaModel for editing.
 * Handle hands the request to the base's ExecuteHandlerAsync at read-committed isolation, with
 * MainHandleDelegate set in the constructor to MainHandleAsync. GetTranslation turns a database
 * result code into localized text through DbResultsMap and the localizer. LogError forwards to the
 * injected logger.
 */
using System.Data;
using AutoMapper;
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using MyApp.Application.App.Translations;
using MyApp.Application.Infrastructure.DbMessages;
using MyApp.ComandesVentaFormStd.Plugin.Infrastructure;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using MyApp.Common.Wrapper;
using MyApp.Domain.Entities;

namespace MyApp.ComandesVentaFormStd.Plugin.Queries;

public record GetComandaVentaEditQuery(Guid Id) : IRequest<Result<ComandaVentaModel>>;

public class GetComandaVentaEditQueryHandler : SingleRequestHandlerBase<GetComandaVentaEditQuery, ComandaVentaModel>,
                                               IRequestHandler<GetComandaVentaEditQuery, Result<ComandaVentaModel>>
{
    private ILogger<GetComandaVentaEditQueryHandler> _logger;
    private IStringLocalizer<AppTranslation> _myTrad;
    private readonly IMapper _mapper;

    public GetComandaVentaEditQueryHandler(IDbCtxWrapperFactory dbCtxWrapperFactory, IStringLocalizer<AppTranslation> trad,
        ILogger<GetComandaVentaEditQueryHandler> logger, IMapper mapper) : base(dbCtxWrapperFactory)
    {
        _logger = logger;
        _myTrad = trad;
        _mapper = mapper;
        MainHandleDelegate = MainHandleAsync;
    }

    public async Task<Result<ComandaVentaModel>> Handle(GetComandaVentaEditQuery query, CancellationToken cancellationToken)
    {
        return await ExecuteHandlerAsync(query, IsolationLevel.ReadCommitted, MainHandleDelegate, cancellationToken);
    }

    public async Task<Result<ComandaVentaModel>> MainHandleAsync(GetComandaVentaEditQuery query, IDbCtxWrapper ctx, ITxWrapper tx, CancellationToken cancellationToken)
    {
        var comandaVenta = await ctx.Set<ComandaVenta>().FirstOrDefaultAsync(c => c.Id == query.Id, cancellationToken);
        // An unknown Id gives a failed result built from the base's DbIResult instead of a null
        // model, and the mapper is not reached.
        if (comandaVenta == null) return await FailedResponseAsync(DbIResult);

        var model = _mapper.Map<ComandaVentaModel>(comandaVenta);
        // SetIsClean runs after Map, so the clean state is set once the model holds the loaded
        // values and before it is returned.
        model.SetIsClean();
        return await SuccedResponseAsync(model);
    }

    public override string GetTranslation(int dbResult) => _myTrad[DbResultsMap.GetDbMessageMap(dbResult)];

    public override void LogError(Exception ex, string message) => _logger.LogError(ex, message);
}
