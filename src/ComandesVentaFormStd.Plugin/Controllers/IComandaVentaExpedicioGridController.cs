/*
 * Defines the controller of the grid where a sales order's lines are picked for expedir. Unlike
 * the article grid, its rows live in an in-memory IList. Selection is set with the select-all and
 * clear handlers. The action runs after a confirmation popup, and AfterExpedir lets the parent
 * react once it finishes.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using MyApp.ComandesVentaFormStd.Plugin.Facade;
using System.Collections.Generic;
using MyApp.ComandesVentaFormStd.Plugin.Models;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
namespace MyApp.ComandesVentaFormStd.Plugin.Controllers;

public interface IComandaVentaExpedicioGridController
{   
    IGrid GridRef { get; set; }
    bool PanelLoading { get; set; }

    IList<ExpedicioComandaVentaArticleDto> DataSource { get; set; }
    IReadOnlyList<string> KeyFieldNames { get; set; }

    ComandaVentaRootModel RootModel { get; set; }
    ExpedicioComandaVentaArticleDto SelectedItem { get; set; }
    bool GridConfirmMessagePopupVisible { get; set; }
    EventCallback AfterExpedir { get; set; }

    event Action OnStateChanged;

    /// <summary>
    /// Reports whether the expedir action can be used in the current state.
    /// </summary>
    bool IsExpedirEnabled();
    Task SetPkeyFieldNamesAsync(string entityType);
    Task LoadGridDataStateAsync();
    Task LoadDataAsync();
    Task OnAcceptMessagePopupClickAsync();
    Task OnRejectMessagePopupClickAsync();
    void OnClickSelTotPerExpedir();
    void OnClickNetejaSelPerExpedir();
    void OnClickExpedir();

    string ShowTrad(string trad);
}
