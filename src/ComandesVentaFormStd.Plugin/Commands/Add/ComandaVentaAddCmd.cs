/*
 * A request to create a sales order header, sent through MediatR and answered with a Result
 * wrapping ComandaVentaAddCmdResponse. It carries the order's header fields but no Id, KeyDoc,
 * CodiComanda or Estat, so the sender cannot supply those.
 */
using MediatR;
using MyApp.Application.Infrastructure.Interfaces.Commands;
using MyApp.Common.Enums;
using MyApp.Common.Wrapper;

namespace MyApp.ComandesVentaFormStd.Plugin.Commands.Add;

public record ComandaVentaAddCmd : IRequest<Result<ComandaVentaAddCmdResponse>>, IFeatureReq
{
    public int CodiEmpresa { get; init; }
    public int CodiCanal { get; init; }
    /// <summary>
    /// The null! initializers only silence nullability warnings: a string property the sender
    /// leaves out is null at run time.
    /// </summary>
    public string CodiSerie { get; init; } = null!;
    public int CodiExercici { get; init; }
    public TipusDocumentEnum TipusDoc { get; init; }
    public DateTime Data { get; init; }
    public DateTime DataEntrega { get; init; }
    public int CodiMagatzem { get; init; }
    public int CodiClient { get; init; }
    public int CodiCreditor { get; init; }
    public int CodiRepresentant { get; init; }
    public string CodiFormaPago { get; init; } = null!;
    public int CodiTarifa { get; init; }
    public PortsEnum Ports { get; init; }
    public string CodiMoneda { get; init; } = null!;
    /// <summary>
    /// CanviDivisa is supplied by the caller rather than looked up. The seeded EUR order uses 1,
    /// matching EUR's MonedaCanvi row.
    /// </summary>
    public decimal CanviDivisa { get; init; }
    public string Frequencia { get; init; } = null!;
    public string Referencia { get; init; } = null!;
    public int Bultos { get; init; }
    public string Notes { get; init; } = null!;
    public int CodiModalitatIva { get; init; }
    public int CodiAdreca { get; init; }
    public string NomEnvio { get; init; } = null!;
    public string Nom2Envio { get; init; } = null!;
    public string DirEnvio { get; init; } = null!;
    public string Dir2Envio { get; init; } = null!;
    public string CodiPostalEnvio { get; init; } = null!;
    public string PoblacioEnvio { get; init; } = null!;
    public string ProvinciaEnvio { get; init; } = null!;
    public string CodiPaisEnvio { get; init; } = null!;
    public decimal DescompteEspecial { get; init; }
    public decimal DescompteProntoPago { get; init; }
    public decimal ImportIrpf { get; init; }
    public decimal ImportPorts { get; init; }
}
