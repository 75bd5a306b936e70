/*
 * Expresses a filter as an expression tree so that IQueryable.Where can translate it. And combines
 * two specifications into one that matches only rows both accept. The combination is built when
 * ToExpression is called, and each call rebuilds both sides.
 */
using System.Linq.Expressions;

namespace MyApp.ComandesVentaSharedStd.Specifications;

public abstract class Specification<T>
{
    public abstract Expression<Func<T, bool>> ToExpression();

    public Specification<T> And(Specification<T> other) => new AndSpecification<T>(this, other);
}

internal class AndSpecification<T>(Specification<T> left, Specification<T> right) : Specification<T>
{
    // Una sola expressió que EF pot traduir: el paràmetre de la dreta es substitueix pel de l'esquerra.
    public override Expression<Func<T, bool>> ToExpression()
    {
        var leftExpr = left.ToExpression();
        var rightExpr = right.ToExpression();
        // Example: left a => a.Servida == true and right b => b.KeyDoc == 5 become a => a.Servida
        // == true && a.KeyDoc == 5.
        var rightBody = new ParameterReplacer(rightExpr.Parameters[0], leftExpr.Parameters[0]).Visit(rightExpr.Body);
        return Expression.Lambda<Func<T, bool>>(Expression.AndAlso(leftExpr.Body, rightBody), leftExpr.Parameters[0]);
    }

    private class ParameterReplacer(ParameterExpression from, ParameterExpression to) : ExpressionVisitor
    {
        protected override Expression VisitParameter(ParameterExpression node) => node == from ? to : node;
    }
}
