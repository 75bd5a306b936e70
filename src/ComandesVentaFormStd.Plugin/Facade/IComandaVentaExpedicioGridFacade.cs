/*
 * Defines the data operations of the expedir grid. It queries an order's lines by keyDoc and sends
 * the selected list for expedir a albarà, returning a wrapped response.
 */
using MyApp.Common.Wrapper;
using MyApp.ComandesVentaFormStd.Plugin.Commands.Expedir;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using MyApp.Facade.UI.Abstractions.Infrastructure;
namespace MyApp.ComandesVentaFormStd.Plugin.Facade;

public interface IComandaVentaExpedicioGridFacade : IGridFacade<ExpedicioComandaVentaArticleDto>
{
    Task<IQueryable<ExpedicioComandaVentaArticleDto>> LoadDataSourceAsync(int keyDoc);

    Task<Result<ComandaVentaExpedirCmdResponse>> ExpedirAAlbaraAsync(int keyDoc, IList<ExpedicioComandaVentaArticleDto> articlesAExpedir);
 }
