/*
 * Matches ComandaVentaArticle rows whose Servida flag equals the constructor's servida value,
 * whether true or false.
 */
using System.Linq.Expressions;
using MyApp.Domain.Entities;

namespace MyApp.ComandesVentaSharedStd.Specifications;

public class GetComandaVentaArticlesPerServitSpc(bool servida) : Specification<ComandaVentaArticle>
{
    public override Expression<Func<ComandaVentaArticle, bool>> ToExpression() => a => a.Servida == servida;
}
