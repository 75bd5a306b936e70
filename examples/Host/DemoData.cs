// Demo data of the host's SQLite database (the ERP's own data stands in here): seeded once, when there is no company.
using MyApp.Common.Enums;
using MyApp.Domain.Entities;
using MyAppExt.Db.Contexts;

namespace Host;

/// <summary>
/// Seeds one company with its reference data, two clients and one pending order with two lines.
/// Program calls it once at startup, after EnsureCreated.
/// </summary>
public static class DemoData
{
    public static void SeedIfEmpty(ExtendedAppDbContext db)
    {
        // Any Empresa row skips the whole seed. The first SaveChanges already writes the company,
        // so a later run never adds an order that is missing.
        if (db.Set<Empresa>().Any()) return;

        // Today is read once, so every date below comes from the same day: the special price runs
        // from a month ago to a year ahead, and the order is dated today with delivery a week
        // later.
        var avui = DateTime.Today;
        // Every master row that the order and clients point to is added here, with codes that
        // refer to each other. For example, client 2 uses USD and CodiModalitatIva 2, the mode
        // flagged AmbRecarrec. PORT01 gets three SerieLot rows of stock 1, and OLI01 gets two lots
        // of 120 and 80.
        db.AddRange(
            new Moneda { CodiMoneda = "EUR", NomMoneda = "Euro", DecimalPreu = 2, DecimalImport = 2 },
            new Moneda { CodiMoneda = "USD", NomMoneda = "Dòlar EUA", DecimalPreu = 3, DecimalImport = 2 },
            new Empresa { CodiEmpresa = 1, NomEmpresa = "Empresa Demo SL", CodiMoneda = "EUR" },
            new MonedaCanvi { CodiEmpresa = 1, CodiMoneda = "EUR", Canvi = 1m },
            new MonedaCanvi { CodiEmpresa = 1, CodiMoneda = "USD", Canvi = 0.92m },
            new Magatzem { CodiEmpresa = 1, CodiMagatzem = 1, NomMagatzem = "Magatzem central" },
            new FormaPago { CodiFormaPago = "CO", NomFormaPago = "Comptat" },
            new FormaPago { CodiFormaPago = "R30", NomFormaPago = "Rebut a 30 dies" },
            new Representant { CodiRepresentant = 1, NomRepresentant = "Jordi Puig" },
            new Representant { CodiRepresentant = 2, NomRepresentant = "Marta Soler" },
            new Creditor { CodiCreditor = 1, NomCreditor = "Transports Ràpids" },
            new Creditor { CodiCreditor = 2, NomCreditor = "Agència Nord" },
            new Tarifa { CodiTarifa = 1, NomTarifa = "General" },
            new Tarifa { CodiTarifa = 2, NomTarifa = "Majorista" },
            new ModalitatIva { CodiModalitatIva = 1, NomModalitatIva = "Règim general" },
            new ModalitatIva { CodiModalitatIva = 2, NomModalitatIva = "Recàrrec d'equivalència", AmbRecarrec = true },
            new Pais { CodiPais = "ES", NomPais = "Espanya" },
            new Pais { CodiPais = "FR", NomPais = "França" },
            new TipusIva { CodiTipusIva = 1, NomIva = "General 21 %", PercentIva = 21m, PercentRecarrec = 5.2m },
            new TipusIva { CodiTipusIva = 2, NomIva = "Reduït 10 %", PercentIva = 10m, PercentRecarrec = 1.4m },
            new TipusIva { CodiTipusIva = 3, NomIva = "Superreduït 4 %", PercentIva = 4m, PercentRecarrec = 0.5m },
            new Article { CodiEmpresa = 1, CodiArticle = "CAD01", NomArticle = "Cadira de fusta", CodiFamilia = "MOB", CodiUnitatArticle = "UN", PreuCostMig = 18m, CodiTipusIva = 1, CodiTipusSerial = TipusSerialEnum.Cap },
            new Article { CodiEmpresa = 1, CodiArticle = "PORT01", NomArticle = "Portàtil 14\"", CodiFamilia = "INF", CodiUnitatArticle = "UN", PreuCostMig = 540m, CodiTipusIva = 1, CodiTipusSerial = TipusSerialEnum.EXPEDICIO_UN_PER_UNITAT },
            new Article { CodiEmpresa = 1, CodiArticle = "OLI01", NomArticle = "Oli d'oliva 1 l", CodiFamilia = "ALI", CodiUnitatArticle = "L", PreuCostMig = 6.4m, CodiTipusIva = 3, CodiTipusSerial = TipusSerialEnum.EXPEDICIO_PER_LOT },
            new Article { CodiEmpresa = 1, CodiArticle = "LLI01", NomArticle = "Llibre de receptes", CodiFamilia = "LLI", CodiUnitatArticle = "UN", PreuCostMig = 9m, CodiTipusIva = 2, CodiTipusSerial = TipusSerialEnum.Cap },
            new SerieLot { CodiEmpresa = 1, CodiArticle = "PORT01", CodiMagatzem = 1, CodiSerieLot = "SN-0001", Existencies = 1 },
            new SerieLot { CodiEmpresa = 1, CodiArticle = "PORT01", CodiMagatzem = 1, CodiSerieLot = "SN-0002", Existencies = 1 },
            new SerieLot { CodiEmpresa = 1, CodiArticle = "PORT01", CodiMagatzem = 1, CodiSerieLot = "SN-0003", Existencies = 1 },
            new SerieLot { CodiEmpresa = 1, CodiArticle = "OLI01", CodiMagatzem = 1, CodiSerieLot = "LOT-A", Existencies = 120 },
            new SerieLot { CodiEmpresa = 1, CodiArticle = "OLI01", CodiMagatzem = 1, CodiSerieLot = "LOT-B", Existencies = 80 },
            new Client
            {
                CodiEmpresa = 1, CodiClient = 1, NomClient = "Botiga Montseny SL", CodiFormaPago = "R30", CodiMoneda = "EUR",
                Ports = PortsEnum.Pagats, CodiModalitatIva = 1, CodiTarifa = 1, CodiRepresentant = 1, CodiCreditor = 1,
                Frequencia = "Setmanal", CodiAdreca = 1,
                Adreces =
                [
                    Adreca(1, 1, "Botiga Montseny SL", "C. Major, 12", "08001", "Barcelona", "Barcelona", "ES"),
                    Adreca(1, 2, "Botiga Montseny - Magatzem", "Pol. Ind. Can Roca, 3", "08400", "Granollers", "Barcelona", "ES")
                ],
                PreusEspecials =
                [
                    new PreuEspecial
                    {
                        // Special price for client 1 on CAD01: 35, with 5 in PorDte1 and 2 in
                        // PorComis, valid from a month before today to a year after. The demo
                        // order's CAD01 line passes the same figures.
                        CodiEmpresa = 1, CodiClient = 1, CodiArticle = "CAD01", CodiMoneda = "EUR", DataIni = avui.AddMonths(-1),
                        DataFin = avui.AddYears(1), Preu = 35m, DteUnit = 0m, PorDte1 = 5m, PorDte2 = 0m, PorComis = 2m
                    }
                ]
            },
            new Client
            {
                CodiEmpresa = 1, CodiClient = 2, NomClient = "Maison Pyrénées SARL", CodiFormaPago = "CO", CodiMoneda = "USD",
                Ports = PortsEnum.Deguts, CodiModalitatIva = 2, CodiTarifa = 2, CodiRepresentant = 2, CodiCreditor = 2,
                Frequencia = "Mensual", CodiAdreca = 1,
                Adreces =
                [
                    Adreca(2, 1, "Maison Pyrénées SARL", "Rue de la Paix, 5", "66000", "Perpinyà", "Pirineus Orientals", "FR"),
                    Adreca(2, 2, "Maison Pyrénées - Dépôt", "Av. de Catalogne, 40", "66100", "Perpinyà", "Pirineus Orientals", "FR")
                ]
            });
        // Masters are written in their own save, so the order added next refers only to rows
        // already in the database.
        db.SaveChanges();

        // The header mirrors client 1: CodiFormaPago R30, CodiTarifa 1, and EUR at CanviDivisa 1
        // as in EUR's MonedaCanvi row, with shipping fields copied from its address 1.
        // CodiExercici is the current year, and KeyDoc is left unset in this initializer.
        var comanda = new ComandaVenta
        {
            Id = Guid.NewGuid(), CodiEmpresa = 1, CodiCanal = 1, CodiSerie = "A", CodiExercici = avui.Year, CodiComanda = 1,
            TipusDoc = TipusDocumentEnum.Comanda, Data = avui, DataEntrega = avui.AddDays(7), Estat = EstatsDocumentEnum.Pendent,
            CodiMagatzem = 1, CodiClient = 1, CodiCreditor = 1, CodiRepresentant = 1, CodiFormaPago = "R30", CodiTarifa = 1,
            Ports = PortsEnum.Pagats, CodiMoneda = "EUR", CanviDivisa = 1m, Frequencia = "Setmanal", Referencia = "DEMO-1",
            Bultos = 2, Notes = "Comanda de demostració", CodiModalitatIva = 1, CodiAdreca = 1,
            NomEnvio = "Botiga Montseny SL", DirEnvio = "C. Major, 12", CodiPostalEnvio = "08001", PoblacioEnvio = "Barcelona",
            ProvinciaEnvio = "Barcelona", CodiPaisEnvio = "ES", DescompteEspecial = 0.05m, DescompteProntoPago = 0.02m,
            ImportIrpf = 0m, ImportPorts = 12m
        };
        db.Add(comanda);
        // The header is saved on its own before any line is added, and the lines then go in a
        // third save.
        db.SaveChanges();

        // Quantities 4 and 4 at 35, with 5 and 2, repeat client 1's special price for CAD01, and
        // tax type 1 is CAD01's own CodiTipusIva.
        comanda.AfegirArticle("CAD01", "MOB", "UN", "Cadira de fusta", TipusSerialEnum.Cap, "", 4, 4, 35m, 0m, 5m, 0m, 2m, 1, "", false);
        // LLI01 has no special price, so the price 15 is given directly with the other amounts at
        // 0, and tax type 2 matches the article's CodiTipusIva.
        comanda.AfegirArticle("LLI01", "LLI", "UN", "Llibre de receptes", TipusSerialEnum.Cap, "", 10, 10, 15m, 0m, 0m, 0m, 0m, 2, "", false);
        db.SaveChanges();
    }

    /// <summary>
    /// Builds a company-1 address whose CodiTarifa, CodiRepresentant and CodiCreditor all equal the
    /// client code. For example, Adreca(2, 1, ...) gets 2 for all three, matching client 2's own
    /// codes.
    /// </summary>
    private static ClientAdreca Adreca(int codiClient, int codiAdreca, string nom, string dir, string codiPostal,
        string poblacio, string provincia, string codiPais) =>
        new()
        {
            CodiEmpresa = 1, CodiClient = codiClient, CodiAdreca = codiAdreca, NomEnvio = nom, DirEnvio = dir,
            CodiPostalEnvio = codiPostal, PoblacioEnvio = poblacio, ProvinciaEnvio = provincia, CodiPaisEnvio = codiPais,
            CodiTarifa = codiClient, CodiRepresentant = codiClient, CodiCreditor = codiClient
        };
}
