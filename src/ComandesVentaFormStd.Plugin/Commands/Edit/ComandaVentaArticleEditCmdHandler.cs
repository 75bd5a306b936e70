/*
 * Handles a request to change one line of a sales order. Handle passes MainHandleAsync, set as the
 * delegate in the constructor, to the base ExecuteHandlerAsync with read-committed isolation.
 * MainHandleAsync loads the whole order by KeyDoc, applies the change through the order's
 * ModificarArticle, saves, and then commits or rolls back depending on the save result. The
 * response factories and GetTranslation turn that result code into the returned response.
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
using MyApp.Common.Wrapper;
using MyApp.Domain.Entities;

namespace MyApp.ComandesVentaFormStd.Plugin.Commands.Edit;

internal class ComandaVentaArticleEditCmdHandler : EditCmdHandlerBase<ComandaVentaArticle, ComandaVentaArticleEditCmd, ComandaVentaArticleEditCmdResponse>,
                                                   IRequestHandler<ComandaVentaArticleEditCmd, Result<ComandaVentaArticleEditCmdResponse>>
{
    private ILogger<ComandaVentaArticleEditCmdHandler> _logger;
    private IStringLocalizer<AppTranslation> _myTrad;

    public ComandaVentaArticleEditCmdHandler(IDbCtxWrapperFactory dbCtxWrapperFactory,
        ILogger<ComandaVentaArticleEditCmdHandler> logger, IStringLocalizer<AppTranslation> trad) : base(dbCtxWrapperFactory)
    {
        _logger = logger;
        _myTrad = trad;
        // Handle passes this delegate on, so it must be set before any request is handled.
        MainHandleDelegate = MainHandleAsync;
        MethodInvoker = nameof(ComandaVentaArticleEditCmdHandler);
    }

    public async Task<Result<ComandaVentaArticleEditCmdResponse>> Handle(ComandaVentaArticleEditCmd command, CancellationToken cancellationToken)
    {
        return await ExecuteHandlerAsync(command, IsolationLevel.ReadCommitted, MainHandleDelegate, cancellationToken);
    }

    public async Task<Result<ComandaVentaArticleEditCmdResponse>> MainHandleAsync(ComandaVentaArticleEditCmd command, IDbCtxWrapper ctx, ITxWrapper tx, CancellationToken cancellationToken)
    {
        // The order is loaded rather than the line, so the change goes through the order's own
        // method. If the order is missing, the failure uses whatever DbIResult already holds,
        // since this method has not assigned it yet.
        var comandaVenta = await ctx.FindAsync<ComandaVenta>(command.KeyDoc);
        if (comandaVenta == null) return await FailedResponseAsync(DbIResult);

        comandaVenta.ModificarArticle(command.Linia, command.CodiArticle, command.CodiFamilia, command.TipusUnitat,
            command.Descripcio, command.TipusSerial, command.NumSerieLot,
            command.Quantitat1, command.Quantitat2, command.PreuDivisa, command.DescompteUnitat, command.PercentDescompte1, command.PercentDescompte2,
            command.PercentComissio, command.CodiTipusIva, command.Observacio, command.Servida);

        DbIResult = await ctx.SaveChangesAsync();
        // The commit happens only when IsDbSuccess accepts the save result; otherwise the
        // transaction is rolled back and the code goes to the failed response.
        if (IsDbSuccess(DbIResult))
        {
            await tx.CommitAsync();
            return await SuccedResponseAsync();
        }

        await tx.RollbackAsync();
        return await FailedResponseAsync(DbIResult);
    }

    public override ComandaVentaArticleEditCmdResponse CreateSuccedResponse(string message)
        => new ComandaVentaArticleEditCmdResponse { ResultCode = 1, ResultMessage = message };

    /// <summary>
    /// A failure carries the stored DbIResult as its code, while a success always carries 1.
    /// </summary>
    public override ComandaVentaArticleEditCmdResponse CreateFailedResponse(string message)
        => new ComandaVentaArticleEditCmdResponse { ResultCode = DbIResult, ResultMessage = message };

    public override string GetTranslation(int dbResult) => _myTrad[DbResultsMap.GetDbMessageMap(dbResult)];

    public override void LogError(Exception ex, string message) => _logger.LogError(ex, message);
}
