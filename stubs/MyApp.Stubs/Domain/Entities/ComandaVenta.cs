// Stand-in for the ERP's sales-order entity (MyApp.Domain.Entities.ComandaVenta): header, lines and amounts.
using MyApp.Common.Enums;
using MyApp.Domain.Contracts;
using MyApp.Domain.Exceptions;

namespace MyApp.Domain.Entities;

public class ComandaVenta : IDbEntity
{
    public int KeyDoc { get; set; }
    public Guid Id { get; set; }
    public int CodiEmpresa { get; set; }
    public int CodiCanal { get; set; }
    public string CodiSerie { get; set; }
    public int CodiExercici { get; set; }
    public int CodiComanda { get; set; }
    public TipusDocumentEnum TipusDoc { get; set; }
    public DateTime Data { get; set; }
    public DateTime DataEntrega { get; set; }
    public EstatsDocumentEnum Estat { get; set; }
    public int CodiMagatzem { get; set; }
    public int CodiClient { get; set; }
    public int CodiCreditor { get; set; }
    public int CodiRepresentant { get; set; }
    public string? CodiFormaPago { get; set; }
    public int CodiTarifa { get; set; }
    public PortsEnum Ports { get; set; }
    public string CodiMoneda { get; set; }
    public decimal CanviDivisa { get; set; }
    public string? Frequencia { get; set; }
    public string? Referencia { get; set; }
    public int Bultos { get; set; }
    public string? Notes { get; set; }
    public int CodiModalitatIva { get; set; }
    public int CodiAdreca { get; set; }
    public string? NomEnvio { get; set; }
    public string? Nom2Envio { get; set; }
    public string? DirEnvio { get; set; }
    public string? Dir2Envio { get; set; }
    public string? CodiPostalEnvio { get; set; }
    public string? PoblacioEnvio { get; set; }
    public string? ProvinciaEnvio { get; set; }
    public string? CodiPaisEnvio { get; set; }
    public decimal DescompteEspecial { get; set; }     // fractions: 0.05 = 5 %
    public decimal DescompteProntoPago { get; set; }
    public decimal ImportIrpf { get; set; }
    public decimal ImportPorts { get; set; }           // entered, document currency

    public virtual Empresa Empresa { get; set; }
    public virtual Moneda Moneda { get; set; }
    public virtual Client Client { get; set; }
    public virtual ModalitatIva ModalitatIva { get; set; }
    public virtual ICollection<ComandaVentaArticle> Articles { get; set; } = new List<ComandaVentaArticle>();

    // Amounts in the document currency.
    public decimal ImportBrutAmbDivisa => Articles.Sum(a => a.ImportLinia);
    public decimal DescompteEspecialAmbDivisa => ImportBrutAmbDivisa * DescompteEspecial;
    public decimal DescompteProntoPagoAmbDivisa => (ImportBrutAmbDivisa - DescompteEspecialAmbDivisa) * DescompteProntoPago;
    public decimal PortsAmbDivisa => ImportPorts;
    public decimal SumaBasesAmbDivisa =>
        ImportBrutAmbDivisa - DescompteEspecialAmbDivisa - DescompteProntoPagoAmbDivisa + PortsAmbDivisa;
    public decimal SumaIvaAmbDivisa =>
        Articles.Sum(a => a.ImportLinia * (1 - DescompteEspecial) * (1 - DescompteProntoPago) * a.TipusIva.PercentIva / 100);
    public decimal SumaRecarrecAmbDivisa => !ModalitatIva.AmbRecarrec ? 0 :
        Articles.Sum(a => a.ImportLinia * (1 - DescompteEspecial) * (1 - DescompteProntoPago) * a.TipusIva.PercentRecarrec / 100);
    public decimal IrpfAmbDivisa => SumaBasesAmbDivisa * ImportIrpf;
    public decimal TotalAmbDivisa => SumaBasesAmbDivisa + SumaIvaAmbDivisa + SumaRecarrecAmbDivisa - IrpfAmbDivisa;

    // The same amounts in the company's currency.
    public decimal ImportBrut => ImportBrutAmbDivisa * CanviDivisa;
    public decimal TotalDescompteEspecial => DescompteEspecialAmbDivisa * CanviDivisa;
    public decimal TotalDescompteProntoPago => DescompteProntoPagoAmbDivisa * CanviDivisa;
    public decimal TotalPorts => PortsAmbDivisa * CanviDivisa;
    public decimal SumaBases => SumaBasesAmbDivisa * CanviDivisa;
    public decimal SumaIva => SumaIvaAmbDivisa * CanviDivisa;
    public decimal SumaRecarrec => SumaRecarrecAmbDivisa * CanviDivisa;
    public decimal TotalIrpf => IrpfAmbDivisa * CanviDivisa;
    public decimal ImportTotal => TotalAmbDivisa * CanviDivisa;

    public ComandaVentaArticle AfegirArticle(string codiArticle, string codiFamilia, string tipusUnitat, string descripcio,
        TipusSerialEnum tipusSerial, string numSerieLot, decimal quantitat1, decimal quantitat2, decimal preuDivisa,
        decimal descompteUnitat, decimal percentDescompte1, decimal percentDescompte2, decimal percentComissio,
        int codiTipusIva, string observacio, bool servida)
    {
        var article = new ComandaVentaArticle
        {
            KeyDoc = KeyDoc,
            Linia = Articles.Count == 0 ? 1 : Articles.Max(a => a.Linia) + 1
        };
        article.AssignaDades(codiArticle, codiFamilia, tipusUnitat, descripcio, tipusSerial, numSerieLot, quantitat1,
            quantitat2, preuDivisa, descompteUnitat, percentDescompte1, percentDescompte2, percentComissio, codiTipusIva,
            observacio, servida);
        article.Quantitat1Pendent = quantitat1;
        article.Quantitat2Pendent = quantitat2;
        Articles.Add(article);
        return article;
    }

    public ComandaVentaArticle ModificarArticle(int linia, string codiArticle, string codiFamilia, string tipusUnitat,
        string descripcio, TipusSerialEnum tipusSerial, string numSerieLot, decimal quantitat1, decimal quantitat2,
        decimal preuDivisa, decimal descompteUnitat, decimal percentDescompte1, decimal percentDescompte2,
        decimal percentComissio, int codiTipusIva, string observacio, bool servida)
    {
        var article = Articles.FirstOrDefault(a => a.Linia == linia)
                      ?? throw new InvalidEntityOperationException($"La línia {linia} no existeix a la comanda {KeyDoc}.");
        var servit1 = article.Quantitat1 - article.Quantitat1Pendent;
        var servit2 = article.Quantitat2 - article.Quantitat2Pendent;
        article.AssignaDades(codiArticle, codiFamilia, tipusUnitat, descripcio, tipusSerial, numSerieLot, quantitat1,
            quantitat2, preuDivisa, descompteUnitat, percentDescompte1, percentDescompte2, percentComissio, codiTipusIva,
            observacio, servida);
        article.Quantitat1Pendent = quantitat1 - servit1;
        article.Quantitat2Pendent = quantitat2 - servit2;
        return article;
    }

    public void EliminaArticle(int keyDoc, int linia)
    {
        var article = Articles.FirstOrDefault(a => a.KeyDoc == keyDoc && a.Linia == linia)
                      ?? throw new InvalidEntityOperationException($"La línia {linia} no existeix a la comanda {keyDoc}.");
        Articles.Remove(article);
    }

    public void ModificarRegistre(int codiClient, string referencia, DateTime data, DateTime dataEntrega,
        string codiFormaPago, string frequencia, int bultos, int codiMagatzem, int codiRepresentant, int codiCreditor,
        int codiTarifa, string codiMoneda, decimal canviDivisa, PortsEnum ports, decimal importPorts, int codiAdreca,
        string nomEnvio, string nom2Envio, string dirEnvio, string dir2Envio, string codiPaisEnvio,
        string codiPostalEnvio, string poblacioEnvio, string provinciaEnvio, int codiModalitatIva, string notes)
    {
        CodiClient = codiClient;
        Referencia = referencia;
        Data = data;
        DataEntrega = dataEntrega;
        CodiFormaPago = codiFormaPago;
        Frequencia = frequencia;
        Bultos = bultos;
        CodiMagatzem = codiMagatzem;
        CodiRepresentant = codiRepresentant;
        CodiCreditor = codiCreditor;
        CodiTarifa = codiTarifa;
        CodiMoneda = codiMoneda;
        CanviDivisa = canviDivisa;
        Ports = ports;
        ImportPorts = importPorts;
        CodiAdreca = codiAdreca;
        NomEnvio = nomEnvio;
        Nom2Envio = nom2Envio;
        DirEnvio = dirEnvio;
        Dir2Envio = dir2Envio;
        CodiPaisEnvio = codiPaisEnvio;
        CodiPostalEnvio = codiPostalEnvio;
        PoblacioEnvio = poblacioEnvio;
        ProvinciaEnvio = provinciaEnvio;
        CodiModalitatIva = codiModalitatIva;
        Notes = notes;
    }
}
