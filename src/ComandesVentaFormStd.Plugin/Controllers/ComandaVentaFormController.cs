/*
 * Drives the sales order form. A form-state context created from the factory moves between states
 * and calls back into this controller's initializer, save and toast delegates, while this class
 * loads and saves through the facade and keeps EditModel, RootModel, the selected currency and the
 * amount mask in step. The usual path is InitPopupFormAsync choosing a state action, the context
 * calling the matching Init*Async, property changes being reported as dirty, and
 * HandleValidSubmitAsync picking the create or update handler before the context saves. Client,
 * currency and address selections copy defaults into EditModel, and the imports flyout, printing
 * and toasts work on the same model.
 */
using DevExpress.Blazor;
using DevExpress.Blazor.Internal;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MyApp.Application.Features.ClientFeatures.Projections;
using MyApp.Application.Features.MonedaCanviFeatures.Projections;
using MyApp.Application.Features.MonedaFeatures.Projections;
using MyApp.Application.Features.SessioFeatures.Projections;
using MyApp.Application.Infrastructure.Auth;
using MyApp.BlazorServer.Abstractions.ViewControllers;
using MyApp.ComandesVentaFormStd.Plugin.Commands.Edit;
using MyApp.ComandesVentaFormStd.Plugin.Facade;
using MyApp.ComandesVentaFormStd.Plugin.Models;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using MyApp.Common;
using MyApp.Common.Data.Models;
using MyApp.Common.Data.Projections;
using MyApp.Common.Enums;
using MyApp.Common.Services;
using MyApp.Common.Wrapper;
using MyApp.ComandesVentaSharedStd.Projections;
using MyApp.UiInteractions.UiStates.FormStates.Base;
using MyApp.UiInteractions.UiStates.FormStates.Contract;
using MyApp.UiInteractions.UiStates.FormStates.States;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace MyApp.ComandesVentaFormStd.Plugin.Controllers;

public class ComandaVentaFormController : IComandaVentaFormController
{
    private const string DefDecimalsImportMask = "N2";
    private bool _facturarMessagePopupVisible = false;

    private IAdsToastService _adsToastService { get; set; }
    private IComandaVentaFormFacade _formFacade { get; set; }
    private IFormStateContext _formStateContext { get; set; }

    // traduccions
    private IStringLocalizer<ComandaVentaStdPlugin> _appTrad { get; set; }

    // navigation
    private NavigationManager _navigationManager { get; set; }

    // enums
    public List<PortTypeWrapper> PortsEnum { get; private set; }
    /// <summary>
    /// Fixed list of print choices; OpcioImpresioSel starts at Directa.
    /// </summary>
    public IEnumerable<TipusImpresioEnum> OpcionsImpresio =>
        [TipusImpresioEnum.Directa, TipusImpresioEnum.Vista_prèvia];

    /// <summary>
    /// Relays the form-state context's OnChange to subscribers so their views can re-render.
    /// </summary>
    public event Action OnGridFormStateChanged;

    // root properties
    public ComandaVentaRootModel RootModel { get; set; }
    /// <summary>
    /// When true, a successful create stays on the current page instead of navigating to the new
    /// order's URL.
    /// </summary>
    public bool ShowAsPopup { get; set; }

    // filter information
    public ComandaVentaTabularFilterDto FilterDto { get; set; }

    /// <summary>
    /// Id of the document last opened through InitPopupFormAsync or the edit initializer; the clone
    /// initializer copies from this id.
    /// </summary>
    private Guid _documentId { get; set; }

    // tabIndex properties
    public int ActiveTabIndex { get; set; }

    // form properties
    public ComandaVentaModel EditModel { get; set; }

    // sessio
    public SessioDto SessioDto { get; set; }

    // grid properties
    public string DecimalsImportMask { get; set; }
    /// <summary>
    /// Currency of the current document; its DecimalPreu and DecimalImport feed every RootModel
    /// built after a load or save.
    /// </summary>
    private MonedaMinimalRes _selMoneda { get; set; }

    /// <summary>
    /// Every dependency is checked up front, and a missing one throws. The state context is created
    /// here and given this controller's initializers and toast callback, so the context, not the
    /// caller, decides when each initializer runs.
    /// </summary>
    public ComandaVentaFormController(
        IAdsToastService adsToastService,
        IComandaVentaFormFacade comandaVentaFormFacade,
        IStringLocalizer<ComandaVentaStdPlugin> appTrad,
        IFormStateWrapperFactory formStateWrapperFactory,
        ISessioInfoService sessioInfoService,
        NavigationManager navigationManager)
    {
        // Starts with an empty model, so members that read EditModel before any initializer runs
        // see a non-null instance.
        EditModel = new();
        _adsToastService = adsToastService ??
            throw new Exception("ToastService not injected");
        _formFacade = comandaVentaFormFacade ??
            throw new Exception("FormFacade not injected");
        _appTrad = appTrad ??
            throw new Exception("AppTrad not ijected");
        _navigationManager = navigationManager ??
            throw new Exception("NavigationManager not ijected");
        _formStateContext = formStateWrapperFactory?.Create() ??
            throw new Exception("StateWrapperFactory not ijected");
        _formStateContext.NouModelDelegate = InitNouModelAsync;
        _formStateContext.EditModelDelegate = InitEditModelAsync;
        _formStateContext.CloneModelDelegate = InitCloneModelAsync;
        _formStateContext.DisplayToastDelegate = DisplayToast;
        _formStateContext.OnChange += OnFormStateHasChangedEventHandler;
        // Session data is read once, at construction, and is not refreshed afterwards.
        SessioDto = sessioInfoService?.GetSessio() ??
            throw new Exception("SessioInfoService not ijected");
    }

    private void OnFormStateHasChangedEventHandler()
    {
        OnGridFormStateChanged?.Invoke();
    }

    /// <summary>
    /// Every property change on the bound model is reported to the state context as a dirty action.
    /// The handler is attached to each new EditModel instance after it is loaded.
    /// </summary>
    private async void OnViewModelPropertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
    {
        await _formStateContext.ModelDirtyActionAsync();
    }

    /// <summary>
    /// Stores the id first, so the clone path, which reads _documentId, copies this document. The
    /// three checks are independent, and any other FormAction only stores the id. Example:
    /// CloneModel with id X makes the context call InitCloneModelAsync, which loads a copy of X.
    /// </summary>
    public async Task InitPopupFormAsync(FormAction popupFormAction, Guid id)
    {
        _documentId = id;
        if (popupFormAction == FormAction.NouModel) await SetNouModelStateAsync();
        if (popupFormAction == FormAction.EditModel) await SetEditRecordStateAsync(id);
        if (popupFormAction == FormAction.CloneModel) await SetCloneRecordStateAsync();
    }

    private async Task SetNouModelStateAsync() =>
        await _formStateContext.NouModelActionAsync();

    private async Task SetEditRecordStateAsync(Guid id) =>
        await _formStateContext.EditModelActionAsync(id);

    private async Task SetCloneRecordStateAsync() =>
        await _formStateContext.CloneModelActionAsync();

    /// <summary>
    /// Called by the state context for a new document. PortsEnum is built from every PortsEnum
    /// value, each display text being the localized DisplayAttribute name (an empty key when the
    /// name is null). RootModel and _selMoneda are not set here; the create handler reads
    /// _selMoneda, so a client or currency selection has to supply it first.
    /// </summary>
    private async Task<ComandaVentaModel> InitNouModelAsync()
    {
        // inicialitzem els enums
        PortsEnum =
            Enum.GetValues(typeof(PortsEnum)).OfType<PortsEnum>().Select(
                t => new PortTypeWrapper
                {
                    Type = t,
                    DisplayText = _appTrad[t.GetAttribute<DisplayAttribute>().Name ?? string.Empty]
                }
            ).ToList();

        // The first warehouse from the facade becomes the default; together with
        // FilterDto.CodiExercici and CodiSerie it seeds the new model, so FilterDto must be set
        // before this runs.
        var selMagatzem = await _formFacade.GetFirstMagatzemAsync();

        // inicialitzem el model
        EditModel = await _formFacade.InitNouModelAsync(FilterDto.CodiExercici, FilterDto.CodiSerie, selMagatzem.CodiMagatzem);
        EditModel.PropertyChanged += OnViewModelPropertyChangedEventHandler;
        // New documents show amounts with two decimals until a client or currency selection
        // replaces the mask.
        DecimalsImportMask = DefDecimalsImportMask;

        return EditModel;
    }

    /// <summary>
    /// Called by the state context, and by ReloadModelAsync, with the document id as pkeys[0],
    /// which must be a Guid for the cast; when pkeys is null it reloads the current EditModel.Id.
    /// After loading, it fetches the document's currency, rebuilds RootModel from KeyDoc, Estat,
    /// company, warehouse and the currency decimals, then sets the mask. For example, DecimalImport
    /// 3 gives "N3", the .NET numeric format with three decimals.
    /// </summary>
    private async Task<ComandaVentaModel> InitEditModelAsync(params object[] pkeys)
    {
        // treiem el registre per id del document de la facade
        _documentId = pkeys != null ? (Guid)pkeys[0] : EditModel.Id;
        EditModel = await _formFacade.InitEditModelAsync(_documentId);
        EditModel.PropertyChanged += OnViewModelPropertyChangedEventHandler;

        // obtenim la moneda
        _selMoneda = await _formFacade.ObtenirMonedaAsync(EditModel.CodiMoneda);
        // root model
        RootModel = new(
            new(EditModel.KeyDoc),
            EditModel.Estat,
            EditModel.CodiEmpresa,
            EditModel.CodiMagatzem,
            _selMoneda.DecimalPreu,
            _selMoneda.DecimalImport);

        // inicialitzem els enums
        PortsEnum =
            Enum.GetValues(typeof(PortsEnum)).OfType<PortsEnum>().Select(
                t => new PortTypeWrapper
                {
                    Type = t,
                    DisplayText = _appTrad[t.GetAttribute<DisplayAttribute>().Name ?? string.Empty]
                }
            ).ToList();

        // inicialitzem la màscara
        DecimalsImportMask = $"N{_selMoneda.DecimalImport}";

        return EditModel;
    }

    /// <summary>
    /// Loads a copy of _documentId, so InitPopupFormAsync must have stored the source id first.
    /// Unlike the edit path, it leaves RootModel as it was.
    /// </summary>
    private async Task<ComandaVentaModel> InitCloneModelAsync()
    {
        EditModel = await _formFacade.InitCloneModelAsync(_documentId);
        EditModel.PropertyChanged += OnViewModelPropertyChangedEventHandler;

        // inicialitzem els enums
        PortsEnum =
            Enum.GetValues(typeof(PortsEnum)).OfType<PortsEnum>().Select(
                t => new PortTypeWrapper
                {
                    Type = t,
                    DisplayText = _appTrad[t.GetAttribute<DisplayAttribute>().Name ?? string.Empty]
                }
            ).ToList();

        // obtenim la moneda
        _selMoneda = await _formFacade.ObtenirMonedaAsync(EditModel.CodiMoneda);
        // inicialitzem la màscara
        DecimalsImportMask = $"N{_selMoneda.DecimalImport}";

        return EditModel;
    }

    /// <summary>
    /// Passes the Guid as the single pkeys element, so a reload goes through the same path as an
    /// edit, including RootModel and the mask.
    /// </summary>
    public async Task<ComandaVentaModel> ReloadModelAsync()
    {
        return await InitEditModelAsync(EditModel.Id);
    }

    /// <summary>
    /// Read-only only for Validat documents; a null EditModel compares unequal, so the form stays
    /// editable.
    /// </summary>
    public bool GetIsReadOnly()
    {
        // retornem estat del model que s'ha de mostrar
        return
            EditModel?.Estat == EstatsDocumentEnum.Validat;
    }

    public bool GetMessagePopupVisible() => _formStateContext.MessagePopupVisible;

    /// <summary>
    /// Saving needs both the state context's permission and a Pendent document; any other Estat,
    /// such as Validat, disables saving even in a state that allows it.
    /// </summary>
    public bool GetCanSave() => _formStateContext.CanSave && EditModel.Estat == EstatsDocumentEnum.Pendent;

    /// <summary>
    /// The save handler is chosen at submit time, create for a new model and update otherwise, and
    /// the context's SaveModelActionAsync then calls it.
    /// </summary>
    public async Task HandleValidSubmitAsync()
    {
        // retorna el valor de CanSave depenen de l'estat, si es pot desar o no.
        if (!_formStateContext.CanSave) return;

        // obtenim el save handler depenen de l'estat actual
        _formStateContext.SaveModelAsyncDelegate =
            _formStateContext.IsNewModel ?
                AltaNouModelHandlerAsync :
                SaveExistentModelHandlerAsync;

        // depenem st siguim NewModelState o UpdateModelState cridem als handlers del main form controller
        await _formStateContext.SaveModelActionAsync();
    }

    /// <summary>
    /// On failure, returns code 0 with the facade's first message, or null when there is none. On
    /// success, it rebuilds RootModel from the returned keys and Estat plus the current currency
    /// decimals. It then reloads the saved document so the form shows the stored values, and
    /// returns code 1.
    /// </summary>
    private async Task<Result<int>> AltaNouModelHandlerAsync()
    {
        var response = await _formFacade.AltaNovaComandaAsync(EditModel);
        if (!response.Succeeded) return await Result<int>.FailAsync(0, response.Messages.FirstOrDefault());

        // actualitzem el root model per cridar el hab despres de l'alta
        RootModel = new(response.Data.ComandaVentaPkeysDto, response.Data.Estat, EditModel.CodiEmpresa, EditModel.CodiMagatzem, _selMoneda.DecimalPreu, _selMoneda.DecimalImport);

        // re-cridem la consulta del registre per actualitzar el model d'User interface
        EditModel = await _formFacade.InitEditModelAsync(response.Data.Id);
        EditModel.PropertyChanged += OnViewModelPropertyChangedEventHandler;
        // Outside a popup, the browser moves to the new order's form URL; replace is false, so a
        // history entry is added.
        if (!ShowAsPopup)
        {
            _navigationManager.NavigateTo($"/comandes_venta_form/{EditModel.Id}", forceLoad: false, replace: false);
        }

        return await Result<int>.SuccessAsync(1, response.Messages.FirstOrDefault());
    }

    /// <summary>
    /// Same failure contract as the create handler. On success, it reloads by the same Id and
    /// rebuilds RootModel so a changed Estat is reflected there; the currency decimals come from
    /// the last loaded or selected currency.
    /// </summary>
    private async Task<Result<int>> SaveExistentModelHandlerAsync()
    {
        var response = await _formFacade.SaveExistentModelAsync(EditModel);
        if (!response.Succeeded) return await Result<int>.FailAsync(0, response.Messages.FirstOrDefault());

        EditModel = await _formFacade.InitEditModelAsync(EditModel.Id);
        EditModel.PropertyChanged += OnViewModelPropertyChangedEventHandler;

        // actualitzem el rootMode pel cas de tenir l'estat o alguna altre propietat que el necesiti
        RootModel = new(
            new(EditModel.KeyDoc),
            EditModel.Estat,
            EditModel.CodiEmpresa,
            EditModel.CodiMagatzem,
            _selMoneda.DecimalPreu,
            _selMoneda.DecimalImport);

        return await Result<int>.SuccessAsync(1, response.Messages.FirstOrDefault());
    }

    public async Task HandleInvalidSubmitAsync()
    {
        // Code -1 marks an invalid form; the message is localized before it is shown as a toast.
        var result = await Result<int>.FailAsync(-1, _appTrad["Registre invàlid, revisa els camps!"]);
        DisplayToast(result);
    }

    /// <summary>
    /// Accepting the message popup leaves the form for the list, with reloadSettings=true in the
    /// query string.
    /// </summary>
    public async Task OnAcceptMessagePopupClickAsync()
    {
        _navigationManager.NavigateTo($"/comandes_venta?reloadSettings=true", forceLoad: false, replace: false);
    }

    public async Task OnRejectMessagePopupClickAsync()
    {
        await _formStateContext.RejectMessagePopupActionAsync();
    }

    /// <summary>
    /// With unsaved changes (DirtyModelState), the context shows its message popup instead of
    /// leaving; in any other state the form navigates straight to the list.
    /// </summary>
    public async Task OnCancelFormClickAsync()
    {
        var state = _formStateContext.GetState();

        switch (state)
        {
            case DirtyModelState:
                await _formStateContext.MessagePopupActionAsync();
                break;
            default:
                _navigationManager.NavigateTo($"/comandes_venta?reloadSettings=true", forceLoad: false, replace: false);
                break;
        }
    }

    public string ShowTrad(string trad)
    {
        return _appTrad[trad];
    }

    /// <summary>
    /// A null client is ignored. Otherwise, the client's data overwrites the payment, currency,
    /// tax, delivery address, CodiTarifa, CodiRepresentant, CodiCreditor and CanviDivisa fields of
    /// EditModel, replacing earlier values.
    /// </summary>
    public async Task OnSelectedClientEventHandlerAsync(ClientMinimalRes client)
    {
        if (client == null) return;

        var clientExtraInfo = await _formFacade.GetSelClientDataForDocumentVentaAsync(client.CodiClient);

        // propietats obtingudes a la client
        EditModel.CodiClient = clientExtraInfo.CodiClient;
        EditModel.Frequencia = clientExtraInfo.Frequencia;
        EditModel.CodiMoneda = clientExtraInfo.CodiMoneda;
        EditModel.CodiFormaPago = clientExtraInfo.CodiFormaPago;
        EditModel.Ports = clientExtraInfo.Ports;
        EditModel.CodiModalitatIva = clientExtraInfo.CodiModalitatIva;

        // l'adreça de l'entrega s'emplena de forma diferent
        EditModel.CodiAdreca = clientExtraInfo.CodiAdreca;
        EditModel.NomEnvio = clientExtraInfo.NomEnvio;
        EditModel.Nom2Envio = clientExtraInfo.Nom2Envio;
        EditModel.DirEnvio = clientExtraInfo.DirEnvio;
        EditModel.Dir2Envio = clientExtraInfo.Dir2Envio;
        EditModel.CodiPostalEnvio = clientExtraInfo.CodiPostalEnvio;
        EditModel.PoblacioEnvio = clientExtraInfo.PoblacioEnvio;
        EditModel.ProvinciaEnvio = clientExtraInfo.ProvinciaEnvio;
        EditModel.CodiPaisEnvio = clientExtraInfo.PaisEnvio;
        EditModel.CodiTarifa = clientExtraInfo.CodiTarifa;
        EditModel.CodiRepresentant = clientExtraInfo.CodiRepresentant;
        EditModel.CodiCreditor = clientExtraInfo.CodiCreditor;
        EditModel.CanviDivisa = clientExtraInfo.CanviDivisa;

        // The currency is refreshed from the client's CodiMoneda, so later RootModel builds use
        // its decimals. The mask, however, takes the client's NumDecimalsImport; for example, 0
        // gives "N0", amounts with no decimals.
        _selMoneda = await _formFacade.ObtenirMonedaAsync(EditModel.CodiMoneda);
        DecimalsImportMask = $"N{clientExtraInfo.NumDecimalsImport}";
    }

    /// <summary>
    /// A null currency is ignored. Otherwise, CanviDivisa comes from the facade's exchange rate,
    /// and the chosen currency replaces _selMoneda and sets the mask.
    /// </summary>
    public async Task OnSelectedMonedaEventHandlerAsync(MonedaMinimalRes moneda)
    {
        if (moneda == null) return;

        // obtenim el canvi de moneda 
        var monedaCanvi = await _formFacade.ObtenirCanviMonedaAsync(moneda.CodiMoneda);

        // propietats obtingudes a la moneda
        EditModel.CanviDivisa = monedaCanvi.Canvi;
        _selMoneda = moneda;

        // inicialitzem la màscara a la moneda
        DecimalsImportMask = $"N{moneda.DecimalImport}";
    }

    /// <summary>
    /// A null address is ignored. Otherwise, the address's delivery fields, CodiTarifa,
    /// CodiRepresentant and CodiCreditor overwrite those on EditModel.
    /// </summary>
    public async Task OnSelectedAdrecaEnvioEventHandlerAsync(ClientAdrecaMinimalRes clientAdreca)
    {
        if (clientAdreca == null) return;

        var adrecaExtraInfo = await _formFacade.GetSelClientAdrecaDataForDocumentVentaAsync(clientAdreca.CodiClient, clientAdreca.CodiAdreca);

        // propietats obtingudes a la client
        EditModel.NomEnvio = adrecaExtraInfo.NomEnvio;
        EditModel.Nom2Envio = adrecaExtraInfo.Nom2Envio;
        EditModel.DirEnvio = adrecaExtraInfo.DirEnvio;
        EditModel.Dir2Envio = adrecaExtraInfo.Dir2Envio;
        EditModel.CodiPostalEnvio = adrecaExtraInfo.CodiPostalEnvio;
        EditModel.PoblacioEnvio = adrecaExtraInfo.PoblacioEnvio;
        EditModel.ProvinciaEnvio = adrecaExtraInfo.ProvinciaEnvio;
        EditModel.CodiPaisEnvio = adrecaExtraInfo.CodiPaisEnvio;
        EditModel.CodiTarifa = adrecaExtraInfo.CodiTarifa;
        EditModel.CodiRepresentant = adrecaExtraInfo.CodiRepresentant;
        EditModel.CodiCreditor = adrecaExtraInfo.CodiCreditor;
    }

    #region Imports

    public bool MostrarFlyout { get; set; }
    public DocumentImportsReq ImportsDto { get; set; }

    /// <summary>
    /// Fetches ImportsDto for the current KeyDoc on every call, whether opening or closing, then
    /// toggles visibility. From hidden, one call shows fresh data and the next hides the flyout.
    /// </summary>
    public async Task ShowHideImportsFlyoutAsync()
    {
        ImportsDto = await _formFacade.GetImportsAsync(EditModel.KeyDoc);
        MostrarFlyout = !MostrarFlyout;
    }

    /// <summary>
    /// Closing from the flyout itself forces it hidden without refetching.
    /// </summary>
    public void FlyoutExtraInfoClosed(FlyoutClosedEventArgs args) =>
        MostrarFlyout = false;

    #endregion Imports

    #region Toast

    /// <summary>
    /// ResultToastModel turns the result into the text and level passed to the toast service; both
    /// the state context and invalid submits use this.
    /// </summary>
    private void DisplayToast(Result<int> result)
    {
        var resultToast = new ResultToastModel(result);
        _adsToastService.ShowToast(resultToast.ResultDescription, resultToast.AdsToastLevel);
    }

    #endregion Toast

    #region Print

    /// <summary>
    /// tipus document de cada imprès
    /// </summary>
    private TipusDocumentEnum _tipusDocument { get; set; }

    /// <summary>
    /// keys dels documents a imprimir
    /// </summary>
    private IList<int> _keyDocsReport { get; set; }

    /// <summary>
    /// mostrar report
    /// </summary>
    public bool MostrarReportVisible { get; set; }

    public TipusImpresioEnum OpcioImpresioSel { get; set; } = TipusImpresioEnum.Directa;

    /// <summary>
    /// confirmar mostrar report
    /// </summary>
    public bool ConfirmarMostrarReportComandaPopupVisible { get; set; }

    /// <summary>
    /// Closes the confirmation and prints only the current order: the document type is Comanda, and
    /// the key list holds just EditModel.KeyDoc.
    /// </summary>
    public async Task OnAcceptMostrarReportComandaClickAsync()
    {
        ConfirmarMostrarReportComandaPopupVisible = false;

        _tipusDocument = TipusDocumentEnum.Comanda;
        _keyDocsReport = [EditModel.KeyDoc];
        MostrarReportVisible = true;
    }

    public void OnRejectMostrarReportComandaClick() => ConfirmarMostrarReportComandaPopupVisible = false;

    public Task OnReportPopupClosedAsync()
    {
        MostrarReportVisible = false;
        return Task.CompletedTask;
    }

    #endregion Print

    #region Facturar Impresio

    public DateTime DataFacturacio { get; set; }
    #endregion Facturar Impresio

    #region Dispose Pattern Implementation
    private bool disposed = false;

    /// <summary>
    /// Detaches from the state context and from whichever EditModel instance is current at
    /// disposal; the finalizer path touches neither.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!disposed)
        {
            if (disposing)
            {
                _formStateContext.OnChange -= OnFormStateHasChangedEventHandler;
                EditModel.PropertyChanged -= OnViewModelPropertyChangedEventHandler;
            }
            disposed = true;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    ~ComandaVentaFormController()
    {
        Dispose(false);
    }
    #endregion Dispose Pattern Implementation
}
