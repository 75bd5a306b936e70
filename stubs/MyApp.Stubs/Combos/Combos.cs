// Stand-ins for the ERP's database combo boxes (MyApp.CBComponents.<X>): which rows each one lists, its row type and
// the code it binds. CodiEmpresa is taken where the table has a company.
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using MyApp.Application.Features.ArticleFeatures.Projections;
using MyApp.Application.Features.ClientFeatures.Projections;
using MyApp.Application.Features.MagatzemFeatures.Projections;
using MyApp.Application.Features.MonedaFeatures.Projections;
using MyApp.Application.Features.ExistenciaSerieLotFeatures.Projections;
using MyApp.Application.Features.TipusIvaFeatures.Projections;
using Entities = MyApp.Domain.Entities;

namespace MyApp.CBComponents.Client
{
    public class AdsClientComboBox : AdsDbComboBoxBase<Entities.Client, ClientMinimalRes, int>
    {
        [Parameter] public int CodiEmpresa { get; set; }
        protected override object? FilterKey => CodiEmpresa;
        protected override IQueryable<Entities.Client> Filter(IQueryable<Entities.Client> q) => q.Where(e => e.CodiEmpresa == CodiEmpresa).OrderBy(e => e.CodiClient);
        protected override Expression<Func<Entities.Client, ClientMinimalRes>> ToRow => e => new ClientMinimalRes { CodiClient = e.CodiClient, NomClient = e.NomClient };
        protected override Func<ClientMinimalRes, int> ValueOf => r => r.CodiClient;
        protected override Func<ClientMinimalRes, string?> TextOf => r => r.NomClient;
    }

    public class AdsClientAdrecaComboBox : AdsDbComboBoxBase<Entities.ClientAdreca, ClientAdrecaMinimalRes, int>
    {
        [Parameter] public int CodiEmpresa { get; set; }
        [Parameter] public int CodiClient { get; set; }
        protected override object? FilterKey => (CodiEmpresa, CodiClient);
        protected override IQueryable<Entities.ClientAdreca> Filter(IQueryable<Entities.ClientAdreca> q) => q.Where(e => e.CodiEmpresa == CodiEmpresa && e.CodiClient == CodiClient).OrderBy(e => e.CodiAdreca);
        protected override Expression<Func<Entities.ClientAdreca, ClientAdrecaMinimalRes>> ToRow => e => new ClientAdrecaMinimalRes { CodiClient = e.CodiClient, CodiAdreca = e.CodiAdreca, NomEnvio = e.NomEnvio };
        protected override Func<ClientAdrecaMinimalRes, int> ValueOf => r => r.CodiAdreca;
        protected override Func<ClientAdrecaMinimalRes, string?> TextOf => r => r.NomEnvio;
    }
}

namespace MyApp.CBComponents.Article
{
    public class AdsArticleComboBox : AdsDbComboBoxBase<Entities.Article, ArticleMinimalRes, string>
    {
        [Parameter] public int CodiEmpresa { get; set; }
        protected override object? FilterKey => CodiEmpresa;
        protected override IQueryable<Entities.Article> Filter(IQueryable<Entities.Article> q) => q.Where(e => e.CodiEmpresa == CodiEmpresa).OrderBy(e => e.CodiArticle);
        protected override Expression<Func<Entities.Article, ArticleMinimalRes>> ToRow => e => new ArticleMinimalRes { CodiEmpresa = e.CodiEmpresa, CodiArticle = e.CodiArticle, NomArticle = e.NomArticle };
        protected override Func<ArticleMinimalRes, string> ValueOf => r => r.CodiArticle;
        protected override Func<ArticleMinimalRes, string?> TextOf => r => r.NomArticle;
    }
}

namespace MyApp.CBComponents.SerieLot
{
    // The serials/lots of an article in a warehouse.
    public class AdsSerieLotComboBox : AdsDbComboBoxBase<Entities.SerieLot, SerieLotMinimalRes, string>
    {
        [Parameter] public int CodiEmpresa { get; set; }
        [Parameter] public int CodiMagatzem { get; set; }
        [Parameter] public string CodiArticle { get; set; }
        protected override object? FilterKey => (CodiEmpresa, CodiMagatzem, CodiArticle);
        protected override IQueryable<Entities.SerieLot> Filter(IQueryable<Entities.SerieLot> q) => q.Where(e => e.CodiEmpresa == CodiEmpresa && e.CodiMagatzem == CodiMagatzem && e.CodiArticle == CodiArticle).OrderBy(e => e.CodiSerieLot);
        protected override Expression<Func<Entities.SerieLot, SerieLotMinimalRes>> ToRow => e => new SerieLotMinimalRes { CodiEmpresa = e.CodiEmpresa, CodiArticle = e.CodiArticle, CodiMagatzem = e.CodiMagatzem, CodiSerieLot = e.CodiSerieLot };
        protected override Func<SerieLotMinimalRes, string> ValueOf => r => r.CodiSerieLot;
        protected override Func<SerieLotMinimalRes, string?> TextOf => r => null;
    }
}

namespace MyApp.CBComponents.TipusIva
{
    public class AdsTipusIvaComboBox : AdsDbComboBoxBase<Entities.TipusIva, TipusIvaMinimalRes, int>
    {
        protected override IQueryable<Entities.TipusIva> Filter(IQueryable<Entities.TipusIva> q) => q.OrderBy(e => e.CodiTipusIva);
        protected override Expression<Func<Entities.TipusIva, TipusIvaMinimalRes>> ToRow => e => new TipusIvaMinimalRes { CodiTipusIva = e.CodiTipusIva, NomIva = e.NomIva, PercentIva = e.PercentIva, PercentRecarrec = e.PercentRecarrec };
        protected override Func<TipusIvaMinimalRes, int> ValueOf => r => r.CodiTipusIva;
        protected override Func<TipusIvaMinimalRes, string?> TextOf => r => r.NomIva;
    }
}

namespace MyApp.CBComponents.Magatzem
{
    public class AdsMagatzemComboBox : AdsDbComboBoxBase<Entities.Magatzem, MagatzemMinimalRes, int>
    {
        [Parameter] public int CodiEmpresa { get; set; }
        protected override object? FilterKey => CodiEmpresa;
        protected override IQueryable<Entities.Magatzem> Filter(IQueryable<Entities.Magatzem> q) => q.Where(e => e.CodiEmpresa == CodiEmpresa).OrderBy(e => e.CodiMagatzem);
        protected override Expression<Func<Entities.Magatzem, MagatzemMinimalRes>> ToRow => e => new MagatzemMinimalRes { CodiMagatzem = e.CodiMagatzem, NomMagatzem = e.NomMagatzem };
        protected override Func<MagatzemMinimalRes, int> ValueOf => r => r.CodiMagatzem;
        protected override Func<MagatzemMinimalRes, string?> TextOf => r => r.NomMagatzem;
    }
}

namespace MyApp.CBComponents.Moneda
{
    public class AdsMonedaComboBox : AdsDbComboBoxBase<Entities.Moneda, MonedaMinimalRes, string>
    {
        protected override IQueryable<Entities.Moneda> Filter(IQueryable<Entities.Moneda> q) => q.OrderBy(e => e.CodiMoneda);
        protected override Expression<Func<Entities.Moneda, MonedaMinimalRes>> ToRow => e => new MonedaMinimalRes { CodiMoneda = e.CodiMoneda, NomMoneda = e.NomMoneda, DecimalPreu = e.DecimalPreu, DecimalImport = e.DecimalImport };
        protected override Func<MonedaMinimalRes, string> ValueOf => r => r.CodiMoneda;
        protected override Func<MonedaMinimalRes, string?> TextOf => r => r.NomMoneda;
    }
}

// The combo boxes below list rows that the plug-in never names: the row is the entity itself.
namespace MyApp.CBComponents.FormaPago
{
    public class AdsFormaPagoComboBox : AdsDbComboBoxBase<Entities.FormaPago, Entities.FormaPago, string>
    {
        protected override IQueryable<Entities.FormaPago> Filter(IQueryable<Entities.FormaPago> q) => q.OrderBy(e => e.CodiFormaPago);
        protected override Expression<Func<Entities.FormaPago, Entities.FormaPago>> ToRow => e => e;
        protected override Func<Entities.FormaPago, string> ValueOf => r => r.CodiFormaPago;
        protected override Func<Entities.FormaPago, string?> TextOf => r => r.NomFormaPago;
    }
}

namespace MyApp.CBComponents.Representant
{
    // Sales reps have no company in this database: CodiEmpresa is taken and not used.
    public class AdsRepresentantComboBox : AdsDbComboBoxBase<Entities.Representant, Entities.Representant, int>
    {
        [Parameter] public int CodiEmpresa { get; set; }
        protected override IQueryable<Entities.Representant> Filter(IQueryable<Entities.Representant> q) => q.OrderBy(e => e.CodiRepresentant);
        protected override Expression<Func<Entities.Representant, Entities.Representant>> ToRow => e => e;
        protected override Func<Entities.Representant, int> ValueOf => r => r.CodiRepresentant;
        protected override Func<Entities.Representant, string?> TextOf => r => r.NomRepresentant;
    }
}

namespace MyApp.CBComponents.Creditor
{
    // Agencies have no company in this database: CodiEmpresa is taken and not used.
    public class AdsCreditorComboBox : AdsDbComboBoxBase<Entities.Creditor, Entities.Creditor, int>
    {
        [Parameter] public int CodiEmpresa { get; set; }
        protected override IQueryable<Entities.Creditor> Filter(IQueryable<Entities.Creditor> q) => q.OrderBy(e => e.CodiCreditor);
        protected override Expression<Func<Entities.Creditor, Entities.Creditor>> ToRow => e => e;
        protected override Func<Entities.Creditor, int> ValueOf => r => r.CodiCreditor;
        protected override Func<Entities.Creditor, string?> TextOf => r => r.NomCreditor;
    }
}

namespace MyApp.CBComponents.Tarifa
{
    // Tariffs have no company in this database: CodiEmpresa is taken and not used.
    public class AdsTarifaComboBox : AdsDbComboBoxBase<Entities.Tarifa, Entities.Tarifa, int>
    {
        [Parameter] public int CodiEmpresa { get; set; }
        protected override IQueryable<Entities.Tarifa> Filter(IQueryable<Entities.Tarifa> q) => q.OrderBy(e => e.CodiTarifa);
        protected override Expression<Func<Entities.Tarifa, Entities.Tarifa>> ToRow => e => e;
        protected override Func<Entities.Tarifa, int> ValueOf => r => r.CodiTarifa;
        protected override Func<Entities.Tarifa, string?> TextOf => r => r.NomTarifa;
    }
}

namespace MyApp.CBComponents.ModalitatIva
{
    public class AdsModalitatIvaComboBox : AdsDbComboBoxBase<Entities.ModalitatIva, Entities.ModalitatIva, int>
    {
        protected override IQueryable<Entities.ModalitatIva> Filter(IQueryable<Entities.ModalitatIva> q) => q.OrderBy(e => e.CodiModalitatIva);
        protected override Expression<Func<Entities.ModalitatIva, Entities.ModalitatIva>> ToRow => e => e;
        protected override Func<Entities.ModalitatIva, int> ValueOf => r => r.CodiModalitatIva;
        protected override Func<Entities.ModalitatIva, string?> TextOf => r => r.NomModalitatIva;
    }
}

namespace MyApp.CBComponents.Pais
{
    public class AdsPaisComboBox : AdsDbComboBoxBase<Entities.Pais, Entities.Pais, string>
    {
        protected override IQueryable<Entities.Pais> Filter(IQueryable<Entities.Pais> q) => q.OrderBy(e => e.CodiPais);
        protected override Expression<Func<Entities.Pais, Entities.Pais>> ToRow => e => e;
        protected override Func<Entities.Pais, string> ValueOf => r => r.CodiPais;
        protected override Func<Entities.Pais, string?> TextOf => r => r.NomPais;
    }
}

// Imported by a plug-in file that uses nothing from it (a namespace exists in an assembly only with a type in it).
namespace MyApp.CBComponents.Build
{
    internal static class NamespaceMarker { }
}
