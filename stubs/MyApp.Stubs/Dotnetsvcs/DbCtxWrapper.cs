// Stand-in for the ERP's data layer "Dotnetsvcs" (implementation): wraps an EF Core context on SQLite.
// Transactions are DEFERRED SQLite transactions, so a second context can write while a first one holds
// an unused transaction; a serializable one is IMMEDIATE: it holds the write lock from its start.
// "EXECUTE PROCEDURE NAME(...)" runs the context's C# stand-in method NAME.
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using Dotnetsvcs.DbCtx.Transactions;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage;

namespace Dotnetsvcs.DbCtx
{
    public class DbCtxWrapperFactory<TCtx> : IDbCtxWrapperFactory where TCtx : DbContext
    {
        private readonly DbContextOptions<TCtx> _options;

        public DbCtxWrapperFactory(DbContextOptions<TCtx> options) => _options = options;

        public IDbCtxWrapper CreateCtx() => new DbCtxWrapper((TCtx)Activator.CreateInstance(typeof(TCtx), _options)!);
    }

    public class DbCtxWrapper : IDbCtxWrapper
    {
        private static readonly Regex Procedure = new(@"^\s*EXECUTE\s+PROCEDURE\s+(\w+)", RegexOptions.IgnoreCase);
        private readonly DbContext _ctx;

        public DbCtxWrapper(DbContext ctx) => _ctx = ctx;

        public DbSet<T> Set<T>() where T : class => _ctx.Set<T>();

        public IQueryable<T> SetAsNoTracking<T>() where T : class => _ctx.Set<T>().AsNoTracking();

        public ValueTask<T?> FindAsync<T>(params object[] keys) where T : class => _ctx.FindAsync<T>(keys);

        public Task<int> SaveChangesAsync() => _ctx.SaveChangesAsync();

        public async Task<ITxWrapper> BeginTransaccioAsync(IsolationLevel isolationLevel)
        {
            await _ctx.Database.OpenConnectionAsync();
            var connection = (SqliteConnection)_ctx.Database.GetDbConnection();
            var tx = connection.BeginTransaction(isolationLevel, deferred: isolationLevel != IsolationLevel.Serializable);
            await _ctx.Database.UseTransactionAsync(tx);
            return new TxWrapper(tx, _ctx.Database);
        }

        public async Task<int> ExecuteSqlRawAsync(string sql, params object[] parameters)
        {
            var name = Procedure.Match(sql).Groups[1].Value;
            var procedure = _ctx.GetType().GetMethod(name)
                            ?? throw new InvalidOperationException($"Procedure {name} does not exist.");
            return await (Task<int>)procedure.Invoke(_ctx, [parameters.Cast<DbParameter>().ToList()])!;
        }

        public void Dispose() => _ctx.Dispose();
    }
}

namespace Dotnetsvcs.DbCtx.Transactions
{
    public class TxWrapper : ITxWrapper
    {
        private readonly DbTransaction _tx;
        private readonly DatabaseFacade _database;

        public TxWrapper(DbTransaction tx, DatabaseFacade database)
        {
            _tx = tx;
            _database = database;
        }

        public async Task CommitAsync()
        {
            await _tx.CommitAsync();
            await _database.UseTransactionAsync(null);
        }

        public async Task RollbackAsync()
        {
            await _tx.RollbackAsync();
            await _database.UseTransactionAsync(null);
        }

        // Like an EF transaction: once disposed the context no longer uses it (a query read later runs without it).
        public void Dispose()
        {
            if (_database.CurrentTransaction?.GetDbTransaction() == _tx) _database.UseTransaction(null);
            _tx.Dispose();
        }
    }
}
