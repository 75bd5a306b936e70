/*
 * Holds the fields of one sales-document article row as settable properties with no behaviour of
 * its own, exposed through the IDtoData interface.
 */
using MyApp.Application.Abstractions.Dtos;
using MyApp.Common.Enums;

namespace MyApp.ComandesVentaFormStd.Plugin.Projections;
public class ArticleDocumentVentaDto:IDtoData
{
    public int CodiEmpresa { get; set; }
    public string? CodiArticle { get; set; }
    /// <summary>
    /// Data is a non-nullable DateTime, so an instance whose date was never set carries
    /// DateTime.MinValue rather than null.
    /// </summary>
    public DateTime Data { get; set; }
    public int CodiMagatzem { get; set; }
    public string? CodiFamilia { get; set; }
    public string? TipusUnitat { get; set; }
    public string? Descripcio { get; set; }
    /// <summary>
    /// The decimal amounts all default to zero, so an unassigned price or percentage cannot be told
    /// apart from a real zero.
    /// </summary>
    public decimal PreuDivisa { get; set; }
    public decimal DescompteUnitat { get; set; }
    public decimal PercentDescompte1 { get; set; }
    public decimal PercentDescompte2 { get; set; }
    public decimal PercentComissio { get; set; }
    public decimal PreuCostMig { get; set; }
    public decimal DescompteEspecial { get; set; }
    public decimal DescompteProntoPago { get; set; }
    public int CodiTipusIva { get; set; }
    public TipusSerialEnum TipusSerial { get; set; }
}
