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
            return dto => new ExpedicioComandaVentaArticleDto()
            {
                KeyDoc = dto.KeyDoc,
                Linia = dto.Linia,
                CodiArticle = dto.CodiArticle,
                Descripcio = dto.Descripcio,
                TipusUnitat = dto.TipusUnitat,
                NumSerieLot = dto.NumSerieLot,
                Quantitat1Pendent = dto.Quantitat1Pendent,
                Quantitat2Pendent = dto.Quantitat2Pendent
            };
        });

    }

    public void Dispose()
    {

    }

}
