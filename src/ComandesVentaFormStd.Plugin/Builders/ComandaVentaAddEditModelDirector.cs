/*
 * Drives an IComandaVentaAddEditModelBuilder through fixed sequences of assignment calls to fill
 * sales-order models at three levels of detail, plus a clone. Builder must be set before any Build
 * method runs; otherwise the builder! dereferences throw NullReferenceException. The Build methods
 * only fill the builder. The caller collects the result with the builder's own GetModel, which
 * also resets it. BuildRequired and BuildFull both start from BuildMinimal and then add the
 * parties, conditions and warehouse.
 */
using MyApp.Common.Enums;
using MyApp.ComandesVentaFormStd.Plugin.Projections;

namespace MyApp.ComandesVentaFormStd.Plugin.Builders;

public class ComandaVentaAddEditModelDirector
{
    /// <summary>
    /// This stays null until Builder is assigned. The property has no getter, so the caller must
    /// keep its own reference to the builder to call GetModel afterwards.
    /// </summary>
    private IComandaVentaAddEditModelBuilder? builder;
    public IComandaVentaAddEditModelBuilder Builder { set => builder = value; }

    public void BuildMinimal(int codiEmpresa, int codiCanal, string codiSerie, 
                             int codiExercici, DateTime dataTreball)
    {
        builder!.AssignaDadesTreball(codiEmpresa, codiCanal, codiSerie, codiExercici, dataTreball);
        // Sets the exchange rate to 1. BuildFull then replaces it with the caller's rate through
        // AssignaCondicions, and BuildRequired passes 1 again.
        builder!.AssignaCanviDivisa(1);
        builder!.AssignaTipusDocument(TipusDocumentEnum.FacturaVenda);    // hardcoded
    }

    public void BuildRequired(int codiEmpresa, int codiCanal, string codiSerie,
                              int codiExercici, DateTime dataTreball, int codiClient, int codiCreditor,
                              int codiRepresentant, string codiFormaPago, int codiMagatzem)
    {
        this.BuildMinimal(codiEmpresa, codiCanal, codiSerie, codiExercici, dataTreball);
        builder!.AssignaPartsImplicades(codiClient, codiCreditor, codiRepresentant);
        // Only the payment method comes from the caller. Tariff is 0, ports is the enum default,
        // currency and frequency are empty, and the rate is 1.
        builder!.AssignaCondicions(codiFormaPago, 0, default, string.Empty, 1, string.Empty);
        builder!.AssignaMagatzem(codiMagatzem);
    }

    public void BuildFull(int codiEmpresa, int codiCanal, string codiSerie,
                          int codiExercici, DateTime dataTreball, int codiClient, int codiCreditor, 
                          int codiRepresentant, string codiFormaPago, int codiTarifa, PortsEnum ports, 
                          string codiMoneda, decimal canviDivisa, string frequencia, int codiMagatzem,
                          string referencia)
    {
        this.BuildMinimal(codiEmpresa, codiCanal, codiSerie, codiExercici, dataTreball);
        builder!.AssignaPartsImplicades(codiClient, codiCreditor, codiRepresentant);
        builder!.AssignaCondicions(codiFormaPago, codiTarifa, ports, codiMoneda, canviDivisa, frequencia);
        builder!.AssignaMagatzem(codiMagatzem);
        // Only BuildFull sets the reference. The other paths leave the model's default value.
        builder!.AssignaReferencia(referencia);
    }

    /// <summary>
    /// Sets every group directly, including discounts, amounts and the shipping address, without
    /// calling BuildMinimal. Its parameter order differs from the other Build methods: exercici
    /// comes before serie and canal. Positional calls must follow this signature.
    /// </summary>
    public void BuildClone(int codiEmpresa, int codiExercici, string codiSerie, int codiCanal, DateTime data,
                           int codiMagatzem, int codiClient, string frequencia, int codiTarifa, 
                           string codiMoneda, decimal canviDivisa, decimal descompteEspecial, 
                           decimal descompteEspecialAmbDivisa, decimal descompteProntoPago, 
                           decimal descompteProntoPagoAmbDivisa, decimal importIrpf, string codiFormaPago, 
                           int codiRepresentant, int codiCreditor, PortsEnum ports, 
                           decimal importPorts, int codiModalitatIva, int numAdreca, string nomEnvio, 
                           string nom2Envio, string dirEnvio, string dir2Envio, string codiPostalEnvio,
                           string poblacioEnvio, string provinciaEnvio, string paisEnvio)
    {
        builder!.AssignaTipusDocument(TipusDocumentEnum.FacturaVenda);    // Hardcoded
        builder!.AssignaDadesTreball(codiEmpresa, codiCanal, codiSerie, codiExercici, data);
        builder!.AssignaMagatzem(codiMagatzem);
        builder!.AssignaModalitatIva(codiModalitatIva);
        builder!.AssignaPartsImplicades(codiClient, codiCreditor, codiRepresentant);
        builder!.AssignaCondicions(codiFormaPago, codiTarifa, ports, codiMoneda, canviDivisa, frequencia);
        // Writes the same rate that AssignaCondicions just stored, so the model ends up with
        // canviDivisa either way.
        builder!.AssignaCanviDivisa(canviDivisa);
        builder!.AssignaImportsIDescomptes(descompteEspecial, descompteEspecialAmbDivisa,
            descompteProntoPago, descompteProntoPagoAmbDivisa, importIrpf, importPorts);
        builder!.AssignaDadesEnvio(numAdreca, nomEnvio, nom2Envio, dirEnvio, dir2Envio, codiPostalEnvio, poblacioEnvio, provinciaEnvio, paisEnvio);
       }
}
