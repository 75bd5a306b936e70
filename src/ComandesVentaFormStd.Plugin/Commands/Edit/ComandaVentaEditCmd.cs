/*
 * A request to change a sales order header, addressed by KeyDoc. Compared with ComandaVentaAddCmd,
 * it has no company, channel, series, exercise, document type, the two header discounts, or IRPF,
 * so it carries no values for those. Its string properties use null! and are null when the sender
 * omits them.
 */
using MediatR;
using MyApp.Application.Infrastructure.Interfaces.Commands;
using MyApp.Common.Enums;
using MyApp.Common.Wrapper;

namespace MyApp.ComandesVentaFormStd.Plugin.Commands.Edit;

public record ComandaVentaEditCmd : IRequest<Result<ComandaVentaEditCmdResponse>>, IFeatureReq
{
    /// <summary>
    /// The same key that the line-edit handler passes to FindAsync for ComandaVenta.
    /// </summary>
    public int KeyDoc { get; init; }
    public int CodiClient { get; init; }
    public string Referencia { get; init; } = null!;
    public DateTime Data { get; init; }
    public DateTime DataEntrega { get; init; }
    public string CodiFormaPago { get; init; } = null!;
    public string Frequencia { get; init; } = null!;
    public int Bultos { get; init; }
    public int CodiMagatzem { get; init; }
    public int CodiRepresentant { get; init; }
    public int CodiCreditor { get; init; }
    public int CodiTarifa { get; init; }
    public string CodiMoneda { get; init; } = null!;
    public decimal CanviDivisa { get; init; }
    public PortsEnum Ports { get; init; }
    public decimal ImportPorts { get; init; }
    public int CodiAdreca { get; init; }
    public string NomEnvio { get; init; } = null!;
    public string Nom2Envio { get; init; } = null!;
    public string DirEnvio { get; init; } = null!;
    public string Dir2Envio { get; init; } = null!;
    public string CodiPaisEnvio { get; init; } = null!;
    public string CodiPostalEnvio { get; init; } = null!;
    public string PoblacioEnvio { get; init; } = null!;
    public string ProvinciaEnvio { get; init; } = null!;
    public int CodiModalitatIva { get; init; }
    public string Notes { get; init; } = null!;
}
