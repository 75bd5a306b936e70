// Stand-in for the ERP's sales-order line entity (MyApp.Domain.Entities.ComandaVentaArticle).
using MyApp.Common.Enums;
using MyApp.Domain.Contracts;

namespace MyApp.Domain.Entities;

public class ComandaVentaArticle : IDbEntity
{
    public int KeyDoc { get; set; }
    public int Linia { get; set; }
    public virtual ComandaVenta ComandaVenta { get; set; }
    public string CodiArticle { get; set; }
    public string? CodiFamilia { get; set; }
    public string? TipusUnitat { get; set; }
    public string? Descripcio { get; set; }
    public TipusSerialEnum TipusSerial { get; set; }
    public string? NumSerieLot { get; set; }
    public decimal Quantitat1 { get; set; }
    public decimal Quantitat2 { get; set; }
    public decimal Quantitat1Pendent { get; set; }
    public decimal Quantitat2Pendent { get; set; }
    public decimal PreuDivisa { get; set; }
    public decimal DescompteUnitat { get; set; }
    public decimal PercentDescompte1 { get; set; }   // percent numbers (5 = 5 %)
    public decimal PercentDescompte2 { get; set; }
    public decimal PercentComissio { get; set; }
    public int CodiTipusIva { get; set; }
    public virtual TipusIva TipusIva { get; set; }
    public string? Observacio { get; set; }
    public bool Servida { get; set; }
    public decimal ImportLinia { get; set; }         // document currency, set by AssignaDades

    // Sets the line's data and its amount (the one place where ImportLinia is computed).
    internal void AssignaDades(string codiArticle, string codiFamilia, string tipusUnitat, string descripcio,
        TipusSerialEnum tipusSerial, string numSerieLot, decimal quantitat1, decimal quantitat2, decimal preuDivisa,
        decimal descompteUnitat, decimal percentDescompte1, decimal percentDescompte2, decimal percentComissio,
        int codiTipusIva, string observacio, bool servida)
    {
        CodiArticle = codiArticle;
        CodiFamilia = codiFamilia;
        TipusUnitat = tipusUnitat;
        Descripcio = descripcio;
        TipusSerial = tipusSerial;
        NumSerieLot = numSerieLot;
        Quantitat1 = quantitat1;
        Quantitat2 = quantitat2;
        PreuDivisa = preuDivisa;
        DescompteUnitat = descompteUnitat;
        PercentDescompte1 = percentDescompte1;
        PercentDescompte2 = percentDescompte2;
        PercentComissio = percentComissio;
        CodiTipusIva = codiTipusIva;
        Observacio = observacio;
        Servida = servida;
        ImportLinia = Quantitat2 * (PreuDivisa - DescompteUnitat)
                      * (1 - PercentDescompte1 / 100) * (1 - PercentDescompte2 / 100);
    }
}
