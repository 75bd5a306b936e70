// Stand-in for the ERP framework's MyApp.Application.Infrastructure.Commands.QueryCmdHandlerBase: the base of the
// query handlers that answer an IQueryable. Its context wrapper lives as long as the handler, because the caller
// enumerates the query after Handle has returned; the container disposes the handler (and the context) at the
// end of its scope.
using AutoMapper;
using Dotnetsvcs.DbCtx.Abstractions;
using MyApp.Application.Infrastructure.Interfaces.Traduccions;

namespace MyApp.Application.Infrastructure.Commands;

public abstract class QueryCmdHandlerBase : IDisposable
{
    protected IDbCtxWrapper DbCtxWrapper { get; }

    // The mapper and the localizer factory are part of the signature; the plug-in's queries use only the context.
    protected QueryCmdHandlerBase(IDbCtxWrapperFactory dbCtxWrapperFactory, IMapper mapper, IMyAppStringLocalizerFactory adsTradFactory)
    {
        DbCtxWrapper = dbCtxWrapperFactory.CreateCtx();
    }

    public void Dispose() => DbCtxWrapper.Dispose();
}
