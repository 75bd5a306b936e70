/*
 * Defines the service that generates an albarà from selected sales-order lines for a user and work
 * date, returning an int.
 */
using MyApp.ComandesVentaFormStd.Plugin.Projections;

namespace MyApp.ComandesVentaFormStd.Plugin.Services;

public interface IGenerarAlbaraSegonsComandaVentaSvc
{
    Task<int> DoAsync(int keyDoc, IList<ExpedicioComandaVentaArticleDto> articlesAExpedir,
        int codiUsuari, DateTime dataTreball, CancellationToken cancellationToken);
}
