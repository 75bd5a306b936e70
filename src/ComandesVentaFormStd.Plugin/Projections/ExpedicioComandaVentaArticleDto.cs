/*
 * One order line, identified by KeyDoc and Linia, with its lot or serial number, its two pending
 * quantities beside the two AServir quantities, and ArticleServit as a flag.
 */
namespace MyApp.ComandesVentaFormStd.Plugin.Projections;

public class ExpedicioComandaVentaArticleDto
{
    public int KeyDoc { get; set; }
    public int Linia { get; set; }
    public string CodiArticle { get; set; } = string.Empty;
    public string Descripcio { get; set; } = string.Empty;
    public string TipusUnitat { get; set; } = string.Empty;
    public string NumSerieLot { get; set; } = string.Empty;
    public decimal Quantitat1Pendent { get; set; }
    public decimal Quantitat2Pendent { get; set; }
    public decimal Quantitat1AServir { get; set; }
    public decimal Quantitat2AServir { get; set; }
    public bool ArticleServit { get; set; }
}
