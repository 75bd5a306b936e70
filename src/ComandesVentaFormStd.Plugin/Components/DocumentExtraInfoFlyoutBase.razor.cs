/*
 * Holds the parameters and localizers for a flyout that shows a document's extra data; the parent
 * sets whether it is open and gets a callback when it closes, and no logic is added beyond the
 * base initialization.
 */
using Microsoft.AspNetCore.Components;
using MyApp.ComandesVentaFormStd.Plugin.Components;
using Microsoft.Extensions.Localization;
using MyApp.Common.Data.Projections;

namespace MyApp.ComandesVentaFormStd.Plugin.Components
{
    public class DocumentExtraInfoFlyoutBase : ComponentBase
    {
        #region Parameters
        [Parameter]
        public bool IsOpen { get; set; }

        [Parameter]
        public DocumentImportsReq? DocumentExtraInfoDto { get; set; }

        [Parameter]
        public EventCallback<DevExpress.Blazor.FlyoutClosedEventArgs> Closed { get; set; }
        #endregion

        #region Traducció
        [Inject]
        public IStringLocalizer<DocumentExtraInfoFlyout> Trad { get; set; }

        [Inject]
        public IStringLocalizer<ComandaVentaStdPlugin> AppTrad { get; set; }
        #endregion

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
        }
    }
}
