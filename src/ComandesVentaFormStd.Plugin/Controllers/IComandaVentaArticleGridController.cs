/*
 * Defines the controller of the grid that lists a sales order's article lines, fed through
 * IComandaVentaArticleGridFacade into an EntityInstantFeedbackSource. New and edit actions set
 * ShowPopupForm, PopupFormAction and the line keys that open the article form popup. Deletion goes
 * through a confirmation popup.
 */
using DevExpress.Blazor;
using MyApp.ComandesVentaFormStd.Plugin.Facade;
using System.Collections.Generic;
using DevExpress.Data.Linq;
using Microsoft.AspNetCore.Components;
using MyApp.Common.Enums;
using MyApp.ComandesVentaFormStd.Plugin.Models;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using Microsoft.AspNetCore.Components.Web;

namespace MyApp.ComandesVentaFormStd.Plugin.Controllers;

public interface IComandaVentaArticleGridController
{
    EntityInstantFeedbackSource DataSource { get; set; }
    IComandaVentaArticleGridFacade GridFacade { get; set; }
    IGrid GridRef { get; set; }
    IReadOnlyList<string> KeyFieldNames { get; set; }
    bool Skeleton { get; set; }

    bool ShowPopupForm { get; set; }
    FormAction PopupFormAction { get; set; }
    /// <summary>
    /// These are the keys of the line being edited, handed to the article form popup.
    /// </summary>
    ComandaVentaArticlePkeysDto ComandaVentaArticlePkeys { get; set; }
    ComandaVentaRootModel RootModel { get; set; }

    bool PanelLoading { get; set; }
    /// <summary>
    /// Lets the parent order form refresh after the grid changes its lines.
    /// </summary>
    EventCallback RefreshParentForm { get; set; }

    string DecimalsImportMask { get; set; }

    event Action OnStateChanged;

    void CustomizeSummaryDisplayText(GridCustomizeSummaryDisplayTextEventArgs e);
    bool CanNewRecord();
        void NewRecord();
    bool CanDeleteRecord();
        Task DeleteRecordAsync(object model);
    void EditRecord(object editModel);
    Task LoadDataAsync();
    Task LoadGridDataStateAsync();
    Task OnAcceptMessagePopupClickAsync();
    void OnKeyDown(KeyboardEventArgs e);
    Task OnRejectMessagePopupClickAsync();
    Task SetPkeyFieldNamesAsync(string entityType);
    bool ShowDeletePopup();
    /// <summary>
    /// Runs when the article popup closes, matching the callback the form controller receives.
    /// </summary>
    Task PopupFormIsClosedAsync();
    string ShowTrad(string trad);
}
