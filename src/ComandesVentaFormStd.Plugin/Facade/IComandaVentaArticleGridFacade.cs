/*
 * Defines the data operations of the article-line grid: querying an order's lines by keyDoc and
 * deleting one line.
 */
using MyApp.Common.Wrapper;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using MyApp.Facade.UI.Abstractions.Infrastructure;

namespace MyApp.ComandesVentaFormStd.Plugin.Facade;

public interface IComandaVentaArticleGridFacade : IGridFacade<ComandaVentaArticleTabularDto>
{
    Task<IQueryable<ComandaVentaArticleTabularDto>> LoadDataSourceAsync(int keyDoc);
    Task<Result<int>> DeleteItemAsync(int keyDoc, int linia);
}
