// Stand-in for the ERP's MyApp.Common.Enums: the enums the sales-order plug-in uses.
using System.ComponentModel.DataAnnotations;

namespace MyApp.Common.Enums;

// Open (savable and open to new lines) and closed are one value each, whatever name the caller uses.
public enum EstatsDocumentEnum
{
    Pendent = 0,
    PENDENT = 0,
    Active = 0,
    Validat = 1,
    Historic = 1
}

public enum TipusSerialEnum
{
    SENSE_CONTROL_UNITATS = 0,
    Cap = 0,
    EXPEDICIO_UN_PER_UNITAT = 1,
    EXPEDICIO_PER_LOT = 2
}

public enum FormAction
{
    New,
    Edit,
    NouModel,
    EditModel,
    CloneModel
}

public enum PortsEnum
{
    [Display(Name = "Pagats")] Pagats = 0,
    [Display(Name = "Deguts")] Deguts = 1
}

public class PortTypeWrapper
{
    public PortsEnum Type { get; set; }
    public string DisplayText { get; set; } = string.Empty;
}

public enum TipusImpresioEnum
{
    Directa,
    Vista_prèvia
}

public enum TipusDocumentEnum
{
    FacturaVenda,
    Comanda
}

// The plug-in only imports it (`using static`); none of its members is used.
public enum PopupTypeEnum
{
}
