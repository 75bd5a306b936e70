/*
 * Builds a sales-order model step by step: each Assigna method writes one group of properties on a
 * single private ComandaVentaModel, and GetModel hands that instance out. The steps can run in any
 * order, and a later call overwrites fields an earlier one set. For example, AssignaCanviDivisa
 * replaces the rate that AssignaCondicions stored. GetModel marks the instance as new and clean,
 * then swaps in an empty model, so one builder can produce several models without carrying values
 * from one to the next.
 */
using MyApp.Common.Enums;
using MyApp.ComandesVentaFormStd.Plugin.Projections;

namespace MyApp.ComandesVentaFormStd.Plugin.Builders;

public class ComandaVentaAddEditModelBuilder : IComandaVentaAddEditModelBuilder
{
    /// <summary>
    /// Every Assigna method writes into this instance. Reset replaces it rather than clearing it,
    /// so a model already returned by GetModel is not changed by later calls.
    /// </summary>
    private ComandaVentaModel model = new();

    public ComandaVentaAddEditModelBuilder() => Reset();

    /// <summary>
    /// Drops everything assigned so far by starting a fresh, empty model.
    /// </summary>
    public void Reset() => model = new ComandaVentaModel();

    public void AssignaDadesTreball(int codiEmpresa, int codiCanal, string codiSerie, int codiExercici, DateTime dataTreball)
    {
        model.CodiEmpresa = codiEmpresa;
        model.CodiCanal = codiCanal;
        model.CodiSerie = codiSerie;
        model.CodiExercici = codiExercici;
        model.Data = dataTreball;
        // The delivery date starts equal to the work date. A later AssignaDataTreball moves both
        // dates together again.
        model.DataEntrega = dataTreball;
    }

    public void AssignaDataTreball(DateTime dataTreball)
    {
        model.Data = dataTreball;
        model.DataEntrega = dataTreball;
    }

    public void AssignaPartsImplicades(int codiClient, int codiCreditor, int codiRepresentant)
    {
        model.CodiClient = codiClient;
        model.CodiCreditor = codiCreditor;
        model.CodiRepresentant = codiRepresentant;
    }

    public void AssignaCondicions(string codiFormaPago, int codiTarifa, PortsEnum port, string codiMoneda, decimal canvi, string frequencia)
    {
        model.CodiFormaPago = codiFormaPago;
        model.CodiTarifa = codiTarifa;
        model.Ports = port;
        model.CodiMoneda = codiMoneda;
        // AssignaCanviDivisa also writes CanviDivisa, and whichever of the two runs last decides
        // the stored rate.
        model.CanviDivisa = canvi;
        model.Frequencia = frequencia;
    }

    public void AssignaCanviDivisa(decimal canviDivisa)
    {
        model.CanviDivisa = canviDivisa;
    }

    public void AssignaTipusDocument(TipusDocumentEnum tipusDocument)
    {
        model.TipusDoc = tipusDocument;
    }

    public void AssignaImportsIDescomptes(decimal descompteEspecial, decimal descompteEspecialAmbDivisa,
                                          decimal descompteProntoPago, decimal descompteProntoPagoAmbDivisa, decimal importIrpf, decimal importPorts)
    {
        model.DescompteEspecial = descompteEspecial;
        model.DescompteEspecialAmbDivisa = descompteEspecialAmbDivisa;
        model.DescompteProntoPago = descompteProntoPago;
        model.DescompteProntoPagoAmbDivisa = descompteProntoPagoAmbDivisa;
        model.ImportIrpf = importIrpf;
        model.ImportPorts = importPorts;
    }

    public void AssignaDadesEnvio(int numAdreca, string nomEnvio, string nom2Envio, string dirEnvio,
                                  string dir2Envio, string codiPostalEnvio, string poblacioEnvio, string provinciaEnvio, string paisEnvio)
    {
        model.CodiAdreca = numAdreca;
        model.NomEnvio = nomEnvio;
        model.Nom2Envio = nom2Envio;
        model.DirEnvio = dirEnvio;
        model.Dir2Envio = dir2Envio;
        model.CodiPostalEnvio = codiPostalEnvio;
        model.PoblacioEnvio = poblacioEnvio;
        model.ProvinciaEnvio = provinciaEnvio;
        model.CodiPaisEnvio = paisEnvio;
    }

    public void AssignaModalitatIva(int codiModalitatIva)
    {
        model.CodiModalitatIva = codiModalitatIva;
    }

    public void AssignaMagatzem(int codiMagatzem)
    {
        model.CodiMagatzem = codiMagatzem;
    }

    public void AssignaReferencia(string referencia)
    {
        model.Referencia = referencia;
    }
    
    public ComandaVentaModel GetModel()
    {
        // ret points to the same object as the field, so the flags below are set on the model
        // being handed out.
        ComandaVentaModel ret = model;
        ret.SetIsNew();
        ret.SetIsClean();
        // Reset swaps the field for a new model after the flags are set, so ret keeps its values
        // and the next build starts empty.
        Reset();
        return ret;
    }
}
