/*
 * Matches ComandaVentaArticle rows whose KeyDoc equals keyDoc; the tabular articles query filters
 * with it.
 */
using System.Linq.Expressions;
using MyApp.Domain.Entities;

namespace MyApp.ComandesVentaSharedStd.Specifications;

public class GetComandaVentaArticlesSpc(int keyDoc) : Specification<ComandaVentaArticle>
{
    public override Expression<Func<ComandaVentaArticle, bool>> ToExpression() => a => a.KeyDoc == keyDoc;
}
