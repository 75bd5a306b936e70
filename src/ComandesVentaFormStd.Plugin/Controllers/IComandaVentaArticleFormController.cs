/*
 * Defines the controller behind the popup form that adds or edits one article line of a sales
 * order. The grid opens the form through InitPopupFormAsync, passing the parent order's root
 * model, the form action, the line keys and a callback for when the popup closes. The form then
 * loads a new or existing line model, reacts to article and tipus IVA selections, and submits
 * through the valid or invalid submit handlers. A confirmation popup with accept and reject
 * handlers guards actions such as cancelling.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MyApp.Application.Abstractions.Dtos;
using MyApp.Application.Features.ArticleFeatures.Projections;
using MyApp.Application.Features.TipusIvaFeatures.Projections;
using MyApp.BlazorServer.Abstractions.ViewControllers;
using MyApp.Common.Enums;
using MyApp.Common.Services;
using MyApp.Common.Wrapper;
using MyApp.ComandesVentaFormStd.Plugin.Models;
using MyApp.ComandesVentaFormStd.Plugin.Projections;

namespace MyApp.ComandesVentaFormStd.Plugin.Controllers;

public interface IComandaVentaArticleFormController : IFormController
{
    Task SetNouModelStateAsync();
    Task SetEditRecordStateAsync(IPksDto pksDto);

    int ActiveTabIndex { get; set; }
    IAdsToastService AdsToastService { get; set; }
    IStringLocalizer<ComandaVentaStdPlugin> AppTrad { get; set; }
    ComandaVentaRootModel RootModel { get; set; }
    ComandaVentaArticleModel EditModel { get; set; }
    string DecimalsPreuMask { get; set; }
    string DecimalsImportMask { get; set; }


    event Action OnGridFormStateChanged;
    EventCallback OnFormIsClosing { get; set; }

    bool GetIsReadOnly();

    /// <summary>
    /// popupFormIsClosed lets the caller react once this form's popup closes. The grid controller
    /// exposes PopupFormIsClosedAsync for that purpose.
    /// </summary>
    Task InitPopupFormAsync(ComandaVentaRootModel rootModel, bool showPopupForm, 
                            FormAction popupFormAction, 
                            ComandaVentaArticlePkeysDto comandaVentaArticlePkeys, EventCallback popupFormIsClosed);

    bool GetPopupVisible();
    bool GetMessagePopupVisible();
    /// <summary>
    /// Shows a toast built from a Result carrying an int value.
    /// </summary>
    void DisplayToast(Result<int> result);

    /// <summary>
    /// Keys arrive as a params object array, so their count and order must match what the
    /// implementation expects for a line.
    /// </summary>
    Task<ComandaVentaArticleModel> InitEditModelAsync(params object[] pkeys);
    Task<ComandaVentaArticleModel> InitNouModelAsync();
    bool GetCanSave();
    Task HandleValidSubmitAsync();
    Task HandleInvalidSubmitAsync();
    Task OnCancelFormClickAsync();
    Task PopupClosingAsync(PopupClosingEventArgs args);
    Task OnAcceptMessagePopupClickAsync();
    Task OnRejectMessagePopupClickAsync();

    bool GetArticleTeNSerieLot();
    Task OnSelectedArticleEventHandlerAsync(ArticleMinimalRes article);
    void OnSelectedTipusIvaEventHandler(TipusIvaMinimalRes tipusIva);
    string ShowTrad(string trad);
}
