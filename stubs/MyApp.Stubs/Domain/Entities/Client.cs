// Stand-in for the ERP's customer entities (MyApp.Domain.Entities): client, its delivery addresses and special prices.
using MyApp.Common.Enums;
using MyApp.Domain.Contracts;

namespace MyApp.Domain.Entities;

public class Client : IDbEntity
{
    public int CodiEmpresa { get; set; }
    public int CodiClient { get; set; }
    public string NomClient { get; set; }
    public string? CodiFormaPago { get; set; }
    public string CodiMoneda { get; set; }
    public PortsEnum Ports { get; set; }
    public int CodiModalitatIva { get; set; }
    public int CodiTarifa { get; set; }
    public int CodiRepresentant { get; set; }
    public int CodiCreditor { get; set; }
    public string? Frequencia { get; set; }
    public int CodiAdreca { get; set; }   // default delivery address
    public virtual ICollection<ClientAdreca> Adreces { get; set; } = new List<ClientAdreca>();
    public virtual ICollection<PreuEspecial> PreusEspecials { get; set; } = new List<PreuEspecial>();
}

public class ClientAdreca : IDbEntity
{
    public int CodiEmpresa { get; set; }
    public int CodiClient { get; set; }
    public int CodiAdreca { get; set; }
    public string? NomEnvio { get; set; }
    public string? Nom2Envio { get; set; }
    public string? DirEnvio { get; set; }
    public string? Dir2Envio { get; set; }
    public string? CodiPostalEnvio { get; set; }
    public string? PoblacioEnvio { get; set; }
    public string? ProvinciaEnvio { get; set; }
    public string? CodiPaisEnvio { get; set; }
    public int CodiTarifa { get; set; }
    public int CodiRepresentant { get; set; }
    public int CodiCreditor { get; set; }
}

// A client's price for an article in a currency between two dates (discount percentages are percent numbers).
public class PreuEspecial : IDbEntity
{
    public int CodiEmpresa { get; set; }
    public int CodiClient { get; set; }
    public string CodiArticle { get; set; }
    public string CodiMoneda { get; set; }
    public DateTime DataIni { get; set; }
    public DateTime DataFin { get; set; }
    public decimal Preu { get; set; }
    public decimal DteUnit { get; set; }
    public decimal PorDte1 { get; set; }
    public decimal PorDte2 { get; set; }
    public decimal PorComis { get; set; }
}
