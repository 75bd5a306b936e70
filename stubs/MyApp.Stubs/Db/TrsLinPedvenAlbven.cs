// Stand-in for the ERP's Firebird stored procedure TRS_LIN_PEDVEN_ALBVEN (database logic SQLite cannot hold):
// moves one sales-order line to a delivery note. Run by DbCtxWrapper.ExecuteSqlRawAsync("EXECUTE PROCEDURE ...").
using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using MyApp.Domain.Entities;

namespace MyAppExt.Db.Contexts;

public partial class ExtendedAppDbContext
{
    // Inputs KEY_DOC, LIN_ORI, Q1_SERV, Q2_SERV, NSERIE_LOT, KD_ALB, NOU_ALB, DAR_SERV, CODI_USUARI, DATA_TREBALL;
    // outputs KD9 (delivery note key), RIG9 (its number), LIN9 (its line). Returns -1, as a procedure does.
    public async Task<int> TRS_LIN_PEDVEN_ALBVEN(IReadOnlyList<DbParameter> parameters)
    {
        var p = parameters.ToDictionary(x => x.ParameterName);
        var keyDoc = Convert.ToInt32(p["KEY_DOC"].Value);
        var linOri = Convert.ToInt32(p["LIN_ORI"].Value);
        var q1Serv = Convert.ToDecimal(p["Q1_SERV"].Value);
        var q2Serv = Convert.ToDecimal(p["Q2_SERV"].Value);
        var nSerieLot = p["NSERIE_LOT"].Value as string;
        var kdAlb = Convert.ToInt32(p["KD_ALB"].Value);
        var nouAlb = Convert.ToInt32(p["NOU_ALB"].Value) == 1;
        var darServ = Convert.ToInt32(p["DAR_SERV"].Value) == 1;
        var codiUsuari = Convert.ToInt32(p["CODI_USUARI"].Value);
        var dataTreball = Convert.ToDateTime(p["DATA_TREBALL"].Value);

        var linia = await Set<ComandaVentaArticle>().FindAsync(keyDoc, linOri)
                    ?? throw new InvalidOperationException($"TRS_LIN_PEDVEN_ALBVEN: la línia {linOri} de la comanda {keyDoc} no existeix.");
        var comanda = linia.ComandaVenta;

        AlbaraVenta albara;
        if (nouAlb)
        {
            var darrer = await Set<AlbaraVenta>()
                .Where(a => a.CodiEmpresa == comanda.CodiEmpresa && a.CodiExercici == comanda.CodiExercici && a.CodiSerie == comanda.CodiSerie)
                .MaxAsync(a => (int?)a.CodiAlbara) ?? 0;
            albara = new AlbaraVenta
            {
                CodiEmpresa = comanda.CodiEmpresa,
                CodiExercici = comanda.CodiExercici,
                CodiSerie = comanda.CodiSerie,
                CodiAlbara = darrer + 1,
                Data = dataTreball,
                CodiClient = comanda.CodiClient,
                CodiMoneda = comanda.CodiMoneda,
                CanviDivisa = comanda.CanviDivisa,
                CodiAdreca = comanda.CodiAdreca,
                NomEnvio = comanda.NomEnvio,
                Nom2Envio = comanda.Nom2Envio,
                DirEnvio = comanda.DirEnvio,
                Dir2Envio = comanda.Dir2Envio,
                CodiPostalEnvio = comanda.CodiPostalEnvio,
                PoblacioEnvio = comanda.PoblacioEnvio,
                ProvinciaEnvio = comanda.ProvinciaEnvio,
                CodiPaisEnvio = comanda.CodiPaisEnvio,
                CodiUsuari = codiUsuari
            };
            Add(albara);
        }
        else
        {
            albara = await Set<AlbaraVenta>().FindAsync(kdAlb)
                     ?? throw new InvalidOperationException($"TRS_LIN_PEDVEN_ALBVEN: l'albarà {kdAlb} no existeix.");
        }

        var liniaAlbara = new AlbaraVentaArticle
        {
            Linia = albara.Articles.Count == 0 ? 1 : albara.Articles.Max(a => a.Linia) + 1,
            CodiArticle = linia.CodiArticle,
            Descripcio = linia.Descripcio,
            TipusUnitat = linia.TipusUnitat,
            Quantitat1 = q1Serv,
            Quantitat2 = q2Serv,
            PreuDivisa = linia.PreuDivisa,
            DescompteUnitat = linia.DescompteUnitat,
            PercentDescompte1 = linia.PercentDescompte1,
            PercentDescompte2 = linia.PercentDescompte2,
            CodiTipusIva = linia.CodiTipusIva,
            NumSerieLot = nSerieLot,
            KeyDocComanda = keyDoc,
            LiniaComanda = linOri
        };
        albara.Articles.Add(liniaAlbara);

        linia.Quantitat1Pendent -= q1Serv;
        linia.Quantitat2Pendent -= q2Serv;
        if (darServ || (linia.Quantitat1Pendent <= 0 && linia.Quantitat2Pendent <= 0))
            linia.Servida = true;

        await SaveChangesAsync();

        p["KD9"].Value = albara.KeyDoc;
        p["RIG9"].Value = albara.CodiAlbara;
        p["LIN9"].Value = liniaAlbara.Linia;
        return -1;
    }
}
