/*
 * Defines the data operations of the sales-order header form. It adds a new order, saves an
 * existing one, and starts a model either new from exercici, serie and magatzem or from an order's
 * Guid for editing or cloning. It also reads the session, looks up client, shipping-address,
 * currency, exchange-rate and first-warehouse data for filling the form, and fetches a document's
 * amounts by keyDoc.
 */
using MyApp.Application.Features;
using MyApp.Application.Features.ClientFeatures.Projections;
using MyApp.Application.Features.MagatzemFeatures.Projections;
using MyApp.Application.Features.MonedaCanviFeatures.Projections;
using MyApp.Application.Features.MonedaFeatures.Projections;
using MyApp.Application.Features.SessioFeatures.Projections;
using MyApp.Common.Data.Projections;
using MyApp.Common.Wrapper;
using MyApp.ComandesVentaFormStd.Plugin.Commands.Add;
using MyApp.ComandesVentaFormStd.Plugin.Commands.Edit;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using MyApp.Facade.UI.Abstractions.Infrastructure;

namespace MyApp.ComandesVentaFormStd.Plugin.Facade;

public interface IComandaVentaFormFacade : IFacade
{
    Task<Result<ComandaVentaAddCmdResponse>> AltaNovaComandaAsync(ComandaVentaModel model);
    Task<Result<ComandaVentaEditCmdResponse>> SaveExistentModelAsync(ComandaVentaModel model);

    Task<SessioDto> GetSessioAsync();
    /// <summary>
    /// A new model needs the exercise, series and warehouse up front, while company and date come
    /// from elsewhere.
    /// </summary>
    Task<ComandaVentaModel> InitNouModelAsync(int codiExercici, string codiSerie, int codiMagatzem);
    Task<ComandaVentaModel> InitEditModelAsync(Guid id);
    /// <summary>
    /// Clone and edit both take an existing order's Guid but are separate operations, so the
    /// returned models can differ.
    /// </summary>
    Task<ComandaVentaModel> InitCloneModelAsync(Guid id);

    Task<ClientDocumentVentaDto> GetSelClientDataForDocumentVentaAsync(int codiClient);
    Task<MonedaMinimalRes> ObtenirMonedaAsync(string codiMoneda);
    Task<MonedaCanviMinimalRes> ObtenirCanviMonedaAsync(string codiMoneda);
    Task<MagatzemMinimalRes> GetFirstMagatzemAsync();

    /// <summary>
    /// A shipping address is identified by the client together with the address number.
    /// </summary>
    Task<ClientAdrecaDocumentVentaDto> GetSelClientAdrecaDataForDocumentVentaAsync(int codiClient, int numAdreca);
    Task<DocumentImportsReq> GetImportsAsync(int keyDoc);
}
