/*
 * Holds one sales order header together with its totals, for binding in the form. Every property
 * reads its backing field and writes through BaseModel's SetField, so whatever SetField adds
 * applies to all of them alike. Its fields are those of ComandaVentaAddCmd plus Id, KeyDoc,
 * CodiComanda, Estat and two sets of totals.
 */
using MyApp.Application.Infrastructure.Models;
using MyApp.Common.Enums;

namespace MyApp.ComandesVentaFormStd.Plugin.Projections
{
    public class ComandaVentaModel
        : BaseModel
    {
        /// <summary>
        /// There are two identifiers: Id is a Guid, which DemoData fills with Guid.NewGuid(), while
        /// KeyDoc is the int the handlers pass to FindAsync for ComandaVenta and the report filters
        /// on.
        /// </summary>
        private Guid id;
        private int keyDoc;
        private int codiEmpresa;
        private int codiCanal;
        /// <summary>
        /// String fields start as string.Empty, so a new model has no null strings until a setter
        /// assigns one.
        /// </summary>
        private string codiSerie = string.Empty;
        private int codiExercici;
        private int codiComanda;
        private TipusDocumentEnum tipusDoc;
        private DateTime data;
        private DateTime dataEntrega;
        private EstatsDocumentEnum estat;
        private int codiMagatzem;
        private int codiClient;
        private int codiCreditor;
        private int codiRepresentant;
        private string codiFormaPago = string.Empty;
        private int codiTarifa;
        private PortsEnum ports;
        private string codiMoneda = string.Empty;
        /// <summary>
        /// CanviDivisa is kept with the order rather than read from MonedaCanvi; the demo order
        /// stores 1 for EUR.
        /// </summary>
        private decimal canviDivisa;
        private string frequencia = string.Empty;
        private string referencia = string.Empty;
        private int bultos;
        private string notes = string.Empty;
        private int codiModalitatIva;
        private int codiAdreca;
        private string nomEnvio = string.Empty;
        private string nom2Envio = string.Empty;
        private string dirEnvio = string.Empty;
        private string dir2Envio = string.Empty;
        private string codiPostalEnvio = string.Empty;
        private string poblacioEnvio = string.Empty;
        private string provinciaEnvio = string.Empty;
        private string codiPaisEnvio = string.Empty;
        /// <summary>
        /// The demo order stores 0.05 and 0.02 here, whereas the discount and commission it passes
        /// for its CAD01 line are 5 and 2.
        /// </summary>
        private decimal descompteEspecial;
        private decimal descompteProntoPago;
        /// <summary>
        /// Both of these arrive with ComandaVentaAddCmd; the demo order has ImportIrpf 0 and
        /// ImportPorts 12.
        /// </summary>
        private decimal importIrpf;
        private decimal importPorts;
        /// <summary>
        /// Nine totals carry the AmbDivisa suffix, running from ImportBrut through the two
        /// discounts, ports, bases, IVA, recàrrec and IRPF to TotalAmbDivisa. The report prints the
        /// entity's TotalAmbDivisa next to CodiMoneda.
        /// </summary>
        private decimal importBrutAmbDivisa;
        private decimal descompteEspecialAmbDivisa;
        private decimal descompteProntoPagoAmbDivisa;
        private decimal portsAmbDivisa;
        private decimal sumaBasesAmbDivisa;
        private decimal sumaIvaAmbDivisa;
        private decimal sumaRecarrecAmbDivisa;
        private decimal irpfAmbDivisa;
        private decimal totalAmbDivisa;
        /// <summary>
        /// Seven totals carry no suffix, with no ports or IRPF counterpart, and ImportTotal stands
        /// in the place of a Total field. This class only stores both sets, and no setter
        /// recomputes one value from another.
        /// </summary>
        private decimal importBrut;
        private decimal totalDescompteEspecial;
        private decimal totalDescompteProntoPago;
        private decimal sumaBases;
        private decimal sumaIva;
        private decimal sumaRecarrec;
        private decimal importTotal;

        /// <summary>
        /// Each setter passes its backing field by ref to SetField, so assigning a backing field
        /// directly bypasses SetField.
        /// </summary>
        public Guid Id { get => id; set => SetField(ref id, value); }
        public int KeyDoc { get => keyDoc; set => SetField(ref keyDoc, value); }
        public int CodiEmpresa { get => codiEmpresa; set => SetField(ref codiEmpresa, value); }
        public int CodiCanal { get => codiCanal; set => SetField(ref codiCanal, value); }
        public string CodiSerie { get => codiSerie; set => SetField(ref codiSerie, value); }
        public int CodiExercici { get => codiExercici; set => SetField(ref codiExercici, value); }
        public int CodiComanda { get => codiComanda; set => SetField(ref codiComanda, value); }
        public TipusDocumentEnum TipusDoc { get => tipusDoc; set => SetField(ref tipusDoc, value); }
        public DateTime Data { get => data; set => SetField(ref data, value); }
        public DateTime DataEntrega { get => dataEntrega; set => SetField(ref dataEntrega, value); }
        /// <summary>
        /// Estat and CodiComanda are not in ComandaVentaAddCmd; the demo order starts as
        /// EstatsDocumentEnum.Pendent with number 1.
        /// </summary>
        public EstatsDocumentEnum Estat { get => estat; set => SetField(ref estat, value); }
        public int CodiMagatzem { get => codiMagatzem; set => SetField(ref codiMagatzem, value); }
        /// <summary>
        /// On the demo order, the client and the codes below it repeat client 1's defaults, such as
        /// CodiFormaPago R30, CodiTarifa 1 and CodiMoneda EUR.
        /// </summary>
        public int CodiClient { get => codiClient; set => SetField(ref codiClient, value); }
        public int CodiCreditor { get => codiCreditor; set => SetField(ref codiCreditor, value); }
        public int CodiRepresentant { get => codiRepresentant; set => SetField(ref codiRepresentant, value); }
        public string CodiFormaPago { get => codiFormaPago; set => SetField(ref codiFormaPago, value); }
        public int CodiTarifa { get => codiTarifa; set => SetField(ref codiTarifa, value); }
        public PortsEnum Ports { get => ports; set => SetField(ref ports, value); }
        public string CodiMoneda { get => codiMoneda; set => SetField(ref codiMoneda, value); }
        public decimal CanviDivisa { get => canviDivisa; set => SetField(ref canviDivisa, value); }
        public string Frequencia { get => frequencia; set => SetField(ref frequencia, value); }
        public string Referencia { get => referencia; set => SetField(ref referencia, value); }
        public int Bultos { get => bultos; set => SetField(ref bultos, value); }
        public string Notes { get => notes; set => SetField(ref notes, value); }
        public int CodiModalitatIva { get => codiModalitatIva; set => SetField(ref codiModalitatIva, value); }
        /// <summary>
        /// CodiAdreca selects one of the client's addresses, while the Envio fields hold their own
        /// values; the demo order fills them from address 1 of client 1.
        /// </summary>
        public int CodiAdreca { get => codiAdreca; set => SetField(ref codiAdreca, value); }
        public string NomEnvio { get => nomEnvio; set => SetField(ref nomEnvio, value); }
        public string Nom2Envio { get => nom2Envio; set => SetField(ref nom2Envio, value); }
        public string DirEnvio { get => dirEnvio; set => SetField(ref dirEnvio, value); }
        public string Dir2Envio { get => dir2Envio; set => SetField(ref dir2Envio, value); }
        public string CodiPostalEnvio { get => codiPostalEnvio; set => SetField(ref codiPostalEnvio, value); }
        public string PoblacioEnvio { get => poblacioEnvio; set => SetField(ref poblacioEnvio, value); }
        public string ProvinciaEnvio { get => provinciaEnvio; set => SetField(ref provinciaEnvio, value); }
        public string CodiPaisEnvio { get => codiPaisEnvio; set => SetField(ref codiPaisEnvio, value); }
        public decimal DescompteEspecial { get => descompteEspecial; set => SetField(ref descompteEspecial, value); }
        public decimal DescompteProntoPago { get => descompteProntoPago; set => SetField(ref descompteProntoPago, value); }
        public decimal ImportIrpf { get => importIrpf; set => SetField(ref importIrpf, value); }
        public decimal ImportPorts { get => importPorts; set => SetField(ref importPorts, value); }
        public decimal ImportBrutAmbDivisa { get => importBrutAmbDivisa; set => SetField(ref importBrutAmbDivisa, value); }
        public decimal DescompteEspecialAmbDivisa { get => descompteEspecialAmbDivisa; set => SetField(ref descompteEspecialAmbDivisa, value); }
        public decimal DescompteProntoPagoAmbDivisa { get => descompteProntoPagoAmbDivisa; set => SetField(ref descompteProntoPagoAmbDivisa, value); }
        public decimal PortsAmbDivisa { get => portsAmbDivisa; set => SetField(ref portsAmbDivisa, value); }
        public decimal SumaBasesAmbDivisa { get => sumaBasesAmbDivisa; set => SetField(ref sumaBasesAmbDivisa, value); }
        public decimal SumaIvaAmbDivisa { get => sumaIvaAmbDivisa; set => SetField(ref sumaIvaAmbDivisa, value); }
        public decimal SumaRecarrecAmbDivisa { get => sumaRecarrecAmbDivisa; set => SetField(ref sumaRecarrecAmbDivisa, value); }
        public decimal IrpfAmbDivisa { get => irpfAmbDivisa; set => SetField(ref irpfAmbDivisa, value); }
        public decimal TotalAmbDivisa { get => totalAmbDivisa; set => SetField(ref totalAmbDivisa, value); }
        public decimal ImportBrut { get => importBrut; set => SetField(ref importBrut, value); }
        public decimal TotalDescompteEspecial { get => totalDescompteEspecial; set => SetField(ref totalDescompteEspecial, value); }
        public decimal TotalDescompteProntoPago { get => totalDescompteProntoPago; set => SetField(ref totalDescompteProntoPago, value); }
        public decimal SumaBases { get => sumaBases; set => SetField(ref sumaBases, value); }
        public decimal SumaIva { get => sumaIva; set => SetField(ref sumaIva, value); }
        public decimal SumaRecarrec { get => sumaRecarrec; set => SetField(ref sumaRecarrec, value); }
        public decimal ImportTotal { get => importTotal; set => SetField(ref importTotal, value); }
    }
}
