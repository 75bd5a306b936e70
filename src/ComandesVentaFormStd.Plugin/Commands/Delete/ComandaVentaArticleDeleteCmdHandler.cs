/*
 * Deletes one line from a sales order (ComandaVenta) through a MediatR request. The constructor
 * points the base class's MainHandleDelegate at MainHandleAsync, and Handle passes that delegate
 * to the base ExecuteHandlerAsync under ReadCommitted isolation. MainHandleAsync loads the order
 * by KeyDoc, removes the line in memory and saves. It then commits or rolls back depending on
 * IsDbSuccess. Database result codes become localized messages through GetTranslation.
 */
using Dotnetsvcs.DbCtx.Abstractions;
using MyApp.Application.App.Translations;
using MyApp.Application.Contracts;
using MyApp.Application.Infrastructure.DbMessages;
using MyApp.ComandesVentaFormStd.Plugin.Infrastructure;
using MyApp.Common.Wrapper;
using MyApp.Domain.Entities;
using MediatR;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;
using System.Data;

namespace MyApp.ComandesVentaFormStd.Plugin.Commands.Delete;

internal class ComandaVentaArticleDeleteCmdHandler : DeleteCmdHandlerBase<ComandaVentaArticle, ComandaVentaArticleDeleteCmd>, 
                                                     IRequestHandler<ComandaVentaArticleDeleteCmd, Result<int>>, IDisposable
{
    private ILogger<ComandaVentaArticleDeleteCmdHandler> _logger;
    private IStringLocalizer<AppTranslation> _myTrad;

    public ComandaVentaArticleDeleteCmdHandler(IDbCtxWrapperFactory dbCtxWrapperFactory, ILogger<ComandaVentaArticleDeleteCmdHandler> logger, IStringLocalizer<AppTranslation> trad) : base(dbCtxWrapperFactory)
    {
        _logger = logger;
        _myTrad = trad;
        // Handle passes this delegate on, so it must be assigned before any request is handled.
        MainHandleDelegate = MainHandleAsync;
    }

    public async Task<Result<int>> Handle(ComandaVentaArticleDeleteCmd command, CancellationToken cancellationToken)
    {
        return await ExecuteHandlerAsync(command, IsolationLevel.ReadCommitted, MainHandleDelegate, cancellationToken);
    }

    public async Task<Result<int>> MainHandleAsync(ComandaVentaArticleDeleteCmd command, IDbCtxWrapper ctx, Dotnetsvcs.DbCtx.Abstractions.Transactions.ITxWrapper tx, CancellationToken cancellationToken)
    {
        // Obtenemos la entiad en memoria
        ComandaVenta? comandaVenta = await ctx.FindAsync<ComandaVenta>(command.KeyDoc);
        // A missing order ends the call with a failed result before any change or save.
        if(comandaVenta is null) return await FailedResponseAsync(DbIResult);

        // Modificamos la entidad en memoria
        comandaVenta.EliminaArticle(command.KeyDoc, command.Linia);

        //Guardamos las modificaciones de la entidad en la base de datos
        DbIResult =  await ctx.SaveChangesAsync();

        // The commit happens only after the save result is checked, so a failed save is rolled
        // back rather than committed.
        if(IsDbSuccess(DbIResult)) 
        {
            await tx.CommitAsync();
            return await SuccedResponseAsync();
        }
        else
        {
            // se cancela la transaccion  - aunque no esta dentro del SaveChange
            await tx.RollbackAsync();
            return await FailedResponseAsync(DbIResult);
        }
    }

    /// <summary>
    /// The numeric database result is mapped to a message key through DbResultsMap, and that key is
    /// looked up in the translation resources.
    /// </summary>
    public override string GetTranslation(int dbResult) => _myTrad[DbResultsMap.GetDbMessageMap(dbResult)];


    public override void LogError(Exception ex, string message) => _logger.LogError(ex, message);
    #region IDisposable implementation    

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The handler holds no disposable resources of its own, so the disposing branch is empty.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
        }
    }
    #endregion IDisposable implementation    
}
