/*
 * Defines the data operations of the article-line form. It starts a new line from the parent
 * order's keys, loads an existing one by keyDoc and linia, fetches article data for the document,
 * and adds or saves a line, returning Result-wrapped responses.
 */
using MyApp.Common.Enums;
using MyApp.Common.Wrapper;
using MyApp.ComandesVentaFormStd.Plugin.Commands.Add;
using MyApp.ComandesVentaFormStd.Plugin.Commands.Edit;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using MyApp.ComandesVentaSharedStd.Projections;
using MyApp.Facade.UI.Abstractions.Infrastructure;

namespace MyApp.ComandesVentaFormStd.Plugin.Facade;

public interface IComandaVentaArticleFormFacade : IFacade
{
    Task<ComandaVentaArticleModel> InitNouModelAsync(ComandaVentaPkeysDto comandaVentaPkeysDto);
    Task<ComandaVentaArticleModel> InitEditModelAsync(int keyDoc, int linia);
    /// <summary>
    /// Looks up the chosen article in the context of the document identified by keyDoc.
    /// </summary>
    Task<ArticleDocumentVentaDto> GetSelArticleDataForDocumentVentaAsync(int keyDoc, string codiArticle);
    Task<Result<ComandaVentaArticleAddCmdResponse>> AltaArticleAsync(ComandaVentaArticleModel model);
    Task<Result<ComandaVentaArticleEditCmdResponse>> SaveExistentModelAsync(ComandaVentaArticleModel model);
}
