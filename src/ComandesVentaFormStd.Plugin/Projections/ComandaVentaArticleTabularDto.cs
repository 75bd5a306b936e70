/*
 * A flat row for one sales order line in a table, keyed by KeyDoc and Linia. It has two
 * quantities, each with its pending amount, and shows price and line amount both as decimals and
 * as preformatted AmbMask strings.
 */
namespace MyApp.ComandesVentaFormStd.Plugin.Projections;

public class ComandaVentaArticleTabularDto
{
    public int KeyDoc { get; set; }
    public int Linia { get; set; }
    public string CodiArticle { get; set; } = string.Empty;
    public string Descripcio { get; set; } = string.Empty;
    public string TipusUnitat { get; set; } = string.Empty;
    public decimal Quantitat1 { get; set; }
    public decimal Quantitat2 { get; set; }
    public decimal Quantitat1Pendent { get; set; }
    public decimal Quantitat2Pendent { get; set; }
    public decimal PreuDivisa { get; set; }
    public string PreuDivisaAmbMask { get; set; } = string.Empty;
    public decimal ImportLiniaDivisa { get; set; }
    public string ImportLiniaDivisaAmbMask { get; set; } = string.Empty;
    public bool Servida { get; set; }
}
