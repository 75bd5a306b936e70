/*
 * Backs the grid that lists a sales order's article lines. It loads rows through the facade into a
 * DevExpress instant-feedback source, opens the article popup form by setting ShowPopupForm,
 * PopupFormAction and the line keys, and deletes rows through a grid state context that first
 * shows a confirmation popup. KeyFieldNames (from SetPkeyFieldNamesAsync) and GridRef must be set
 * before rows can be loaded, edited or deleted, because both key extraction and the data source's
 * key expression read them. After a delete or when the popup closes, RefreshParentForm lets the
 * hosting order form update.
 */
using Dotnetsvcs.DbCtx.UnitWorks.Interfaces;
using DevExpress.Blazor;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using MyApp.Application.Abstractions.Dtos;
using MyApp.BlazorServer.Abstractions.Services;
using MyApp.BlazorServer.Abstractions.ViewControllers;
using MyApp.Common.Data.Models;
using MyApp.Common.Enums;
using MyApp.Common.Extensions;
using MyApp.Common.Services;
using MyApp.Common.Wrapper;
using MyApp.ComandesVentaFormStd.Plugin.Facade;
using MyApp.ComandesVentaFormStd.Plugin.Models;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using MyApp.UiInteractions.UiStates.GridStates.Contract;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using MyApp.Application.Abstractions.Interfaces;
using System.Linq.Expressions;

namespace MyApp.ComandesVentaFormStd.Plugin.Controllers
{
    public class ComandaVentaArticleGridController : IComandaVentaArticleGridController, IDisposable
    {
        private ILogger<ComandaVentaArticleGridController> _logger;
        private IGridStateContext<ComandaVentaModel> stateContext { get; set; }
        public IStringLocalizer<ComandaVentaStdPlugin> AppTrad { get; set; }
        public IComandaVentaArticleGridFacade GridFacade { get; set; }
        public IAdsToastService AdsToastService { get; set; }
        public EntityInstantFeedbackSource DataSource { get; set; }
        public event Action OnStateChanged;
        public bool PanelLoading { get; set; }
        public bool Skeleton { get; set; }
        public bool ShowPopupForm { get; set; }
        public FormAction PopupFormAction { get; set; }
        public ComandaVentaRootModel RootModel { get; set; }
        public ComandaVentaArticlePkeysDto ComandaVentaArticlePkeys { get; set; }
        public IReadOnlyList<string> KeyFieldNames { get; set; }
        public IGrid GridRef { get; set; }
        public EventCallback RefreshParentForm { get; set; }
        public string DecimalsImportMask { get; set; }
        private bool disposed = false;

        public ComandaVentaArticleGridController(IGridStateWrapperFactory<ComandaVentaModel> stateWrapperFactory, 
            IComandaVentaArticleGridFacade gridFacade,
            IStringLocalizer<ComandaVentaStdPlugin> appTrad,
            IAdsToastService adsToastService,
            ILogger<ComandaVentaArticleGridController> logger)
        {
            _logger = logger;
            GridFacade = gridFacade ?? throw new Exception("GridFacade not ijected");
            AppTrad = appTrad ?? throw new Exception("AppTrad not ijected");
            AdsToastService = adsToastService ?? throw new Exception("ToastService not ijected");

            // The controller owns its own context. LoadDataActionAsync and a confirmed delete call
            // back into LoadDataAsync and DeleteItemAsync through the delegates set below.
            stateContext = stateWrapperFactory?.Create() ?? throw new Exception("StateWrapperFactory not ijected");
            stateContext.LoadDataDelegate = LoadDataAsync;
            stateContext.DeleteItemDelegate = DeleteItemAsync;
            stateContext.DisplayToastDelegate = DisplayToast;
            stateContext.OnChange += OnStateHasChangedEventHandler;

            Skeleton = true;
        }

        private void OnStateHasChangedEventHandler()
        {
            OnStateChanged?.Invoke();
        }

        public async Task SetPkeyFieldNamesAsync(string entityType)
        {
            // The facade returns the key column names for the entity type. They are used both as
            // the data source key expression and to read key values from grid rows.
            KeyFieldNames = await GridFacade.GetPKeyFieldsAsync(entityType);
        }

        public async Task LoadGridDataStateAsync() => await stateContext.LoadDataActionAsync();

        public async Task LoadDataAsync()
        {
            // Without header keys nothing is loaded and the current DataSource stays in place.
            if (RootModel == null || RootModel.ComandaVentaPkeysDto == null) return;
            PanelLoading = true;

            try
            {
                var data = await GridFacade.LoadDataSourceAsync(RootModel.ComandaVentaPkeysDto.KeyDoc);
                // The previous source is disposed before it is replaced. The new source's lambda
                // captures the query and reads KeyFieldNames whenever the grid asks for data.
                DataSource?.Dispose();
                DataSource = new EntityInstantFeedbackSource((GetQueryableEventArgs e) =>
                {
                    // A composite key is passed as one semicolon-separated string. For example,
                    // names "X" and "Y" give "X;Y".
                    e.KeyExpression = string.Join(";", KeyFieldNames);
                    e.QueryableSource = data;
                });
            }
            finally
            {
                // The finally block clears the loading flag even when the facade throws. The
                // exception still propagates to the caller.
                PanelLoading = false;
            }
        }

        public void CustomizeSummaryDisplayText(GridCustomizeSummaryDisplayTextEventArgs e)
        {
            // A null summary value shows the translated label followed by ": 0".
            string totalText = ShowTrad("TOTAL") + ": 0";
            if (e.Value != null)
            {
                // Falls back to 2 decimals without a root model. For example, 2 builds the format
                // "0.00", so 12.5 shows as "12.50".
                int decimalImport = RootModel?.DecimalImport ?? 2;
                string total = ((decimal)e.Value).ToString("0." + "".PadRight(decimalImport, '0'));
                totalText = ShowTrad("TOTAL") + ": " + total;
            }
            e.DisplayText = totalText;
        }

        public bool CanNewRecord()
        {
            // A new line needs a header with at least one key value and an active state.
            if (!(RootModel != null && RootModel.ComandaVentaPkeysDto != null && RootModel.ComandaVentaPkeysDto.GetPksArray().Count() != 0)) return false;
            if (RootModel.Estat != EstatsDocumentEnum.Active) return false;
            return true;
        }

        public void NewRecord()
        {
            ShowPopupForm = true;
            PopupFormAction = FormAction.New;
        }

        public void EditRecord(object editModel)
        {
            if (editModel != null)
            {
                ShowPopupForm = true;
                PopupFormAction = FormAction.Edit;
                var pks = GetPkeyValuesFromItem(editModel);
                // Grid rows yield the document key first and the line number second, both boxed
                // ints, matching what InitEditModelAsync on the form expects.
                int keyDoc = (int)pks[0];
                int linia = (int)pks[1];
                ComandaVentaArticlePkeys = new ComandaVentaArticlePkeysDto(keyDoc, linia);
            }
        }

        public bool CanDeleteRecord() => RootModel?.ComandaVentaPkeysDto.KeyDoc != 0 && RootModel?.Estat == EstatsDocumentEnum.Active;

        public async Task DeleteRecordAsync(object model)
        {
            // The row's keys go to the context, which shows the confirmation popup. On accept, the
            // context calls DeleteItemAsync, which reads the same keys back through GetPKeys.
            await stateContext.DeleteItemMessagePopupActionAsync(GetPkeyValuesFromItem(model));
        }

        private async Task<Result<int>> DeleteItemAsync()
        {
            var pkeys = stateContext.GetPKeys();
            int keyDoc = (int)pkeys[0];
            int linia = (int)pkeys[1];
            var result = await GridFacade.DeleteItemAsync(keyDoc, linia);
            // The parent form is refreshed only after a successful delete. The result goes back to
            // the context whether or not the delete succeeded.
            if (result.Succeeded) await RefreshParentForm.InvokeAsync();
            return result;
        }

        private object[] GetPkeyValuesFromItem(object item)
        {
            // Collects the row's values in KeyFieldNames order, reading each field from the grid
            // item through GridRef.
            object[] pks = Array.Empty<object>();
            foreach (var k in KeyFieldNames)
            {
                pks = pks.Append(GridRef.GetDataItemValue(item, k)).ToArray();
            }
            return pks;
        }

        public bool ShowDeletePopup() => stateContext.DeleteItemMessagePopupVisible;

        public async Task OnAcceptMessagePopupClickAsync() => await stateContext.AcceptDeleteItemMessagePopupActionAsync();

        public async Task OnRejectMessagePopupClickAsync() => await stateContext.RejectDeleteItemMessagePopupActionAsync();

        public void DisplayToast(Result<int> result)
        {
            ResultToastModel resultTM = new ResultToastModel(result);
            AdsToastService.ShowToast(resultTM.ResultDescription, resultTM.AdsToastLevel);
        }

        public void OnKeyDown(KeyboardEventArgs e)
        {
            var currentpage = GridRef.PageIndex;
            // Rows are computed for the current page. For example, page 2 gives firstrow 40 and
            // lastrow 59.
            int firstrow = 20 * currentpage;  // 20 num de registres per pagina
            int lastrow = firstrow + 19;
            if (e.CtrlKey && e.Key == "ArrowUp")
            {
                GridRef.SetFocusedRowIndex(firstrow);
            }
            if (e.CtrlKey && e.Key == "ArrowDown")
            {
                GridRef.SetFocusedRowIndex(lastrow);
            }
            if (e.CtrlKey && e.Key == "ArrowLeft")
            {
                int previouspage = currentpage - 1;
                if (previouspage >= 0)
                {
                    SetFocusedPage(previouspage);
                }
            }
            if (e.CtrlKey && e.Key == "ArrowRight")
            {
                int nextpage = currentpage + 1;
                // Moves forward only while the next index is below GetPageCount, so the last page
                // stays put.
                if (nextpage < GridRef.GetPageCount())
                {
                    SetFocusedPage(nextpage);
                }
            }

            if (e.CtrlKey && e.Key == "Home")
            {
                SetFocusedPage(0);
            }

            if (e.CtrlKey && e.Key == "End")
            {
                // Math.Max keeps an empty grid with zero pages on page 0 instead of -1.
                int lastPage = Math.Max(GridRef.GetPageCount() - 1, 0);
                SetFocusedPage(lastPage);
            }
        }

        private void SetFocusedPage(int pageIndex)
        {
            // BeginUpdate and EndUpdate wrap the page change so the grid applies it as one update.
            GridRef.BeginUpdate();
            GridRef.PageIndex = pageIndex;
            GridRef.EndUpdate();
        }

        public async Task PopupFormIsClosedAsync()
        {
            // After the popup closes, the grid reloads, the popup flag is cleared and then the
            // parent form is refreshed.
            await LoadGridDataStateAsync();
            ShowPopupForm = false;
            await RefreshParentForm.InvokeAsync();
        }

        public string ShowTrad(string trad)
        {
            return AppTrad[trad];
        }

        /// <summary>
        /// Standard dispose pattern. It also disposes the current DataSource, and the disposed flag
        /// makes repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    stateContext.OnChange -= OnStateHasChangedEventHandler;
                    DataSource?.Dispose();
                }
                disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~ComandaVentaArticleGridController()
        {
            Dispose(false);
        }
    }
}
