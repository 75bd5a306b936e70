/*
 * Wraps handlers that return one model object. ExecuteHandlerAsync opens a db context and a
 * transaction at the requested isolation level inside using blocks, runs mainHandle with them and
 * the cancellation token, and returns its Result. A DbUpdateException is mapped to a numeric code,
 * stored in DbIResult, logged and turned into a failed Result. Any other exception is logged and
 * translated with whatever DbIResult holds. TModelResponse may be a nullable reference type, which
 * matches the null data returned on failure.
 */
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using Microsoft.EntityFrameworkCore;
using MyApp.Common.Exceptions;
using MyApp.Common.Wrapper;
using System;
using System.Data;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace MyApp.ComandesVentaFormStd.Plugin.Infrastructure
{

    public abstract class SingleRequestHandlerBase<TQuery, TModelResponse>
    where TQuery : class
    where TModelResponse : class?
    {
        protected IDbCtxWrapperFactory DbCtxWrapperFactory;

        public Func<TQuery, IDbCtxWrapper, ITxWrapper, CancellationToken, Task<Result<TModelResponse>>>? MainHandleDelegate;

        public SingleRequestHandlerBase(IDbCtxWrapperFactory dbCtxWrapperFactory)
        {
            DbCtxWrapperFactory = dbCtxWrapperFactory;
        }

        /// <summary>
        /// Creation runs outside try, so errors while opening the context or transaction propagate
        /// as exceptions. After mainHandle returns or throws, the using blocks dispose the
        /// transaction and then the context.
        /// </summary>
        virtual public async Task<Result<TModelResponse>> ExecuteHandlerAsync(TQuery command, IsolationLevel isolationLevel, Func<TQuery, IDbCtxWrapper, ITxWrapper, CancellationToken, Task<Result<TModelResponse>>> mainHandle, CancellationToken cancellationToken)
        {

            using (var ctx = CreateCtx())
            using (var tx = await CreateTxAsync(ctx, isolationLevel))
            {
                try
                {
                    return await mainHandle(command, ctx, tx, cancellationToken);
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

        virtual public async Task<Result<TModelResponse>> SuccedResponseAsync(TModelResponse queryData) {
            // The model goes back as is with an empty message, even when the model itself is null.
            return await Result<TModelResponse>.SuccessAsync(queryData, "");
        }
        virtual public async Task<Result<TModelResponse>> FailedResponseAsync(int dbResult) {
            var message = GetTranslation(dbResult);
            // A failed Result has null data, and only the translated message describes the error.
            return await Result<TModelResponse>.FailAsync(null, message);
        }

        #endregion

        #region Hanldle Errors

        virtual public async Task<Result<TModelResponse>> DbUpdateExceptionAsync(DbUpdateException ex)
        {

            // The mapped code must be stored first, since the log message is built from DbIResult.
            DbIResult = HandleDbExceptions.HandleDbUpdateException(ex);
            LogDbUpdateException(ex);

            return await FailedResponseAsync(DbIResult);
        }

        virtual public async Task<Result<TModelResponse>> GeneralExceptionAsync(Exception ex)
        {
            LogGeneralException(ex);
            // No new code is computed here, so the message comes from 0 or from the last
            // DbUpdateException this instance handled.
            return await FailedResponseAsync(DbIResult);
        }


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
            // Output looks like "MethodInvoker - Invalid Operation - translation".
            bld.Append(MethodInvoker);
            bld.Append(" - ");
            bld.Append("Invalid Operation");
            bld.Append(" - ");
            bld.Append(GetTranslation(DbIResult));
            
            return bld.ToString();
        }

        /// <summary>
        /// Shared by the failure response and the log text; it starts at 0.
        /// </summary>
        protected int DbIResult = 0;
        public string MethodInvoker = string.Empty;

        /// <summary>
        /// Subclasses decide the text for each db code, including 0.
        /// </summary>
        public abstract string GetTranslation(int dbResult);
        public abstract void LogError(Exception ex, string message);
        #endregion

    }
}
