/*
 * Carries company, order key and article code to request an article's sales-order data.
 */
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using MyApp.Common.Wrapper;
using MediatR;

namespace MyApp.ComandesVentaFormStd.Plugin.Queries;

public record GetArticleForComandaVentaQuery(int CodiEmpresa, int KeyDoc, string CodiArticle) : IRequest<Result<ArticleDocumentVentaDto>>
{

}
