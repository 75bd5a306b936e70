// Stand-in for the ERP's master-data entities (MyApp.Domain.Entities): company, currencies, warehouse,
// payment methods, sales reps, agencies, tariffs, IVA modes and types, countries.
using MyApp.Domain.Contracts;

namespace MyApp.Domain.Entities;

public class Empresa : IDbEntity
{
    public int CodiEmpresa { get; set; }
    public string NomEmpresa { get; set; }
    public string CodiMoneda { get; set; }
    public virtual Moneda Moneda { get; set; }
}

public class Moneda : IDbEntity
{
    public string CodiMoneda { get; set; }
    public string NomMoneda { get; set; }
    public int DecimalPreu { get; set; }
    public int DecimalImport { get; set; }
}

// Exchange rate of a document currency for a company: amount in the company's currency = amount x Canvi.
public class MonedaCanvi : IDbEntity
{
    public int CodiEmpresa { get; set; }
    public string CodiMoneda { get; set; }
    public decimal Canvi { get; set; }
}

public class Magatzem : IDbEntity
{
    public int CodiEmpresa { get; set; }
    public int CodiMagatzem { get; set; }
    public string NomMagatzem { get; set; }
}

public class FormaPago : IDbEntity
{
    public string CodiFormaPago { get; set; }
    public string NomFormaPago { get; set; }
}

public class Representant : IDbEntity
{
    public int CodiRepresentant { get; set; }
    public string NomRepresentant { get; set; }
}

// The "agència" (carrier).
public class Creditor : IDbEntity
{
    public int CodiCreditor { get; set; }
    public string NomCreditor { get; set; }
}

public class Tarifa : IDbEntity
{
    public int CodiTarifa { get; set; }
    public string NomTarifa { get; set; }
}

public class ModalitatIva : IDbEntity
{
    public int CodiModalitatIva { get; set; }
    public string NomModalitatIva { get; set; }
    public bool AmbRecarrec { get; set; }   // the regime charges the recàrrec d'equivalència
}

public class Pais : IDbEntity
{
    public string CodiPais { get; set; }
    public string NomPais { get; set; }
}

// PercentIva and PercentRecarrec are percent numbers (21 = 21 %).
public class TipusIva : IDbEntity
{
    public int CodiTipusIva { get; set; }
    public string NomIva { get; set; }
    public decimal PercentIva { get; set; }
    public decimal PercentRecarrec { get; set; }
}
