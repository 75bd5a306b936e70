/*
 * A projection contract from ComandaVentaArticle to ExpedicioComandaVentaArticleDto; it declares
 * no members of its own.
 */
using Dotnetsvcs.Svc.Abstractions;
using MyApp.Domain.Entities;

namespace MyApp.ComandesVentaFormStd.Plugin.Projections;

public interface IComandaVentaArticleExpedicioTabularProjection : IProjection<ComandaVentaArticle, ExpedicioComandaVentaArticleDto>
{
}
