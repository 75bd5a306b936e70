// Stand-in for the ERP framework's client queries (MyApp.Application.Features.ClientFeatures...): what a sales document
// takes from a client when it is chosen (its conditions, its default delivery address, its currency's decimals and
// exchange rate) and from one of its delivery addresses; MediatR queries with their handlers, read from the database.
using Dotnetsvcs.DbCtx.Abstractions;
using MediatR;
using Microsoft.EntityFrameworkCore;
using MyApp.Application.Features.ClientFeatures.Projections;
using MyApp.Application.Features.MonedaCanviFeatures.Services;
using MyApp.Application.Features.MonedaFeatures.Services;
using MyApp.Common.Enums;
using MyApp.Common.Wrapper;
using MyApp.Domain.Entities;

namespace MyApp.Application.Features.ClientFeatures.Projections
{
    public class ClientDocumentVentaDto
    {
        public int CodiClient { get; set; }
        public string? Frequencia { get; set; }
        public string CodiMoneda { get; set; } = string.Empty;
        public string? CodiFormaPago { get; set; }
        public PortsEnum Ports { get; set; }
        public int CodiModalitatIva { get; set; }
        public int CodiTarifa { get; set; }
        public int CodiRepresentant { get; set; }
        public int CodiCreditor { get; set; }
        public decimal CanviDivisa { get; set; }
        public int NumDecimalsImport { get; set; }
        public int CodiAdreca { get; set; }
        public string? NomEnvio { get; set; }
        public string? Nom2Envio { get; set; }
        public string? DirEnvio { get; set; }
        public string? Dir2Envio { get; set; }
        public string? CodiPostalEnvio { get; set; }
        public string? PoblacioEnvio { get; set; }
        public string? ProvinciaEnvio { get; set; }
        public string? PaisEnvio { get; set; }
    }

    public class ClientAdrecaDocumentVentaDto
    {
        public string? NomEnvio { get; set; }
        public string? Nom2Envio { get; set; }
        public string? DirEnvio { get; set; }
        public string? Dir2Envio { get; set; }
        public string? CodiPostalEnvio { get; set; }
        public string? PoblacioEnvio { get; set; }
        public string? ProvinciaEnvio { get; set; }
        public string? CodiPaisEnvio { get; set; }
        public int CodiTarifa { get; set; }
        public int CodiRepresentant { get; set; }
        public int CodiCreditor { get; set; }
    }
}

namespace MyApp.Application.Features.ClientFeatures.Queries.Clients
{
    public record GetClientForDocumentVentaQuery(int CodiEmpresa, int CodiClient) : IRequest<Result<ClientDocumentVentaDto>>;

    public class GetClientForDocumentVentaQueryHandler : IRequestHandler<GetClientForDocumentVentaQuery, Result<ClientDocumentVentaDto>>
    {
        private readonly IDbCtxWrapperFactory factory;
        private readonly IObtenirMonedesSvc monedesSvc;
        private readonly IObtenirMonedaCanvisSvc monedaCanvisSvc;

        public GetClientForDocumentVentaQueryHandler(IDbCtxWrapperFactory factory, IObtenirMonedesSvc monedesSvc, IObtenirMonedaCanvisSvc monedaCanvisSvc)
        {
            this.factory = factory;
            this.monedesSvc = monedesSvc;
            this.monedaCanvisSvc = monedaCanvisSvc;
        }

        public async Task<Result<ClientDocumentVentaDto>> Handle(GetClientForDocumentVentaQuery query, CancellationToken cancellationToken)
        {
            using var ctx = factory.CreateCtx();
            var client = await ctx.SetAsNoTracking<Client>()
                .FirstOrDefaultAsync(c => c.CodiEmpresa == query.CodiEmpresa && c.CodiClient == query.CodiClient, cancellationToken);
            if (client == null)
                return await Result<ClientDocumentVentaDto>.FailAsync(null!, "Client inexistent");

            // the default delivery address (a client may have none)
            var adreca = await ctx.SetAsNoTracking<ClientAdreca>()
                .FirstOrDefaultAsync(a => a.CodiEmpresa == client.CodiEmpresa && a.CodiClient == client.CodiClient
                                          && a.CodiAdreca == client.CodiAdreca, cancellationToken);
            var moneda = await monedesSvc.GetMonedaMinimalAsync(client.CodiMoneda);
            var monedaCanvi = await monedaCanvisSvc.GetMonedaCanviPerEmpresaAsync(query.CodiEmpresa, client.CodiMoneda);

            var dto = new ClientDocumentVentaDto
            {
                CodiClient = client.CodiClient,
                Frequencia = client.Frequencia,
                CodiMoneda = client.CodiMoneda,
                CodiFormaPago = client.CodiFormaPago,
                Ports = client.Ports,
                CodiModalitatIva = client.CodiModalitatIva,
                CodiTarifa = client.CodiTarifa,
                CodiRepresentant = client.CodiRepresentant,
                CodiCreditor = client.CodiCreditor,
                CanviDivisa = monedaCanvi!.Canvi,
                NumDecimalsImport = moneda!.DecimalImport,
                CodiAdreca = client.CodiAdreca,
                NomEnvio = adreca?.NomEnvio,
                Nom2Envio = adreca?.Nom2Envio,
                DirEnvio = adreca?.DirEnvio,
                Dir2Envio = adreca?.Dir2Envio,
                CodiPostalEnvio = adreca?.CodiPostalEnvio,
                PoblacioEnvio = adreca?.PoblacioEnvio,
                ProvinciaEnvio = adreca?.ProvinciaEnvio,
                PaisEnvio = adreca?.CodiPaisEnvio
            };
            return await Result<ClientDocumentVentaDto>.SuccessAsync(dto, string.Empty);
        }
    }
}

namespace MyApp.Application.Features.ClientFeatures.Queries.Adreces
{
    public record GetClientAdrecaForDocumentVentaQuery(int CodiEmpresa, int CodiClient, int NumAdreca) : IRequest<Result<ClientAdrecaDocumentVentaDto>>;

    public class GetClientAdrecaForDocumentVentaQueryHandler : IRequestHandler<GetClientAdrecaForDocumentVentaQuery, Result<ClientAdrecaDocumentVentaDto>>
    {
        private readonly IDbCtxWrapperFactory factory;

        public GetClientAdrecaForDocumentVentaQueryHandler(IDbCtxWrapperFactory factory) => this.factory = factory;

        public async Task<Result<ClientAdrecaDocumentVentaDto>> Handle(GetClientAdrecaForDocumentVentaQuery query, CancellationToken cancellationToken)
        {
            using var ctx = factory.CreateCtx();
            var dto = await ctx.SetAsNoTracking<ClientAdreca>()
                .Where(a => a.CodiEmpresa == query.CodiEmpresa && a.CodiClient == query.CodiClient && a.CodiAdreca == query.NumAdreca)
                .Select(a => new ClientAdrecaDocumentVentaDto
                {
                    NomEnvio = a.NomEnvio,
                    Nom2Envio = a.Nom2Envio,
                    DirEnvio = a.DirEnvio,
                    Dir2Envio = a.Dir2Envio,
                    CodiPostalEnvio = a.CodiPostalEnvio,
                    PoblacioEnvio = a.PoblacioEnvio,
                    ProvinciaEnvio = a.ProvinciaEnvio,
                    CodiPaisEnvio = a.CodiPaisEnvio,
                    CodiTarifa = a.CodiTarifa,
                    CodiRepresentant = a.CodiRepresentant,
                    CodiCreditor = a.CodiCreditor
                })
                .FirstOrDefaultAsync(cancellationToken);

            return dto == null
                ? await Result<ClientAdrecaDocumentVentaDto>.FailAsync(null!, "Adreça inexistent")
                : await Result<ClientAdrecaDocumentVentaDto>.SuccessAsync(dto, string.Empty);
        }
    }
}
