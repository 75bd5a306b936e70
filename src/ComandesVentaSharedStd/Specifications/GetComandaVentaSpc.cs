/*
 * Matches ComandaVenta rows whose KeyDoc equals the keyDoc given to the constructor.
 */
using System.Linq.Expressions;
using MyApp.Domain.Entities;

namespace MyApp.ComandesVentaSharedStd.Specifications;

public class GetComandaVentaSpc(int keyDoc) : Specification<ComandaVenta>
{
    public override Expression<Func<ComandaVenta, bool>> ToExpression() => c => c.KeyDoc == keyDoc;
}
