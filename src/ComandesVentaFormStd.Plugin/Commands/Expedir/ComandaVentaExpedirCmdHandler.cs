/*
 * Handles ComandaVentaExpedirCmd by passing its document key and item lines, with the session's
 * user code and working date, to IGenerarAlbaraSegonsComandaVentaSvc. Handle runs MainHandleAsync
 * through the base ExecuteHandlerAsync at read-committed isolation. The service's integer result
 * is kept in DbIResult, and IsDbSuccess then chooses between the success and failure responses.
 * The overrides build the response object, turn a result code into a localized message and log
 * errors.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using MyApp.Application.App.Translations;
using MyApp.Application.Infrastructure.Auth;
using MyApp.ComandesVentaFormStd.Plugin.Services;
using MyApp.ComandesVentaFormStd.Plugin.Infrastructure;
using MyApp.Domain.Entities;
using System;
using System.Threading;
using System.Threading.Tasks;
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using MyApp.Common.Wrapper;
using MyApp.Application.Infrastructure.DbMessages;
using MyApp.Application.Features.SessioFeatures.Projections;
using MyApp.ComandesVentaFormStd.Plugin.Projections;

namespace MyApp.ComandesVentaFormStd.Plugin.Commands.Expedir;

internal class ComandaVentaExpedirCmdHandler : AddCmdHandlerBase<ComandaVentaArticle, ComandaVentaExpedirCmd, ComandaVentaExpedirCmdResponse>,  IRequestHandler<ComandaVentaExpedirCmd, Result<ComandaVentaExpedirCmdResponse>>
{
    ILogger<ComandaVentaExpedirCmdHandler> _logger;
    IStringLocalizer<AppTranslation> _myTrad;

    /// <summary>
    /// Does the actual work for this handler; its integer result becomes DbIResult.
    /// </summary>
    IGenerarAlbaraSegonsComandaVentaSvc _generarAlbaraSegonsComandaVentaSvc;

    /// <summary>
    /// Read once in the constructor, so every request handled by this instance uses the user code
    /// and working date that were current at construction.
    /// </summary>
    SessioDto sessioDto;

    #region Initialization functions
    /// <summary>
    /// Class initialization
    /// </summary>
    /// <param name="trad">To get error messages also</param>
    public ComandaVentaExpedirCmdHandler(IDbCtxWrapperFactory dbCtxWrapperFactory, 
                                    IStringLocalizer<AppTranslation> trad, 
                                    ISessioInfoService sessioInfoService, 
                                    ILogger<ComandaVentaExpedirCmdHandler> logger, IGenerarAlbaraSegonsComandaVentaSvc generarAlbaraSegonsComandaVentaSvc)
        : base(dbCtxWrapperFactory)
    {
        _logger = logger;
        _myTrad = trad;
        _generarAlbaraSegonsComandaVentaSvc = generarAlbaraSegonsComandaVentaSvc;

        // Handle passes this delegate on, so it must point at MainHandleAsync before any request
        // arrives.
        MainHandleDelegate = MainHandleAsync;

        sessioDto = sessioInfoService.GetSessio();
        MethodInvoker = nameof(ComandaVentaExpedirCmdHandler);
    }

    #endregion

    #region Public functions => IRequestHandler functions

    /// <summary>
    /// Handler of ComandaVentaExpedirCmd
    /// </summary>
    public async Task<Result<ComandaVentaExpedirCmdResponse>> Handle(ComandaVentaExpedirCmd command, CancellationToken cancellationToken)
    {
        // The isolation level and delegate are fixed here, so every request takes the same
        // read-committed path into MainHandleAsync.
        return await ExecuteHandlerAsync(command, System.Data.IsolationLevel.ReadCommitted, MainHandleDelegate, cancellationToken);
    }

    /// <summary>
    /// Handle request with a transaction
    /// </summary>
    public async Task<Result<ComandaVentaExpedirCmdResponse>> MainHandleAsync(ComandaVentaExpedirCmd command, IDbCtxWrapper ctx, ITxWrapper tx, CancellationToken cancellationToken)
    {
        // DbIResult must be assigned before either response is built, since CreateFailedResponse
        // copies it into ResultCode.
        DbIResult = await _generarAlbaraSegonsComandaVentaSvc.DoAsync(command.KeyDoc, command.ArticlesAExpedir, sessioDto.CodiUsuari, sessioDto.DataTreball, cancellationToken);

        // IsDbSuccess decides which codes count as success, not this method.
        if (IsDbSuccess(DbIResult))
        {
            return await SuccedResponseAsync();
        }
        // Passes the service's result code on to build the failure response.
        return await FailedResponseAsync(DbIResult);
    }

    #endregion

    #region Base handler overrides

    /// <summary>
    /// Create a general response (use when exists a success in repository process)
    /// </summary>
    /// <param name="message">Result messsage</param>
    public override ComandaVentaExpedirCmdResponse CreateSuccedResponse(string message)
    {
        // Success always reports ResultCode 1, whatever code the service returned, with the
        // supplied message.
        return new ComandaVentaExpedirCmdResponse() { ResultCode = 1, ResultMessage = message };
    }

    /// <summary>
    /// Create a general response (use when exists a error)
    /// </summary>
    /// <param name="message">Result messsage</param>
    public override ComandaVentaExpedirCmdResponse CreateFailedResponse(string message)
    {
        // Unlike the success case, the failure code is the service's own result: a returned 5
        // gives ResultCode 5.
        return new ComandaVentaExpedirCmdResponse() { ResultCode = DbIResult, ResultMessage = message };
    }

    /// <summary>
    /// Get the translation of a db result
    /// </summary>
    public override string GetTranslation(int dbResult)
    {
        // Maps the code to a translation key through DbResultsMap, then looks that key up in the
        // AppTranslation resources.
        return _myTrad[DbResultsMap.GetDbMessageMap(dbResult)];
    }

    /// <summary>
    /// Log the error
    /// </summary>
    /// <param name="ex">the exception with the error</param>
    /// <param name="message">Message of the error</param>
    public override void LogError(Exception ex, string message)
    {
        // Forwards the exception and message unchanged to the injected logger at error level.
        _logger.LogError(ex, message);
    }

    #endregion
}
