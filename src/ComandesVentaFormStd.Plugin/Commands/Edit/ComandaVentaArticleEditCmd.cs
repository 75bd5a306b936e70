/*
 * Defines an immutable request that MediatR sends to the handler registered for it, carrying one
 * line's field values and answered with a Result that wraps ComandaVentaArticleEditCmdResponse.
 */
using MediatR;
using MyApp.Application.Infrastructure.Interfaces.Commands;
using MyApp.Common.Enums;
using MyApp.Common.Wrapper;

namespace MyApp.ComandesVentaFormStd.Plugin.Commands.Edit;

public record ComandaVentaArticleEditCmd : IFeatureReq,
   IRequest<Result<ComandaVentaArticleEditCmdResponse>>
{
    /// <summary>
    /// Id stays Guid.Empty and the numeric fields stay zero when unset, so a handler cannot tell an
    /// omitted value from an explicit zero.
    /// </summary>
    public Guid Id { get; init; }
    public int KeyDoc { get; init; } 
    public int Linia { get; init; }
    /// <summary>
    /// The string properties have no initializer, so any the sender leaves unset arrive as null
    /// rather than empty.
    /// </summary>
    public string CodiArticle { get; init; }
    public string CodiFamilia { get; init; }
    public string TipusUnitat { get; init; }
    public string Descripcio { get; init; }
    public TipusSerialEnum TipusSerial { get; init; }
    public string NumSerieLot { get; init; }
    public decimal Quantitat1 { get; init; }
    public decimal Quantitat2 { get; init; }
    public decimal PreuDivisa { get; init; }
    public decimal DescompteUnitat { get; init; }
    public decimal PercentDescompte1 { get; init; }
    public decimal PercentDescompte2 { get; init; }
    public decimal PercentComissio { get; init; }
    public int CodiTipusIva { get; init; }
    public string Observacio { get; init; }
    public bool Servida { get; init; }
   
}
