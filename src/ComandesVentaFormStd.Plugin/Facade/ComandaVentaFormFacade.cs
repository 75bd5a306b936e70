/*
 * Backs the sales-order edit form. It builds a blank order, loads an order for editing or for
 * cloning, and saves new and existing orders. It also fetches the client, address, currency,
 * exchange-rate, warehouse and totals data the form needs. Order reads and writes go through
 * MediatR, and AutoMapper turns the form model into add or edit commands. The currency, exchange
 * and warehouse lookups call injected services directly. Company code, channel and working date
 * are read from sessioDto in the base facade.
 */
using AutoMapper;
using MediatR;
using Microsoft.AspNetCore.Http;
using MyApp.Application.Features.ClientFeatures.Projections;
using MyApp.Application.Features.ClientFeatures.Queries.Adreces;
using MyApp.Application.Features.ClientFeatures.Queries.Clients;
using MyApp.Application.Features.MagatzemFeatures.Projections;
using MyApp.Application.Features.MagatzemFeatures.Services;
using MyApp.Application.Features.MonedaFeatures.Projections;
using MyApp.Application.Features.MonedaFeatures.Services;
using MyApp.Application.Features.MonedaCanviFeatures.Projections;
using MyApp.Application.Features.MonedaCanviFeatures.Services;
using MyApp.ComandesVentaFormStd.Plugin.Builders;
using MyApp.ComandesVentaFormStd.Plugin.Commands.Add;
using MyApp.ComandesVentaFormStd.Plugin.Commands.Edit;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using MyApp.ComandesVentaFormStd.Plugin.Queries;
using MyApp.Common.Data.Projections;
using MyApp.Common.Wrapper;
using MyApp.Common.Wrapper.Fault;
using MyApp.Application.Features.SessioFeatures.Projections;
using MyApp.Facade.UI;
using MyApp.Application.Features.SessioFeatures.Services;

namespace MyApp.ComandesVentaFormStd.Plugin.Facade
{
    public class ComandaVentaFormFacade : GeneralFacade, IComandaVentaFormFacade
    {
        private IMediator mediator { get; set; }
        private IMapper mapper { get; set; }

        private IObtenirMagatzemsSvc _obtenirMagatzemsSvc { get; set; }
        private IObtenirMonedesSvc _obtenirMonedesSvc { get; set; }
        private IObtenirMonedaCanvisSvc _obtenirMonedaCanvisSvc { get; set; }

        public ComandaVentaFormFacade(
            IServiceProvider provider,
            IMediator mediator,
            IMapper mapper,
            IHttpContextAccessor ctxAccessor,
            Application.Infrastructure.Auth.ISessioInfoService sessioInfoService,
            IObtenirMagatzemsSvc obtenirMagatzemsSvc,
            IObtenirMonedesSvc obtenirMonedesSvc,
            IObtenirMonedaCanvisSvc obtenirMonedaCanvisSvc)
            : base(provider, ctxAccessor, sessioInfoService)
        {
            // Mediator and mapper are stored without a null check. The three services below throw
            // ArgumentNullException at construction when they are missing.
            this.mediator = mediator;
            this.mapper = mapper;
            this._obtenirMagatzemsSvc = obtenirMagatzemsSvc ?? throw new System.ArgumentNullException("MagatzemsSvc not injected!");
            this._obtenirMonedesSvc = obtenirMonedesSvc ?? throw new System.ArgumentNullException("MonedesSvc not injected!");
            this._obtenirMonedaCanvisSvc = obtenirMonedaCanvisSvc ?? throw new System.ArgumentNullException("MonedaCanvis not injected!");
        }

        public override async Task<SessioDto> GetSessioAsync()
        {
            // Only forwards to the base implementation, so the SessioDto is exactly what the base
            // returns.
            return await base.GetSessioAsync();
        }

        // ── Inicialització de model nou ────────────────────────────────────────

        public async Task<ComandaVentaModel> InitNouModelAsync(int codiExercici, string codiSerie, int codiMagatzem)
        {
            // Nothing here is awaited, so the method runs synchronously and returns an already
            // completed task. The builder must be assigned to the director before BuildMinimal,
            // because GetModel reads the result from that same builder instance.
            ComandaVentaAddEditModelDirector director = new ComandaVentaAddEditModelDirector();
            var builder = new ComandaVentaAddEditModelBuilder();
            director.Builder = builder;

            // Company, channel and working date come from the session; codiSerie and codiExercici
            // come from the caller.
            director.BuildMinimal(
                sessioDto.CodiEmpresa,
                sessioDto.CodiCanal,
                codiSerie,
                codiExercici,
                sessioDto.DataTreball);

            // Assigning CodiMagatzem after GetModel means the caller's codiMagatzem replaces
            // whatever value the builder set.
            ComandaVentaModel model = builder.GetModel();

            // Sobreescriure el magatzem amb el del MagatzemEditor
            model.CodiMagatzem = codiMagatzem;

            return model;
        }

        // ── Inicialització d'edició ────────────────────────────────────────────

        public async Task<ComandaVentaModel> InitEditModelAsync(Guid id)
        {
            Result<ComandaVentaModel> result =
                await mediator.Send(new GetComandaVentaEditQuery(id));

            // Only Data reaches the caller; the Result wrapper is dropped.
            return result.Data;
        }

        // ── Clonació d'una comanda existent ────────────────────────────────────

        public async Task<ComandaVentaModel> InitCloneModelAsync(Guid id)
        {
            // The clone starts from the same query used for editing, so it begins as a full copy
            // of the stored order before the resets below.
            Result<ComandaVentaModel> result =
                await mediator.Send(new GetComandaVentaEditQuery(id));

            ComandaVentaModel newModel = result.Data;

            // Reset de camps per fer la clonació
            newModel.Id = Guid.Empty;
            // Clearing Id, KeyDoc and CodiComanda removes the source order's identifiers, so the
            // copy is not tied to it.
            newModel.KeyDoc = 0;
            newModel.CodiComanda = 0;
            // The copy is dated with the session's working date and set to PENDENT whatever the
            // source's state was.
            newModel.Data = sessioDto.DataTreball;
            newModel.Estat = MyApp.Common.Enums.EstatsDocumentEnum.PENDENT;
            // Every amount is zeroed, in both the plain and the AmbDivisa variants. Fields not
            // reset here keep the source order's values.
            newModel.ImportBrut = 0;
            newModel.DescompteEspecial = 0;
            newModel.TotalDescompteEspecial = 0;
            newModel.DescompteProntoPago = 0;
            newModel.TotalDescompteProntoPago = 0;
            newModel.SumaBases = 0;
            newModel.SumaIva = 0;
            newModel.SumaRecarrec = 0;
            newModel.ImportPorts = 0;
            newModel.ImportIrpf = 0;
            newModel.ImportTotal = 0;
            newModel.ImportBrutAmbDivisa = 0;
            newModel.DescompteEspecialAmbDivisa = 0;
            newModel.DescompteProntoPagoAmbDivisa = 0;
            newModel.SumaBasesAmbDivisa = 0;
            newModel.SumaIvaAmbDivisa = 0;
            newModel.SumaRecarrecAmbDivisa = 0;
            newModel.PortsAmbDivisa = 0;
            newModel.IrpfAmbDivisa = 0;
            newModel.TotalAmbDivisa = 0;
            // Both flags are set after the resets, so the returned model is marked new and dirty
            // before anything has been saved.
            newModel.SetIsNew();
            newModel.SetIsDirty();

            return newModel;
        }

        // ── Alta ──────────────────────────────────────────────────────────────

        public async Task<Result<ComandaVentaAddCmdResponse>> AltaNovaComandaAsync(ComandaVentaModel model)
        {
            // AutoMapper turns the form model into the add command, and the full Result with its
            // ComandaVentaAddCmdResponse goes back to the caller.
            ComandaVentaAddCmd cmd = mapper.Map<ComandaVentaAddCmd>(model);
            return await mediator.Send(cmd);
        }

        // ── Edició ────────────────────────────────────────────────────────────

        public async Task<Result<ComandaVentaEditCmdResponse>> SaveExistentModelAsync(ComandaVentaModel model)
        {
            // Same path as the add, but mapped to the edit command and returning
            // ComandaVentaEditCmdResponse.
            ComandaVentaEditCmd cmd = mapper.Map<ComandaVentaEditCmd>(model);
            return await mediator.Send(cmd);
        }

        // ── Client: dades fiscals ─────────────────────────────────────────────

        public async Task<ClientDocumentVentaDto> GetSelClientDataForDocumentVentaAsync(int codiClient)
        {
            // The client is looked up by the session's company code together with codiClient; only
            // Data is returned.
            Result<ClientDocumentVentaDto> result =
                await mediator.Send(new GetClientForDocumentVentaQuery(
                    sessioDto.CodiEmpresa, codiClient));

            return result.Data;
        }

        // ── Divisa ────────────────────────────────────────────────────────────

        public async Task<MonedaMinimalRes> ObtenirMonedaAsync(string codiMoneda)
        {
            // Calls the currency service directly rather than through MediatR and returns its
            // result unchanged.
            return await _obtenirMonedesSvc.GetMonedaMinimalAsync(codiMoneda);
        }

        public async Task<MonedaCanviMinimalRes> ObtenirCanviMonedaAsync(string codiMonedaOrigen)
        {
            // The exchange rate is looked up for the session company and the given source currency
            // code.
            return await _obtenirMonedaCanvisSvc.GetMonedaCanviPerEmpresaAsync(sessioDto.CodiEmpresa, codiMonedaOrigen);
        }

        // ── Magatzem per defecte ──────────────────────────────────────────────

        public async Task<MagatzemMinimalRes> GetFirstMagatzemAsync()
        {
            // Returns the first warehouse of the session company, in the order the service lists
            // them.
            List<MagatzemMinimalRes> lst = await _obtenirMagatzemsSvc.GetMagatzemsPerEmpresaAsync(sessioDto.CodiEmpresa);
            if (lst.Any())
                return lst.First();

            // An empty list yields a new MagatzemMinimalRes with default values rather than null.
            return new MagatzemMinimalRes();
        }

        // ── Adreça per defecte del client ─────────────────────────────────────

        public async Task<ClientAdrecaDocumentVentaDto> GetSelClientAdrecaDataForDocumentVentaAsync(
            int codiClient, int numAdreca)
        {
            // numAdreca selects one of the client's addresses, and the query is scoped to the
            // session company as well.
            Result<ClientAdrecaDocumentVentaDto> result =
                await mediator.Send(new GetClientAdrecaForDocumentVentaQuery(
                    sessioDto.CodiEmpresa, codiClient, numAdreca));

            return result.Data;
        }

        // ── Imports (TotalsDocPanel) ──────────────────────────────────────────

        public async Task<DocumentImportsReq> GetImportsAsync(int keyDoc)
        {
            // Totals for the document with this keyDoc, used by the totals panel; only Data is
            // returned.
            Result<DocumentImportsReq> result =
                await mediator.Send(new GetComandaVentaImportsQuery(keyDoc));
            return result.Data;
        }

        // ── Dispose ───────────────────────────────────────────────────────────

        public void Dispose()
        {
        }
    }
}
