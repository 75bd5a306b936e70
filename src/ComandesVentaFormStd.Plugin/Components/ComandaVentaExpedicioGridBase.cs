/*
 * Code-behind for the expedition grid, built like the article grid. It wires StateHasChanged to
 * the controller's OnStateChanged, sets the same "ComandaVentaArticle" key field names, hands a
 * non-null RootModel to the controller on each parameter set and loads the grid data after the
 * first render. It also gives the controller the AfterExpedir callback and relays the grid's
 * selected item to the controller as an ExpedicioComandaVentaArticleDto.
 */
using MyApp.ComandesVentaFormStd.Plugin.Controllers;
using MyApp.ComandesVentaFormStd.Plugin.Models;
using DevExpress.Blazor;
using MyApp.BlazorServer.Abstractions.Enums;
using MyApp.BlazorServer.Abstractions.Services;
using Microsoft.AspNetCore.Components;
using MyApp.ComandesVentaFormStd.Plugin.Projections;

namespace MyApp.ComandesVentaFormStd.Plugin.Components;

public class ComandaVentaExpedicioGridBase : ComponentBase, IDisposable
{
    [Inject]
    public IComandaVentaExpedicioGridController GridController { get; set; }

    // root model
    [Parameter] public ComandaVentaRootModel RootModel { get; set; }

    [Parameter] public EventCallback AfterExpedir { get; set; }

    protected override async Task OnInitializedAsync()
    {
        GridController.OnStateChanged += StateHasChanged;
        await GridController.SetPkeyFieldNamesAsync("ComandaVentaArticle");
        // Copied only once, at initialization; if the parent later passes a different
        // AfterExpedir, the controller keeps the first one.
        GridController.AfterExpedir = AfterExpedir;
        await base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        // A null RootModel leaves the controller's previous root model in place and skips the base
        // call.
        if (RootModel == null) return;
        GridController.RootModel = RootModel;
        await base.OnParametersSetAsync();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);
            await GridController.LoadGridDataStateAsync();
        }
    }

    /// <summary>
    /// The null check covers only the injected controller; selectedItem itself is not checked.
    /// </summary>
    protected void OnSelectedDataItemChanged(object selectedItem)
    {
        if (GridController != null)
        {
            // Direct cast: a null selection clears SelectedItem, while an object of any other type
            // throws InvalidCastException.
            GridController.SelectedItem = (ExpedicioComandaVentaArticleDto)selectedItem;
        }
    }

    #region Dispose Pattern Implementation
    private bool disposed = false;

    protected virtual void Dispose(bool disposing)
    {
        if (!disposed)
        {
            if (disposing)
            {
                GridController.OnStateChanged -= StateHasChanged;
            }
            disposed = true;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    ~ComandaVentaExpedicioGridBase()
    {
        Dispose(false);
    }
    #endregion Dispose Pattern Implementation
}
