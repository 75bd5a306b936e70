/*
 * Defines the controller of the sales-order header form, which can be shown as a page or as a
 * popup. InitPopupFormAsync opens it for a FormAction and the order's Guid, and ReloadModelAsync
 * refetches the model. Selection handlers react to the chosen client, currency and shipping
 * address. A flyout shows the document's amounts in ImportsDto. The print flow has its own
 * confirmation popup, a chosen print option and a report popup with a close handler.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MyApp.Application.Abstractions.Dtos;
using MyApp.Application.Features;
using MyApp.Application.Features.ClientFeatures.Projections;
using MyApp.Application.Features.MonedaFeatures.Projections;
using MyApp.Application.Features.SessioFeatures.Projections;
using MyApp.BlazorServer.Abstractions.ViewControllers;
using MyApp.Common.Data.Projections;
using MyApp.Common.Enums;
using MyApp.Common.Services;
using MyApp.ComandesVentaFormStd.Plugin.Models;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using MyApp.ComandesVentaSharedStd.Projections;
using System.Collections.Generic;
using DevExpress.Blazor;
using MyApp.Common.Wrapper;
using MyApp.ComandesVentaFormStd.Plugin.Services;

namespace MyApp.ComandesVentaFormStd.Plugin.Controllers;

public interface IComandaVentaFormController : IFormController
{
    SessioDto SessioDto { get; set; }

    bool ShowAsPopup { get; set; }
    int ActiveTabIndex { get; set; }
    ComandaVentaTabularFilterDto FilterDto { get; set; }
    ComandaVentaRootModel RootModel { get; set; }
    ComandaVentaModel EditModel { get; set; }

    string DecimalsImportMask { get; set; }

    event Action OnGridFormStateChanged;

    Task<ComandaVentaModel> ReloadModelAsync();
    /// <summary>
    /// The Guid identifies the order for the given action.
    /// </summary>
    Task InitPopupFormAsync(FormAction popupFormAction, Guid id);

    bool GetIsReadOnly();
    bool GetMessagePopupVisible();
    bool GetCanSave();

    Task HandleValidSubmitAsync();
    Task HandleInvalidSubmitAsync();
    Task OnAcceptMessagePopupClickAsync();
    Task OnRejectMessagePopupClickAsync();
    Task OnCancelFormClickAsync();
    string ShowTrad(string trad);

    // Dades Templates
    List<PortTypeWrapper> PortsEnum { get; }
    Task OnSelectedClientEventHandlerAsync(ClientMinimalRes client);
    Task OnSelectedMonedaEventHandlerAsync(MonedaMinimalRes moneda);
    Task OnSelectedAdrecaEnvioEventHandlerAsync(ClientAdrecaMinimalRes clientAdreca);

    /// <summary>
    /// Controls whether the amounts flyout is open. ShowHideImportsFlyoutAsync and
    /// FlyoutExtraInfoClosed change it.
    /// </summary>
    bool MostrarFlyout { get; set; }
    DocumentImportsReq ImportsDto { get; set; }
    Task ShowHideImportsFlyoutAsync();
    // Event handler for when the window is closed  
    void FlyoutExtraInfoClosed(FlyoutClosedEventArgs args);

    bool MostrarReportVisible { get; set; }
    TipusImpresioEnum OpcioImpresioSel { get; set; }
    IEnumerable<TipusImpresioEnum> OpcionsImpresio { get; }

    /// <summary>
    /// A confirmation step comes before the report is shown. Accepting continues asynchronously,
    /// and rejecting closes it synchronously.
    /// </summary>
    bool ConfirmarMostrarReportComandaPopupVisible { get; set; }
    Task OnAcceptMostrarReportComandaClickAsync();
    void OnRejectMostrarReportComandaClick();
    Task OnReportPopupClosedAsync();
}
