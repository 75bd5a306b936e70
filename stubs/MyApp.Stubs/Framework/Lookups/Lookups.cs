// Stand-in for the ERP framework's lookup services (MyApp.Application.Features.<X>Features.Services): warehouses of a
// company, a currency, and a currency's exchange rate for a company, read from the database.
using Dotnetsvcs.DbCtx.Abstractions;
using Microsoft.EntityFrameworkCore;
using MyApp.Application.Features.MagatzemFeatures.Projections;
using MyApp.Application.Features.MonedaCanviFeatures.Projections;
using MyApp.Application.Features.MonedaFeatures.Projections;
using MyApp.Domain.Entities;

namespace MyApp.Application.Features.MagatzemFeatures.Services
{
    public interface IObtenirMagatzemsSvc
    {
        Task<List<MagatzemMinimalRes>> GetMagatzemsPerEmpresaAsync(int codiEmpresa);
    }

    public class ObtenirMagatzemsSvc : IObtenirMagatzemsSvc
    {
        private readonly IDbCtxWrapperFactory factory;

        public ObtenirMagatzemsSvc(IDbCtxWrapperFactory factory) => this.factory = factory;

        public async Task<List<MagatzemMinimalRes>> GetMagatzemsPerEmpresaAsync(int codiEmpresa)
        {
            using var ctx = factory.CreateCtx();
            return await ctx.SetAsNoTracking<Magatzem>()
                .Where(m => m.CodiEmpresa == codiEmpresa)
                .OrderBy(m => m.CodiMagatzem)
                .Select(m => new MagatzemMinimalRes { CodiMagatzem = m.CodiMagatzem, NomMagatzem = m.NomMagatzem })
                .ToListAsync();
        }
    }
}

namespace MyApp.Application.Features.MonedaFeatures.Services
{
    public interface IObtenirMonedesSvc
    {
        Task<MonedaMinimalRes?> GetMonedaMinimalAsync(string codiMoneda);
    }

    public class ObtenirMonedesSvc : IObtenirMonedesSvc
    {
        private readonly IDbCtxWrapperFactory factory;

        public ObtenirMonedesSvc(IDbCtxWrapperFactory factory) => this.factory = factory;

        // null when the currency does not exist.
        public async Task<MonedaMinimalRes?> GetMonedaMinimalAsync(string codiMoneda)
        {
            using var ctx = factory.CreateCtx();
            return await ctx.SetAsNoTracking<Moneda>()
                .Where(m => m.CodiMoneda == codiMoneda)
                .Select(m => new MonedaMinimalRes
                {
                    CodiMoneda = m.CodiMoneda,
                    NomMoneda = m.NomMoneda,
                    DecimalPreu = m.DecimalPreu,
                    DecimalImport = m.DecimalImport
                })
                .FirstOrDefaultAsync();
        }
    }
}

namespace MyApp.Application.Features.MonedaCanviFeatures.Services
{
    public interface IObtenirMonedaCanvisSvc
    {
        Task<MonedaCanviMinimalRes?> GetMonedaCanviPerEmpresaAsync(int codiEmpresa, string codiMoneda);
    }

    public class ObtenirMonedaCanvisSvc : IObtenirMonedaCanvisSvc
    {
        private readonly IDbCtxWrapperFactory factory;

        public ObtenirMonedaCanvisSvc(IDbCtxWrapperFactory factory) => this.factory = factory;

        // The company's own currency changes at 1; another currency at the company's MonedaCanvi (null when it has none).
        public async Task<MonedaCanviMinimalRes?> GetMonedaCanviPerEmpresaAsync(int codiEmpresa, string codiMoneda)
        {
            using var ctx = factory.CreateCtx();
            bool monedaEmpresa = await ctx.SetAsNoTracking<Empresa>()
                .AnyAsync(e => e.CodiEmpresa == codiEmpresa && e.CodiMoneda == codiMoneda);
            if (monedaEmpresa)
                return new MonedaCanviMinimalRes { Canvi = 1 };

            return await ctx.SetAsNoTracking<MonedaCanvi>()
                .Where(c => c.CodiEmpresa == codiEmpresa && c.CodiMoneda == codiMoneda)
                .Select(c => new MonedaCanviMinimalRes { Canvi = c.Canvi })
                .FirstOrDefaultAsync();
        }
    }
}
