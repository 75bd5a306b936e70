/*
 * Serves the shipment grid of a sales order: it loads the lines of one document as
 * ExpedicioComandaVentaArticleDto items and sends a list of those items to the Expedir command,
 * each step going through MediatR. Key field names are resolved by the base facade. The load and
 * the action both take the document's keyDoc.
 */
using AutoMapper;
using MediatR;
using Microsoft.AspNetCore.Http;
using MyApp.ComandesVentaFormStd.Plugin.Commands.Delete;
using MyApp.ComandesVentaFormStd.Plugin.Commands.Expedir;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using MyApp.ComandesVentaFormStd.Plugin.Queries;
using MyApp.Common.Wrapper;
using MyApp.Common.Wrapper.Fault;
using MyApp.Facade.UI;
using MyApp.Facade.UI.Abstractions.Infrastructure;

namespace MyApp.ComandesVentaFormStd.Plugin.Facade
{
    public class ComandaVentaExpedicioGridFacade : GeneralFacade, IComandaVentaExpedicioGridFacade
    {
        private IMediator mediator { get; set; }

        public ComandaVentaExpedicioGridFacade(
            IMediator mediator,
            IServiceProvider provider,
            IHttpContextAccessor ctxAccessor,
            Application.Infrastructure.Auth.ISessioInfoService sessioInfoService)
            : base(provider, ctxAccessor, sessioInfoService)
        {
            // Construction fails at once with a plain Exception when no mediator is supplied,
            // since the load and the action both depend on it.
            this.mediator = mediator ?? throw new System.Exception("Mediator not injected!");
        }

        public async Task<IReadOnlyList<string>> GetPKeyFieldsAsync(string entityType)
        {
            return await GetKeyFieldNameAsync(entityType);
        }

        // Overload amb keyDoc (interfície tipada)
        public async Task<IQueryable<ExpedicioComandaVentaArticleDto>> LoadDataSourceAsync(int keyDoc)
        {
            Result<IQueryable<ExpedicioComandaVentaArticleDto>> result =
                await mediator.Send(new GetComandaVentaExpedicioTabularQuery(keyDoc));

            // Only Data is handed back, so the Result wrapper never reaches the grid on load.
            return result.Data;
        }

        // Acció específica: Expedir a Albarà
        public async Task<Result<ComandaVentaExpedirCmdResponse>> ExpedirAAlbaraAsync(
            int keyDoc,
            IList<ExpedicioComandaVentaArticleDto> articlesAExpedir)
        {
            // Unlike the load, this returns the full Result, so the caller gets the
            // ComandaVentaExpedirCmdResponse together with any fault it carries. The list is
            // passed as given, with the same DTO type that the load returns.
            return await mediator.Send(new ComandaVentaExpedirCmd(keyDoc, articlesAExpedir));
        }

        public void Dispose()
        {
        }
    }
}
