/*
 * Serves a ComandaVentaArticleModel form by turning each UI call into a single MediatR send.
 * New-line models are built locally, while edit models and article data come from queries, and
 * only the query's Data is handed back. Add and save map the model with AutoMapper into a command
 * and return that command's whole Result, so callers see write failures but not read failures.
 */
using AutoMapper;
using MediatR;
using Microsoft.AspNetCore.Http;
using MyApp.Application.Infrastructure.Auth;
using MyApp.ComandesVentaFormStd.Plugin.Commands.Edit;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using MyApp.ComandesVentaFormStd.Plugin.Queries;
using MyApp.ComandesVentaSharedStd.Projections;
using MyApp.Facade.UI;
using System;
using System.Threading.Tasks;

namespace MyApp.ComandesVentaFormStd.Plugin.Facade
{
    
    public class ComandaVentaArticleFormFacade : GeneralFacade, IComandaVentaArticleFormFacade
    {
        private IMediator mediator { get; set; }        
        private IMapper mapper { get; set; }

        /// <summary>
        /// Both dependencies are required, and a null mediator or mapper fails construction with a
        /// plain Exception. provider, ctxAccessor and sessioInfoService are passed to GeneralFacade
        /// unchecked.
        /// </summary>
        public ComandaVentaArticleFormFacade(IMediator mediator, IMapper mapper, IServiceProvider provider, IHttpContextAccessor ctxAccessor, ISessioInfoService sessioInfoService) : base(provider, ctxAccessor, sessioInfoService)
        {
            this.mediator = mediator ?? throw new Exception("Mediator not injected!");
            this.mapper = mapper ?? throw new Exception("Mapper not injected!");
        }
        
        public async Task<ComandaVentaArticleModel> InitNouModelAsync(ComandaVentaPkeysDto comandaVentaPkeysDto)
        {
            // Nothing here is asynchronous; awaiting a completed task only lets the method keep
            // its async Task signature.
            await Task.CompletedTask;
            ComandaVentaArticleModel model = new ComandaVentaArticleModel();
            // Only KeyDoc is copied from the keys, and every other field keeps the model's
            // defaults, so the new line starts blank under that document.
            model.KeyDoc = comandaVentaPkeysDto.KeyDoc;
            return model;
        }
        public async Task<ComandaVentaArticleModel> InitEditModelAsync(int keyDoc, int linia) {

            // keyDoc and linia together select the line. The query's Data is returned directly,
            // and the ! only silences the nullable warning; it adds no check.
            var result = await mediator.Send(new GetComandaVentaArticleEditQuery(keyDoc, linia));
            return result.Data!;
        }
        /// <summary>
        /// Gets the article related info for the Comanda venta
        /// </summary>
        /// <param name="keyDoc">Falsa Clau d'identificació de la Comanda de Venda</param>
        /// <param name="codiArticle">Codi de l'article</param>
        /// <returns>Dades per omplir els camps dependents de l'article i/o descompte per quantitat</returns>
        public async Task<ArticleDocumentVentaDto> GetSelArticleDataForDocumentVentaAsync(int keyDoc, string codiArticle)
        {

            // Besides keyDoc and codiArticle, the query receives sessioDto.CodiEmpresa as its
            // first argument.
            var result = await mediator.Send(new GetArticleForComandaVentaQuery(sessioDto.CodiEmpresa, keyDoc, codiArticle));
            return result.Data!;
        }

        /// <summary>
        /// Adds the comanda venta article
        /// </summary>
        public async Task<Common.Wrapper.Result<Commands.Add.ComandaVentaArticleAddCmdResponse>> AltaArticleAsync(ComandaVentaArticleModel model)
        {
            // The configured AutoMapper profile decides which model fields reach the add command.
            // The mediator's Result, failures included, goes straight back to the caller.
            var cmd = mapper.Map<Commands.Add.ComandaVentaArticleAddCmd>(model);
            return await mediator.Send(cmd);
        }

        /// <summary>
        /// Saves the existent model
        /// </summary>
        public async Task<Common.Wrapper.Result<Commands.Edit.ComandaVentaArticleEditCmdResponse>> SaveExistentModelAsync(ComandaVentaArticleModel model)
        {
            // Same flow as AltaArticleAsync, but the model is mapped into the edit command.
            var cmd = mapper.Map<Commands.Edit.ComandaVentaArticleEditCmd>(model);
            return await mediator.Send(cmd);
        }
        /// <summary>
        /// Releases nothing; the mediator and mapper come in through the constructor and are not
        /// created here.
        /// </summary>
        public void Dispose()
        {
        }

    }
}
