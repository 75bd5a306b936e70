/*
 * Serves the article-line grid of a sales order: it loads the lines of one document and deletes
 * single lines, sending each request to MediatR as a query or a command. Key field names come from
 * the base facade. Both data calls are tied to a document through the keyDoc integer.
 */
using AutoMapper;
using MediatR;
using Microsoft.AspNetCore.Http;
using MyApp.ComandesVentaFormStd.Plugin.Commands.Delete;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using MyApp.ComandesVentaFormStd.Plugin.Queries;
using MyApp.Common.Wrapper;
using MyApp.Common.Wrapper.Fault;
using MyApp.Facade.UI;
using MyApp.Facade.UI.Abstractions.Infrastructure;

namespace MyApp.ComandesVentaFormStd.Plugin.Facade
{
    public class ComandaVentaArticleGridFacade : GeneralFacade, IComandaVentaArticleGridFacade
    {
        private IMediator mediator { get; set; }

        public ComandaVentaArticleGridFacade(
            IMediator mediator,
            IServiceProvider provider,
            IHttpContextAccessor ctxAccessor,
            Application.Infrastructure.Auth.ISessioInfoService sessioInfoService)
            : base(provider, ctxAccessor, sessioInfoService)
        {
            // Construction fails at once with a plain Exception when no mediator is supplied,
            // because every data call below goes through it.
            this.mediator = mediator ?? throw new System.Exception("Mediator not injected!");
        }

        public async Task<IReadOnlyList<string>> GetPKeyFieldsAsync(string entityType)
        {
            return await GetKeyFieldNameAsync(entityType);
        }

        // Overload amb keyDoc (per a la grid filtrada per document)
        public async Task<IQueryable<ComandaVentaArticleTabularDto>> LoadDataSourceAsync(int keyDoc)
        {
            Result<IQueryable<ComandaVentaArticleTabularDto>> result =
                await mediator.Send(new GetComandaVentaArticlesTabularQuery(keyDoc));

            // Only Data reaches the caller; the Result wrapper around it is dropped here.
            return result.Data;
        }

        // Overload per esborrar tret de la interfície tipada
        public async Task<Result<int>> DeleteItemAsync(int keyDoc, int linia)
        {
            // A line is identified by keyDoc plus linia, and the whole Result<int> is returned.
            return await mediator.Send(new ComandaVentaArticleDeleteCmd(keyDoc, linia));
        }

        public void Dispose()
        {
        }
    }
}
