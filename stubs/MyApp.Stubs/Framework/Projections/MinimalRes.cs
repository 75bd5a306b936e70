// Stand-in for the ERP framework's "minimal" projections (MyApp.Application.Features.<X>Features.Projections): the
// short rows that the lookups and the combo boxes hand to the plug-in.
namespace MyApp.Application.Features.ClientFeatures.Projections
{
    public class ClientMinimalRes
    {
        public int CodiClient { get; set; }
        public string NomClient { get; set; } = string.Empty;
    }

    public class ClientAdrecaMinimalRes
    {
        public int CodiClient { get; set; }
        public int CodiAdreca { get; set; }
        public string? NomEnvio { get; set; }
    }
}

namespace MyApp.Application.Features.ArticleFeatures.Projections
{
    public class ArticleMinimalRes
    {
        public int CodiEmpresa { get; set; }
        public string CodiArticle { get; set; } = string.Empty;
        public string NomArticle { get; set; } = string.Empty;
    }
}

namespace MyApp.Application.Features.ExistenciaSerieLotFeatures.Projections
{
    public class SerieLotMinimalRes
    {
        public int CodiEmpresa { get; set; }
        public string CodiArticle { get; set; } = string.Empty;
        public int CodiMagatzem { get; set; }
        public string CodiSerieLot { get; set; } = string.Empty;
    }
}

namespace MyApp.Application.Features.TipusIvaFeatures.Projections
{
    // PercentIva and PercentRecarrec are percent numbers (21 = 21 %).
    public class TipusIvaMinimalRes
    {
        public int CodiTipusIva { get; set; }
        public string NomIva { get; set; } = string.Empty;
        public decimal PercentIva { get; set; }
        public decimal PercentRecarrec { get; set; }
    }
}

namespace MyApp.Application.Features.MagatzemFeatures.Projections
{
    public class MagatzemMinimalRes
    {
        public int CodiMagatzem { get; set; }
        public string NomMagatzem { get; set; } = string.Empty;
    }
}

namespace MyApp.Application.Features.MonedaFeatures.Projections
{
    public class MonedaMinimalRes
    {
        public string CodiMoneda { get; set; } = string.Empty;
        public string NomMoneda { get; set; } = string.Empty;
        public int DecimalPreu { get; set; }
        public int DecimalImport { get; set; }
    }
}

namespace MyApp.Application.Features.MonedaCanviFeatures.Projections
{
    // Amount in the company's currency = amount in the document's currency x Canvi.
    public class MonedaCanviMinimalRes
    {
        public decimal Canvi { get; set; }
    }
}
