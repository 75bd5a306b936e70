/*
 * Builds a plain-text report of sales orders. It loads every order whose KeyDoc is in the given
 * list, and for each one it adds a header line, a client line, one line per article in line-number
 * order, and a total line. The query has no OrderBy, so orders come in the order the database
 * returns them. An empty list yields a report with no lines.
 */
using System.Globalization;
using DevExpress.XtraReports.UI;
using Microsoft.EntityFrameworkCore;
using MyApp.ReportPlugin.Abstractions;
using MyAppExt.Db.Contexts;

namespace Host;

// Stand-in for the ERP's order report plug-in: the order's number, date, client and lines, read from the database.
public class ComandaVentaReportPlugin(DbContextOptions<ExtendedAppDbContext> options) : IComandaVentaReportPlugin
{
    public async Task<XtraReport> GetReportAsync(List<int> keyDocs)
    {
        using var db = new ExtendedAppDbContext(options);
        var report = new XtraReport { Name = "Comanda de venda" };
        foreach (var comanda in await db.Set<MyApp.Domain.Entities.ComandaVenta>().Where(c => keyDocs.Contains(c.KeyDoc)).ToListAsync())
        {
            // Amounts use the currency's DecimalImport: a value of 2 gives the format "N2", so 35m
            // prints with two decimals, using the current culture's separators.
            var decimals = "N" + comanda.Moneda.DecimalImport;
            report.Lines.Add($"Comanda {comanda.CodiSerie}/{comanda.CodiComanda} - {comanda.Data.ToString("d", CultureInfo.CurrentCulture)}");
            report.Lines.Add($"Client {comanda.CodiClient} - {comanda.Client.NomClient}");
            foreach (var linia in comanda.Articles.OrderBy(a => a.Linia))
                report.Lines.Add($"{linia.Linia} {linia.CodiArticle} {linia.Descripcio} {linia.Quantitat2} x {linia.PreuDivisa.ToString(decimals)} = {linia.ImportLinia.ToString(decimals)}");
            report.Lines.Add($"Total {comanda.TotalAmbDivisa.ToString(decimals)} {comanda.CodiMoneda}");
        }
        return report;
    }
}
