// Stand-in for the ERP's article entities (MyApp.Domain.Entities): article and its serial/lot stock per warehouse.
using MyApp.Common.Enums;
using MyApp.Domain.Contracts;

namespace MyApp.Domain.Entities;

public class Article : IDbEntity
{
    public int CodiEmpresa { get; set; }
    public string CodiArticle { get; set; }
    public string NomArticle { get; set; }
    public string? CodiFamilia { get; set; }
    public string? CodiUnitatArticle { get; set; }
    public decimal PreuCostMig { get; set; }
    public int CodiTipusIva { get; set; }
    public TipusSerialEnum CodiTipusSerial { get; set; }
}

public class SerieLot : IDbEntity
{
    public int CodiEmpresa { get; set; }
    public string CodiArticle { get; set; }
    public int CodiMagatzem { get; set; }
    public string CodiSerieLot { get; set; }
    public decimal Existencies { get; set; }
}
