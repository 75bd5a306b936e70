/*
 * Declares only the assignment steps for filling a sales-order model. Reset and GetModel exist
 * only on the concrete class. Code that holds just this interface can fill a model but cannot
 * collect it or start over.
 */
using MyApp.Common.Enums;

namespace MyApp.ComandesVentaFormStd.Plugin.Builders;

public interface IComandaVentaAddEditModelBuilder 
{
   void AssignaDadesTreball(int empresa, int canal, string serie, int exercici, DateTime dataTreball);
   /// <summary>
   /// Changes only the order and delivery dates, leaving company, channel, series and exercise as
   /// they were.
   /// </summary>
   void AssignaDataTreball(DateTime dataTreball); 
   void AssignaPartsImplicades(int codiClient, int codiCreditor, int codiRepresentant); 
   void AssignaCondicions(string codiFormaPago, int codiTarifa, PortsEnum port, string codiMoneda, decimal canvi, string frequencia);
   void AssignaCanviDivisa(decimal canviDivisa);
   void AssignaTipusDocument(TipusDocumentEnum tipusDocument);
   void AssignaModalitatIva(int codiModalitatIva);
   void AssignaMagatzem(int codiMagatzem);
   void AssignaReferencia(string referencia);
   void AssignaImportsIDescomptes(decimal descompteEspecial, decimal descompteEspecialAmbDivisa, decimal descompteProntoPago, 
                                  decimal descompteProntoPagoAmbDivisa, decimal importIrpf, decimal importPorts);
   void AssignaDadesEnvio(int numAdreca, string nomEnvio, string nom2Envio, string dirEnvio, 
                          string dir2Envio, string codiPostalEnvio, string poblacioEnvio, string provinciaEnvio, string paisEnvio);
}
