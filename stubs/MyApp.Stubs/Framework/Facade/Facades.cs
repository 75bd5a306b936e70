// Stand-in for the ERP framework's facade layer (MyApp.Facade.UI...): the facade interfaces and GeneralFacade, the
// base of the plug-in's facades (session of the signed-in user, key names of an entity for the grids).
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using MyApp.Application.Features.SessioFeatures.Projections;
using MyApp.Application.Infrastructure.Auth;
using MyAppExt.Db.Contexts;

namespace MyApp.Facade.UI.Abstractions.Infrastructure
{
    public interface IFacade : IDisposable
    {
    }

    public interface IGridFacade<T> : IFacade
    {
        Task<IReadOnlyList<string>> GetPKeyFieldsAsync(string entityType);
    }
}

namespace MyApp.Facade.UI
{
    public abstract class GeneralFacade
    {
        private readonly IServiceProvider provider;

        protected SessioDto sessioDto;

        protected GeneralFacade(IServiceProvider provider, IHttpContextAccessor ctxAccessor, ISessioInfoService sessioInfoService)
        {
            this.provider = provider;
            sessioDto = sessioInfoService.GetSessio();
        }

        public virtual Task<SessioDto> GetSessioAsync() => Task.FromResult(sessioDto);

        // The primary key property names, in key order, of the entity type named entityType (e.g. "ComandaVentaArticle").
        protected Task<IReadOnlyList<string>> GetKeyFieldNameAsync(string entityType)
        {
            using var ctx = new ExtendedAppDbContext(provider.GetRequiredService<DbContextOptions<ExtendedAppDbContext>>());
            var entity = ctx.Model.GetEntityTypes().First(e => e.ClrType.Name == entityType);
            IReadOnlyList<string> keyNames = entity.FindPrimaryKey()!.Properties.Select(p => p.Name).ToList();
            return Task.FromResult(keyNames);
        }
    }
}
