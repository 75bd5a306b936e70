/*
 * Runs a delete command inside a new database context and transaction. It returns a Result<int>
 * whose value is 1 on success or the failure code otherwise, together with a translated message.
 * There are no response builders and no separate domain-exception branch, so an
 * InvalidEntityOperationException reaches the general catch and is logged. DbIResult links the
 * database-exception code to both the log text and the returned failure.
 */
using System.Data;
using System.Text;
using Microsoft.EntityFrameworkCore;
using MyApp.Application.Infrastructure.Interfaces.Commands;
using MyApp.Common.Exceptions;
using MyApp.Common.Wrapper;
using MyApp.Domain.Contracts;
using MyApp.Domain.Exceptions;
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;

namespace MyApp.ComandesVentaFormStd.Plugin.Infrastructure;


public abstract class DeleteCmdHandlerBase<TEntity, TCommand>
    where TEntity : IDbEntity where TCommand : IFeatureReq
{
	protected IDbCtxWrapperFactory DbCtxWrapperFactory;
    
    public DeleteCmdHandlerBase(IDbCtxWrapperFactory dbCtxWrapperFactory)
    {
        DbCtxWrapperFactory = dbCtxWrapperFactory;
    }
    
    /// <summary>
    /// Generic CommandHandler New
    /// </summary>
    public Func<TCommand,IDbCtxWrapper,ITxWrapper,CancellationToken,Task<Result<int>>>? MainHandleDelegate;
    
    /// <summary>
    /// CommandHandler Concrete Seaments //
    /// </summary>
    public abstract  string GetTranslation(int dbResult);
    
    public abstract void LogError(Exception ex,string message);    
    
    /// <summary>
    /// Set only by DbUpdateExceptionAsync. It stays 0 until then and keeps its value for later
    /// calls on the same instance.
    /// </summary>
    protected int DbIResult = 0;
    
    public string MethodInvoker = string.Empty;

    /// <summary>
    /// The context and transaction are disposed on return. Nothing here commits, so committing is
    /// left to mainHandle.
    /// </summary>
    public virtual async Task<Result<int>> ExecuteHandlerAsync(
                                                     TCommand                                                    command, 
                                                     IsolationLevel                                              isolationLevel, 
                                                     Func<TCommand,IDbCtxWrapper,ITxWrapper,CancellationToken,Task<Result<int>>> mainHandle, 
                                                     CancellationToken                                           cancellationToken
                                                    )
    {
        //Create ctx 
        using var ctx = CreateCtx();
        
        //Create tx
        using var tx = await CreateTxAsync(ctx, isolationLevel);
        
        
        try
        {
            //Main Handle
            return await mainHandle(command, ctx, tx, cancellationToken);  
        }
        catch (DbUpdateException ex)
        {
           return await DbUpdateExceptionAsync(ex);
        }
        catch (Exception ex)
        {
            // Catches everything else, including domain exceptions, which are logged here rather
            // than turned into their own message.
            return await GeneralExceptionAsync(ex);
        }
        
    }    
    
    
    /// <summary>
    /// CtxWrapper
    /// </summary>
    public virtual IDbCtxWrapper CreateCtx() => DbCtxWrapperFactory.CreateCtx();
    
    /// <summary>
    /// TxWrapper
    /// </summary>
    public virtual async Task<ITxWrapper> CreateTxAsync(IDbCtxWrapper ctx,IsolationLevel isolationLevel = IsolationLevel.ReadCommitted)
    => await ctx.BeginTransaccioAsync(isolationLevel);
    
     /// <summary>
    /// Api transactional Response || Succeded
    /// </summary>
    public virtual async Task<Result<int>> SuccedResponseAsync()
    {
        var message = GetTranslation(1);
        // Both the value 1 and translation code 1 mark success, in line with IsDbSuccess.
        return await Result<int>.SuccessAsync(1, message);
    }
    
    /// <summary>
    /// Api transactional Response || Failed
    /// </summary>
    public virtual async Task<Result<int>> FailedResponseAsync(int dbResult)
    {
        var message = GetTranslation(dbResult);
        // The code itself becomes the result value, so callers can read the failure code directly.
        // A general exception on a fresh instance yields 0.
        return await Result<int>.FailAsync(dbResult, message);
    }
    
    public virtual async Task<Result<int>> DbUpdateExceptionAsync(DbUpdateException ex)
    {
        // Assigned before logging so that ComposeLogMessage translates this code rather than the
        // previous one.
        DbIResult = HandleDbExceptions.HandleDbUpdateException(ex); 
        LogDbUpdateException(ex);
        return await FailedResponseAsync(DbIResult);
    }
    
    public virtual async Task<Result<int>> GeneralExceptionAsync(Exception ex)
    {
        LogGeneralException(ex);
        return await FailedResponseAsync(DbIResult);
    }
    
    /// <summary>
    /// Codes below 1 fail: 0 and -1 give false, while 1 and 5 give true.
    /// </summary>
    public virtual bool IsDbSuccess(int dbResult) => (dbResult switch { < 1 => false,_=> true });
    
    public virtual void LogDbUpdateException(DbUpdateException ex)
    {
        LogError(ex, ComposeLogMessage());
    }
    
    public virtual void LogGeneralException(Exception ex)
    {
        LogError(ex, ComposeLogMessage());
    }
    
    /// <summary>
    /// Builds "MethodInvoker - Invalid Operation - translation of DbIResult". With an empty
    /// MethodInvoker the line starts with " - ".
    /// </summary>
    public virtual string ComposeLogMessage()
    {
        var sb = new StringBuilder();
        sb.Append(MethodInvoker);
        sb.Append(" - ");
        sb.Append("Invalid Operation");
        sb.Append(" - ");
        sb.Append(GetTranslation(DbIResult));
        return sb.ToString();
    }
}
