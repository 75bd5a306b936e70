// Stand-in for the ERP's data layer "Dotnetsvcs" (abstractions): context wrapper and its factory,
// transaction wrapper, projections and their factory.
using System.Data;
using System.Linq.Expressions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using Microsoft.EntityFrameworkCore;

namespace Dotnetsvcs.DbCtx.Abstractions
{
    public interface IDbCtxWrapperFactory
    {
        IDbCtxWrapper CreateCtx();
    }

    public interface IDbCtxWrapper : IDisposable
    {
        DbSet<T> Set<T>() where T : class;
        IQueryable<T> SetAsNoTracking<T>() where T : class;
        ValueTask<T?> FindAsync<T>(params object[] keys) where T : class;
        Task<int> SaveChangesAsync();
        Task<ITxWrapper> BeginTransaccioAsync(IsolationLevel isolationLevel);
        Task<int> ExecuteSqlRawAsync(string sql, params object[] parameters);
    }
}

namespace Dotnetsvcs.DbCtx.Abstractions.Transactions
{
    public interface ITxWrapper : IDisposable
    {
        Task CommitAsync();
        Task RollbackAsync();
    }
}

namespace Dotnetsvcs.Svc.Abstractions
{
    using Dotnetsvcs.DbCtx.Abstractions;

    public interface IProjection<TEntity, TDto> : IDisposable
    {
        Task<Expression<Func<TEntity, TDto>>> GetToDtoDataAsync(IDbCtxWrapper ctx);
    }

    public interface IProjectionFactory<T>
    {
        T Create();
    }
}

// Imported by plug-in files that use nothing from them. A namespace only exists for another
// assembly when it holds a type, hence one internal marker in each.
namespace Dotnetsvcs.DbCtx.Abstractions.DbFuncs.ArtCatFlds
{
    internal static class NamespaceMarker
    {
    }
}

namespace Dotnetsvcs.DbCtx.UnitWorks.Interfaces
{
    internal static class NamespaceMarker
    {
    }
}
