/*
 * Gives edit-command handlers one execution shape. ExecuteHandlerAsync opens a db context and a
 * transaction, runs the supplied mainHandle inside them, and converts thrown exceptions into a
 * failed Result instead of letting them escape. Subclasses supply the response objects, the text
 * for a numeric db code and the logging sink, and the base combines these into success, failure
 * and log messages. DbIResult and MethodInvoker are instance fields read by the error path, so a
 * handler instance carries its last db code from one call to the next.
 */
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using Microsoft.EntityFrameworkCore;
using MyApp.Application.Infrastructure.Interfaces.Commands;
using MyApp.Common.Exceptions;
using MyApp.Common.Wrapper;
using MyApp.Domain.Contracts;
using MyApp.Domain.Exceptions;
using System;
using System.Data;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace MyApp.ComandesVentaFormStd.Plugin.Infrastructure
{
    public abstract class EditCmdHandlerBase<TEntity, TCommand, TCmdResponse>
    where TEntity : IDbEntity
    where TCommand : IFeatureReq
    where TCmdResponse : class
    {
        protected IDbCtxWrapperFactory DbCtxWrapperFactory;

        public Func<TCommand, IDbCtxWrapper, ITxWrapper, CancellationToken, Task<Result<TCmdResponse>>>? MainHandleDelegate;

        public EditCmdHandlerBase(IDbCtxWrapperFactory dbCtxWrapperFactory)
        {
            DbCtxWrapperFactory = dbCtxWrapperFactory;
        }

        /// <summary>
        /// The context is created first because the transaction is begun on it. Both using blocks
        /// dispose them when mainHandle returns or throws, transaction first, then context. Both
        /// are created outside try, so a failure there propagates to the caller. The catches run
        /// from specific to general: InvalidEntityOperationException returns its own message
        /// without logging, DbUpdateException is mapped to a db code and logged, and anything else
        /// is logged and reported with the current DbIResult.
        /// </summary>
        virtual public async Task<Result<TCmdResponse>> ExecuteHandlerAsync(TCommand command, IsolationLevel isolationLevel, Func<TCommand, IDbCtxWrapper, ITxWrapper, CancellationToken, Task<Result<TCmdResponse>>> mainHandle, CancellationToken cancellationToken)
        {
            using (var ctx = CreateCtx())
            using (var tx = await CreateTxAsync(ctx, isolationLevel))
            {
                try
                {
                    return await mainHandle(command, ctx, tx, cancellationToken);
                }
                catch (InvalidEntityOperationException ex)
                {
                    return await InvalidEntityOperationAsync(ex);
                }
                catch (DbUpdateException ex)
                {
                    return await DbUpdateExceptionAsync(ex);
                }
                catch (Exception ex)
                {
                    return await GeneralExceptionAsync(ex);

                }
            }
        }

        virtual public IDbCtxWrapper CreateCtx() => DbCtxWrapperFactory.CreateCtx();

        virtual public async Task<ITxWrapper> CreateTxAsync(IDbCtxWrapper ctx, IsolationLevel isolationLevel = IsolationLevel.ReadCommitted) => await ctx.BeginTransaccioAsync(isolationLevel);



        #region Common Success & Error Responses

        /// <summary>
        /// Success always uses the translation of code 1, and that same text becomes both the
        /// response object's message and the Result's message.
        /// </summary>
        virtual public async Task<Result<TCmdResponse>> SuccedResponseAsync() {
            var message = GetTranslation(1);
            return await Result<TCmdResponse>.SuccessAsync(CreateSuccedResponse(message), message);
        }
        virtual public async Task<Result<TCmdResponse>> FailedResponseAsync(int dbResult) {
            var message = GetTranslation(dbResult);
            return await Result<TCmdResponse>.FailAsync(CreateFailedResponse(message), message);
        }

        #endregion

        #region Hanldle Errors

        /// <summary>
        /// The exception message is shown unchanged; nothing is logged and DbIResult is left as it
        /// was.
        /// </summary>
        virtual public async Task<Result<TCmdResponse>> InvalidEntityOperationAsync(InvalidEntityOperationException ex)
        {
            var message = ex.Message;

            return await Result<TCmdResponse>.FailAsync(CreateFailedResponse(message), message);
        }

        virtual public async Task<Result<TCmdResponse>> DbUpdateExceptionAsync(DbUpdateException ex)
        {

            // The code is stored before logging because ComposeLogMessage reads DbIResult to build
            // the log text.
            DbIResult = HandleDbExceptions.HandleDbUpdateException(ex);
            LogDbUpdateException(ex);

            return await FailedResponseAsync(DbIResult);
        }

        virtual public async Task<Result<TCmdResponse>> GeneralExceptionAsync(Exception ex)
        {
            LogGeneralException(ex);
            // DbIResult is not reset here. It holds 0 on a fresh instance, or the code from the
            // last DbUpdateException this instance handled.
            return await FailedResponseAsync(DbIResult);
        }

        #endregion

        #region Proc Response
        /// <summary>
        /// Only positive codes count as success: 1 or 25 gives true, and 0 or -1 gives false.
        /// </summary>
        virtual public bool IsDbSuccess(int dbResult) => dbResult switch { > 0 => true, _ => false };
        #endregion

        #region Logs

        virtual public void LogDbUpdateException(DbUpdateException ex) {
            LogError(ex, ComposeLogMessage());
        }

        virtual public void LogGeneralException(Exception ex) {
            LogError(ex, ComposeLogMessage());
        }

        virtual public string ComposeLogMessage()
        {

            StringBuilder bld = new StringBuilder();
            // Yields "MethodInvoker - Invalid Operation - translation". If MethodInvoker is left
            // empty, the text starts with " - ".
            bld.Append(MethodInvoker);
            bld.Append(" - ");
            bld.Append("Invalid Operation");
            bld.Append(" - ");
            bld.Append(GetTranslation(DbIResult));
            
            return bld.ToString();
        }

        /// <summary>
        /// Holds the last code from HandleDbUpdateException and starts at 0; it feeds both the
        /// failure message and the log text.
        /// </summary>
        protected int DbIResult = 0;
        /// <summary>
        /// Public and empty by default; whatever it holds leads each log message.
        /// </summary>
        public string MethodInvoker = string.Empty;

        public abstract TCmdResponse CreateSuccedResponse(string message);
        public abstract TCmdResponse CreateFailedResponse(string message);
        /// <summary>
        /// Turns a db result code into display text used for success, failure and log messages
        /// alike.
        /// </summary>
        public abstract string GetTranslation(int dbResult);
        public abstract void LogError(Exception ex, string message);
        #endregion

    }
}
