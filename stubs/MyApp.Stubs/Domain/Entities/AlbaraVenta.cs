// Stand-in for the ERP's sales delivery-note entities (albarà de venda), written by the procedure
// TRS_LIN_PEDVEN_ALBVEN (see MyAppExt.Db.Contexts.ExtendedAppDbContext).
using MyApp.Domain.Contracts;

namespace MyApp.Domain.Entities;

public class AlbaraVenta : IDbEntity
{
    public int KeyDoc { get; set; }
    public int CodiEmpresa { get; set; }
    public int CodiExercici { get; set; }
    public string CodiSerie { get; set; }
    public int CodiAlbara { get; set; }
    public DateTime Data { get; set; }
    public int CodiClient { get; set; }
    public string CodiMoneda { get; set; }
    public decimal CanviDivisa { get; set; }
    public int CodiAdreca { get; set; }
    public string? NomEnvio { get; set; }
    public string? Nom2Envio { get; set; }
    public string? DirEnvio { get; set; }
    public string? Dir2Envio { get; set; }
    public string? CodiPostalEnvio { get; set; }
    public string? PoblacioEnvio { get; set; }
    public string? ProvinciaEnvio { get; set; }
    public string? CodiPaisEnvio { get; set; }
    public int CodiUsuari { get; set; }
    public virtual ICollection<AlbaraVentaArticle> Articles { get; set; } = new List<AlbaraVentaArticle>();
}

public class AlbaraVentaArticle : IDbEntity
{
    public int KeyDoc { get; set; }
    public int Linia { get; set; }
    public string CodiArticle { get; set; }
    public string? Descripcio { get; set; }
    public string? TipusUnitat { get; set; }
    public decimal Quantitat1 { get; set; }
    public decimal Quantitat2 { get; set; }
    public decimal PreuDivisa { get; set; }
    public decimal DescompteUnitat { get; set; }
    public decimal PercentDescompte1 { get; set; }
    public decimal PercentDescompte2 { get; set; }
    public int CodiTipusIva { get; set; }
    public string? NumSerieLot { get; set; }
    public int KeyDocComanda { get; set; }
    public int LiniaComanda { get; set; }
}
