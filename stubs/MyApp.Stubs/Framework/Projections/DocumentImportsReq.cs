// Stand-in for the ERP framework's MyApp.Common.Data.Projections.DocumentImportsReq: a document's amounts in its own
// currency and in the company's currency, with the format strings ("N2"...) of each currency's decimals.
namespace MyApp.Common.Data.Projections;

public class DocumentImportsReq
{
    public DocumentImportsReq(
        string codiMonedaDocument, string codiMonedaEmpresa, int decimalsDocument, int decimalsEmpresa,
        decimal importBrutAmbDivisa, decimal importBrut,
        decimal portsAmbDivisa, decimal importPorts,
        decimal descompteEspecialAmbDivisa, decimal totalDescompteEspecial,
        decimal descompteProntoPagoAmbDivisa, decimal totalDescompteProntoPago,
        decimal sumaBasesAmbDivisa, decimal sumaBases,
        decimal sumaIvaAmbDivisa, decimal sumaIva,
        decimal sumaRecarrecAmbDivisa, decimal sumaRecarrec,
        decimal irpfAmbDivisa, decimal importIrpf,
        decimal totalAmbDivisa, decimal importTotal)
    {
        CodiMonedaDocument = codiMonedaDocument;
        CodiMonedaEmpresa = codiMonedaEmpresa;
        DocumentDecimals = $"N{decimalsDocument}";
        EmpresaDecimals = $"N{decimalsEmpresa}";
        ImportBrutAmbDivisa = importBrutAmbDivisa;
        ImportBrut = importBrut;
        PortsAmbDivisa = portsAmbDivisa;
        ImportPorts = importPorts;
        DescompteEspecialAmbDivisa = descompteEspecialAmbDivisa;
        TotalDescompteEspecial = totalDescompteEspecial;
        DescompteProntoPagoAmbDivisa = descompteProntoPagoAmbDivisa;
        TotalDescompteProntoPago = totalDescompteProntoPago;
        SumaBasesAmbDivisa = sumaBasesAmbDivisa;
        SumaBases = sumaBases;
        SumaIvaAmbDivisa = sumaIvaAmbDivisa;
        SumaIva = sumaIva;
        SumaRecarrecAmbDivisa = sumaRecarrecAmbDivisa;
        SumaRecarrec = sumaRecarrec;
        IrpfAmbDivisa = irpfAmbDivisa;
        ImportIrpf = importIrpf;
        TotalAmbDivisa = totalAmbDivisa;
        ImportTotal = importTotal;
    }

    public string CodiMonedaDocument { get; }
    public string CodiMonedaEmpresa { get; }
    public string DocumentDecimals { get; }
    public string EmpresaDecimals { get; }
    public decimal ImportBrutAmbDivisa { get; }
    public decimal ImportBrut { get; }
    public decimal PortsAmbDivisa { get; }
    public decimal ImportPorts { get; }
    public decimal DescompteEspecialAmbDivisa { get; }
    public decimal TotalDescompteEspecial { get; }
    public decimal DescompteProntoPagoAmbDivisa { get; }
    public decimal TotalDescompteProntoPago { get; }
    public decimal SumaBasesAmbDivisa { get; }
    public decimal SumaBases { get; }
    public decimal SumaIvaAmbDivisa { get; }
    public decimal SumaIva { get; }
    public decimal SumaRecarrecAmbDivisa { get; }
    public decimal SumaRecarrec { get; }
    public decimal IrpfAmbDivisa { get; }
    public decimal ImportIrpf { get; }
    public decimal TotalAmbDivisa { get; }
    public decimal ImportTotal { get; }
}
