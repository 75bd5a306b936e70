/*
 * Blazor base for a sales order form that passes its parameters to an injected form controller and
 * redraws when the controller raises its state event. On initialization it copies the popup flag
 * and filter into the controller, subscribes to that event and picks a report plugin. Each
 * parameter set then reloads the popup form, and disposal removes the subscription.
 */
using MyApp.ComandesVentaFormStd.Plugin.Controllers;
using MyApp.ReportPlugin.Abstractions;
using Microsoft.AspNetCore.Components;
using DevExpress.XtraReports.UI;
using MyApp.Common.Enums;

namespace MyApp.ComandesVentaFormStd.Plugin.Components
{
    public class ComandaVentaFormBase : ComponentBase, IDisposable
    {
        #region Injections
        [Inject]
        public IComandaVentaFormController FormController { get; set; }

        [Inject]
        public NavigationManager NavigationManager { get; set; }

        [Inject]
        public CommonPlugin.GenericPluginProvider<IComandaVentaReportPlugin> ComandaVentaReportPluginProvider { get; set; }
        
        #endregion

        #region Parameters
        [Parameter]
        public ComandesVentaSharedStd.Projections.ComandaVentaTabularFilterDto? FilterDto { set; get; }

        [Parameter]
        public bool ShowAsPopup { get; set; } = false;

        [Parameter]
        public Common.Enums.FormAction PopupFormAction { get; set; }

        [Parameter]
        public Guid Id { get; set; }

        [Parameter]
        public EventCallback PopupFormArticleIsClosedAsync { get; set; }

        public IList<DevExpress.Blazor.DxButton> ButtonSlot1 { get; set; }

        public IList<DevExpress.Blazor.DxButton> ButtonSlot2 { get; set; }

        public IReadOnlyList<RenderFragment>? ExtraTabs { get; set; }

        #endregion
        private IComandaVentaReportPlugin? _comandaVentaReportPlugin { get; set; }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            FormController.ShowAsPopup = ShowAsPopup;
            FormController.FilterDto = FilterDto;
            FormController.OnGridFormStateChanged += StateHasChanged;
            // First() throws InvalidOperationException when no report plugin is registered, so at
            // least one must exist; any further plugins are ignored.
            _comandaVentaReportPlugin = ComandaVentaReportPluginProvider.GetPlugins().First();
        }

        protected override async Task OnParametersSetAsync()
        {
            base.OnParametersSetAsync();
            // Blazor runs this after OnInitializedAsync on first render and again whenever the
            // parent supplies parameters, so the controller already holds ShowAsPopup and
            // FilterDto when the popup form loads.
            await FormController.InitPopupFormAsync(PopupFormAction, Id);
        }
        #region Facade UI methods 

        public bool GetMostrarReportComandaPopup() => FormController.ConfirmarMostrarReportComandaPopupVisible;
        public async Task<XtraReport> GetReportAsync()
        {
            // Builds the report for a single document by wrapping the edit model's KeyDoc in a
            // one-item list.
            return await _comandaVentaReportPlugin.GetReportAsync(new List<int>() { FormController.EditModel.KeyDoc});
        }
        #endregion

        #region Dispose
        bool disposed = false;
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Unsubscribing stops the controller from calling StateHasChanged on this
                    // component after it is removed; the finalizer path skips this because other
                    // managed objects may already be finalized.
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

        ~ComandaVentaFormBase()
        {
            Dispose(false);
        }
        #endregion
    }
}
