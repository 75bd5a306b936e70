/*
 * Supplies the expression that turns a ComandaVentaArticle into an
 * ExpedicioComandaVentaArticleDto, copying the key, line, article, description, unit, serial or
 * lot, and both pending quantities. The result is an expression tree rather than a compiled
 * delegate, so a LINQ provider can fold it into a query's select clause.
 */
using MyApp.Domain.Entities;
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.Svc.Abstractions;
using System.Linq.Expressions;
namespace MyApp.ComandesVentaFormStd.Plugin.Projections;
public class ComandaVentaArticleExpedicioTabularProjection : IProjection<ComandaVentaArticle, ExpedicioComandaVentaArticleDto>, IComandaVentaArticleExpedicioTabularProjection
{
    public async Task<Expression<Func<ComandaVentaArticle, ExpedicioComandaVentaArticleDto>>> GetToDtoDataAsync(
                                                        IDbCtxWrapper ctx)
    {
        //Aquí no cal utilitzar el context
        return await Task.Factory.StartNew<Expression<Func<ComandaVentaArticle, ExpedicioComandaVentaArticleDto>>>(() =>
        {
            // Only plain member-to-member assignments appear, which keeps the expression
            // translatable when a query provider uses it in Select.
            return article => new ExpedicioComandaVentaArticleDto()
            {
                KeyDoc = article.KeyDoc,
                Linia = article.Linia,
                CodiArticle = article.CodiArticle,
                Descripcio = article.Descripcio,
                TipusUnitat = article.TipusUnitat,
                NumSerieLot = article.NumSerieLot,
                Quantitat1Pendent = article.Quantitat1Pendent,
                Quantitat2Pendent = article.Quantitat2Pendent
            };
        });

    }

    /// <summary>
    /// The projection holds no resources, so disposal has nothing to release.
    /// </summary>
    public void Dispose()
    {

    }

}
