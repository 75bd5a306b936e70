/*
 * Wraps query handlers whose result is an IQueryable. ExecuteHandlerAsync creates a db context,
 * begins a transaction on it, runs mainHandle, and turns a DbUpdateException or any other
 * exception into a failed Result with a translated message. Unlike the edit base, it has no
 * InvalidEntityOperationException branch, and its failed Results carry null data with only the
 * message filled in. Subclasses provide GetTranslation and LogError, and DbIResult carries the
 * last mapped db code between calls on the same instance.
 */
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using Microsoft.EntityFrameworkCore;
using MyApp.Common.Exceptions;
using MyApp.Common.Wrapper;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace MyApp.ComandesVentaFormStd.Plugin.Infrastructure
{

    public abstract class QueryableRequestHandlerBase<TQuery, TQueryResponse>
    where TQuery : class
    where TQueryResponse : class
    {
        protected IDbCtxWrapperFactory DbCtxWrapperFactory;

        public Func<TQuery, IDbCtxWrapper, ITxWrapper, CancellationToken, Task<Result<IQueryable<TQueryResponse>>>>? MainHandleDelegate;

        public QueryableRequestHandlerBase(IDbCtxWrapperFactory dbCtxWrapperFactory)
        {
            DbCtxWrapperFactory = dbCtxWrapperFactory;
        }

        /// <summary>
        /// The context and transaction are created before try, so a failure in CreateCtx or
        /// CreateTxAsync reaches the caller as an exception rather than a failed Result. Once the
        /// transaction exists, finally disposes it on every exit path.
        /// </summary>
        virtual public async Task<Result<IQueryable<TQueryResponse>>> ExecuteHandlerAsync(TQuery command, IsolationLevel isolationLevel, Func<TQuery, IDbCtxWrapper, ITxWrapper, CancellationToken, Task<Result<IQueryable<TQueryResponse>>>> mainHandle, CancellationToken cancellationToken)
        {
            var ctx = CreateCtx();
            var tx = await CreateTxAsync(ctx, isolationLevel);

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
            finally
            {
                tx?.Dispose();
            }
        }

        virtual public IDbCtxWrapper CreateCtx() => DbCtxWrapperFactory.CreateCtx();

        virtual public async Task<ITxWrapper> CreateTxAsync(IDbCtxWrapper ctx, IsolationLevel isolationLevel = IsolationLevel.ReadCommitted) => await ctx.BeginTransaccioAsync(isolationLevel);



        #region Common Success & Error Responses

        virtual public async Task<Result<IQueryable<TQueryResponse>>> SuccedResponseAsync(IQueryable<TQueryResponse> queryData) {
            // The queryable is passed through untouched with an empty message; no translation is
            // looked up on success.
            return await Result<IQueryable<TQueryResponse>>.SuccessAsync(queryData, "");
        }
        virtual public async Task<Result<IQueryable<TQueryResponse>>> FailedResponseAsync(int dbResult) {
            var message = GetTranslation(dbResult);
            // Data is null on failure, so callers must check the flag or message before using it.
            return await Result<IQueryable<TQueryResponse>>.FailAsync(null, message);
        }

        #endregion

        #region Hanldle Errors
        virtual public async Task<Result<IQueryable<TQueryResponse>>> DbUpdateExceptionAsync(DbUpdateException ex)
        {

            // DbIResult is set before logging because ComposeLogMessage translates it into the log
            // text.
            DbIResult = HandleDbExceptions.HandleDbUpdateException(ex);
            LogDbUpdateException(ex);

            return await FailedResponseAsync(DbIResult);
        }

        virtual public async Task<Result<IQueryable<TQueryResponse>>> GeneralExceptionAsync(Exception ex)
        {
            LogGeneralException(ex);
            // Uses whatever DbIResult holds: 0 on a new instance, or the code left by an earlier
            // DbUpdateException.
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
            // Produces "MethodInvoker - Invalid Operation - translation", with an empty leading
            // part when MethodInvoker is unset.
            bld.Append(MethodInvoker);
            bld.Append(" - ");
            bld.Append("Invalid Operation");
            bld.Append(" - ");
            bld.Append(GetTranslation(DbIResult));
            
            return bld.ToString();
        }

        /// <summary>
        /// Starts at 0 and is overwritten only in DbUpdateExceptionAsync.
        /// </summary>
        protected int DbIResult = 0;
        public string MethodInvoker = string.Empty;

        /// <summary>
        /// Maps a db code to text for failure Results and log lines; success never calls it here.
        /// </summary>
        public abstract string GetTranslation(int dbResult);
        public abstract void LogError(Exception ex, string message);
        #endregion

    }
}
