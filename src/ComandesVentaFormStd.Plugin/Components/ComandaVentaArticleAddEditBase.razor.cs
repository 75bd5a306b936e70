/*
 * Code-behind for an article add/edit popup. It keeps no form state of its own: it hands every
 * parameter set to the injected form controller and re-renders whenever that controller raises
 * OnGridFormStateChanged. The handler is attached once at initialization and detached in Dispose,
 * so a controller that outlives the component stops calling StateHasChanged on it.
 */
using MyApp.BlazorServer.Abstractions.Services;
using MyApp.Common;
using MyApp.Common.Enums;
using MyApp.ComandesVentaFormStd.Plugin.Controllers;
using MyApp.ComandesVentaFormStd.Plugin.Models;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using Microsoft.AspNetCore.Components;

namespace MyApp.ComandesVentaFormStd.Plugin.Components;

public class ComandaVentaArticleAddEditBase : ComponentBase, IDisposable
{
    [Inject]
    public IComandaVentaArticleFormController FormController { get; set; }

    // generic parameters
    [Parameter] public ComandaVentaRootModel RootModel { get; set; }

    // popupForm parameters
    [Parameter] public bool ShowPopupForm { get; set; }
    [Parameter] public FormAction PopupFormAction { get; set; }
    [Parameter] public ComandaVentaArticlePkeysDto ComandaVentaArticlePkeys { get; set; }
    [Parameter] public EventCallback PopupFormIsClosed { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        // Subscribing here rather than in OnParametersSetAsync keeps a single handler, since each
        // parameter update would otherwise add another.
        FormController.OnGridFormStateChanged += StateHasChanged;
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        // Runs on the first parameter set and on every later one, so the controller always gets
        // the current show flag, action, keys and close callback whenever the parent re-renders.
        await FormController.InitPopupFormAsync(RootModel, ShowPopupForm, PopupFormAction, ComandaVentaArticlePkeys, PopupFormIsClosed);
        await Task.CompletedTask;
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);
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
                // Only the disposing path detaches the handler; when the finalizer calls
                // Dispose(false) the event is left untouched.
                FormController.OnGridFormStateChanged -= StateHasChanged;
            }
            disposed = true;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    ~ComandaVentaArticleAddEditBase()
    {
        Dispose(false);
    }
    #endregion Dispose Pattern Implementation
}
