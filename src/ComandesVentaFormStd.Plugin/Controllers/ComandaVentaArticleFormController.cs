/*
 * Drives the popup form that adds or edits one article line of a sales order, handing state
 * transitions to a form state context built from a factory. The constructor points the context's
 * delegates back at this controller, so context actions call InitNouModelAsync or
 * InitEditModelAsync, which load the model through the facade and hook its PropertyChanged so
 * edits move the context to a dirty state. InitPopupFormAsync has to run first: it stores the root
 * model that later methods read. On submit the controller picks the add or the update handler.
 * Closing always ends in the OnFormIsClosing callback the caller supplies.
 */
using DevExpress.Blazor;
using FluentValidation;
using MediatR;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Localization;
using MyApp.Application.Abstractions.Dtos;
using MyApp.Application.Features.ArticleFeatures.Models;
using MyApp.Application.Features.ArticleFeatures.Projections;
using MyApp.Application.Features.TipusIvaFeatures.Projections;
using MyApp.BlazorServer.Abstractions.Services;
using MyApp.BlazorServer.Abstractions.ViewControllers;
using MyApp.Common.Data.Models;
using MyApp.Common.Enums;
using MyApp.Common.Services;
using MyApp.Common.Wrapper;
using MyApp.ComandesVentaFormStd.Plugin.Commands.Add;
using MyApp.ComandesVentaFormStd.Plugin.Commands.Edit;
using MyApp.ComandesVentaFormStd.Plugin.Facade;
using MyApp.ComandesVentaFormStd.Plugin.Models;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using MyApp.UiInteractions.UiStates.FormStates.Contract;
using MyApp.UiInteractions.UiStates.FormStates.States;
using System.ComponentModel;
using static MyApp.Common.Enums.PopupTypeEnum;

namespace MyApp.ComandesVentaFormStd.Plugin.Controllers
{
    public class ComandaVentaArticleFormController : IComandaVentaArticleFormController
    {
        private IMediator mediator { get; set; }
        public IAdsToastService AdsToastService { get; set; }
        private IComandaVentaArticleFormFacade formFacade { get; set; }
        private IFormStateContext formStateContext { get; set; }
        public IStringLocalizer<ComandaVentaStdPlugin> AppTrad { get; set; }
        public event Action OnGridFormStateChanged;
        private bool showPopupForm { get; set; }
        public ComandaVentaArticleModel EditModel { get; set; } = new ComandaVentaArticleModel();
        public int ActiveTabIndex { get; set; }
        public ComandaVentaRootModel RootModel { get; set; }
        public string DecimalsPreuMask { get; set; }
        public string DecimalsImportMask { get; set; }
        public EventCallback OnFormIsClosing { get; set; }
        private bool disposed = false;

        public ComandaVentaArticleFormController(
            IMediator mediator,
            IAdsToastService adsToastService,
            IComandaVentaArticleFormFacade comandaVentaArticleFormFacade,
            IStringLocalizer<ComandaVentaStdPlugin> appTrad,
            IFormStateWrapperFactory formStateWrapperFactory
            )
        {
            // Each dependency is required, so a missing injection fails at construction rather
            // than on first use.
            this.mediator = mediator ?? throw new Exception("Mediator not ijected");
            AdsToastService = adsToastService ?? throw new Exception("ToastService not ijected");
            formFacade = comandaVentaArticleFormFacade ?? throw new Exception("FormFacade not ijected");
            AppTrad = appTrad ?? throw new Exception("AppTrad not ijected");

            // The controller owns its own context. The context decides when to create or load a
            // model, show a toast or close, and the delegates set below tell it how.
            formStateContext = formStateWrapperFactory?.Create() ?? throw new Exception("StateWrapperFactory not ijected");
            formStateContext.NouModelDelegate = InitNouModelAsync;
            formStateContext.EditModelDelegate = InitEditModelAsync;
            formStateContext.DisplayToastDelegate = DisplayToast;
            formStateContext.CloseAsyncDelegate = CloseFormAsync;
            // Context changes are re-raised as OnGridFormStateChanged so the hosting view can
            // re-render. Dispose removes this subscription.
            formStateContext.OnChange += OnFormStateHasChangedEventHandler;
        }

        public bool GetIsReadOnly()
        {
            // Read-only only when the header document is historic. A null RootModel yields false,
            // so the form stays editable.
            return RootModel?.Estat == EstatsDocumentEnum.Historic;
        }

        public async Task SetNouModelStateAsync() => await formStateContext.NouModelActionAsync();

        /// <summary>
        /// GetPksArray supplies the key array that the context passes back into InitEditModelAsync
        /// as pkeys.
        /// </summary>
        public async Task SetEditRecordStateAsync(IPksDto pksDto) => await formStateContext.EditModelActionAsync(pksDto.GetPksArray());

        public async Task InitPopupFormAsync(
            ComandaVentaRootModel rootModel,
            bool showPopupForm,
            FormAction popupFormAction,
            ComandaVentaArticlePkeysDto comandaVentaArticlePkeys,
            EventCallback popupFormIsClosed)
        {
            // RootModel is stored before the state actions run because InitNouModelAsync reads
            // RootModel.ComandaVentaPkeysDto.
            RootModel = rootModel;
            this.showPopupForm = showPopupForm;
            OnFormIsClosing = popupFormIsClosed;

            // Only New and Edit trigger a state action. Any other FormAction leaves EditModel as
            // it was.
            if (popupFormAction == FormAction.New) await SetNouModelStateAsync();
            if (popupFormAction == FormAction.Edit) await SetEditRecordStateAsync(comandaVentaArticlePkeys);

            // Builds numeric format strings from the header's precision. For example, DecimalPreu
            // 3 gives "N3", so prices show three decimals.
            DecimalsPreuMask = $"N{RootModel.DecimalPreu}";
            DecimalsImportMask = $"N{RootModel.DecimalImport}";

        }

        public bool GetPopupVisible() => showPopupForm;

        public bool GetMessagePopupVisible() => formStateContext.MessagePopupVisible;

        public async Task<ComandaVentaArticleModel> InitNouModelAsync()
        {
            // The new line is initialised from the header keys. The PropertyChanged subscription
            // makes the first field change mark the form dirty.
            EditModel = await formFacade.InitNouModelAsync(RootModel.ComandaVentaPkeysDto);
            EditModel.PropertyChanged += OnViewModelPropertyChangedEventHandler;
            return EditModel;
        }

        public async Task<ComandaVentaArticleModel> InitEditModelAsync(params object[] pkeys)
        {
            // pkeys must hold the document key first and the line number second, both boxed ints.
            // Any other type makes these casts throw InvalidCastException.
            int keyDoc = (int)pkeys[0];
            int linia = (int)pkeys[1];
            EditModel = await formFacade.InitEditModelAsync(keyDoc, linia);
            EditModel.PropertyChanged += OnViewModelPropertyChangedEventHandler;
            return EditModel;
        }

        private void OnFormStateHasChangedEventHandler()
        {
            OnGridFormStateChanged?.Invoke();
        }

        private async void OnViewModelPropertyChangedEventHandler(object? sender, PropertyChangedEventArgs e)
        {
            // Every property change reports the model as dirty to the context. This governs saving
            // and makes PopupClosingAsync ask before closing.
            await formStateContext.ModelDirtyActionAsync();
        }


        /// <summary>
        /// Saving needs both the context's permission and an active header document.
        /// </summary>
        public bool GetCanSave() => formStateContext.CanSave && RootModel.Estat == EstatsDocumentEnum.Active;

        protected async Task<Result<int>> AltaNouModelHandlerAsync()
        {
            var response = await formFacade.AltaArticleAsync(EditModel);
            // The facade response becomes a Result<int> with 0 on failure and 1 on success. It
            // keeps only the first message, or null when there is none.
            if (!response.Succeeded) return await Result<int>.FailAsync(0, response.Messages.FirstOrDefault());
            return await Result<int>.SuccessAsync(1, response.Messages.FirstOrDefault());
        }

        protected async Task<Result<int>> SaveExistentModelHandlerAsync()
        {
            var response = await formFacade.SaveExistentModelAsync(EditModel);
            if (!response.Succeeded) return await Result<int>.FailAsync(0, response.Messages.FirstOrDefault());
            return await Result<int>.SuccessAsync(1, response.Messages.FirstOrDefault());
        }

        public async Task HandleValidSubmitAsync()
        {
            // A submit while the context forbids saving does nothing.
            if (!formStateContext.CanSave) return;
            // The handler is chosen at submit time because one form serves both add and edit.
            // SaveCloseModelActionAsync then invokes it through SaveModelAsyncDelegate.
            formStateContext.SaveModelAsyncDelegate = formStateContext.IsNewModel ? AltaNouModelHandlerAsync : SaveExistentModelHandlerAsync;
            await formStateContext.SaveCloseModelActionAsync();

        }


        public async Task HandleInvalidSubmitAsync()
        {
            // The -1 code marks a failed field validation. The message comes from the localizer.
            var result = await Result<int>.FailAsync(-1, AppTrad["Registre invàlid, revisa els camps!"]);
            DisplayToast(result);
        }

        public void DisplayToast(Result<int> result)
        {
            // ResultToastModel derives both the toast text and its level from the result.
            ResultToastModel resultTM = new ResultToastModel(result);
            AdsToastService.ShowToast(resultTM.ResultDescription, resultTM.AdsToastLevel);
        }

        public async Task CloseFormAsync()
        {
            await OnFormIsClosing.InvokeAsync();
        }

        /// <summary>
        /// Accepting the message popup closes the form without saving.
        /// </summary>
        public async Task OnAcceptMessagePopupClickAsync() => await CloseFormAsync();

        public async Task OnRejectMessagePopupClickAsync() => await formStateContext.RejectMessagePopupActionAsync();

        public async Task OnCancelFormClickAsync() => await formStateContext.CloseFormActionAsync();

        /// <summary>
        /// If nothing has changed (new or edit state), the popup closes through the callback. In
        /// the dirty state the closing is cancelled and the confirmation popup is shown. In any
        /// other state the closing goes ahead without the callback.
        /// </summary>
        public async Task PopupClosingAsync(PopupClosingEventArgs args)
        {
            FormState state = formStateContext.GetState();
            switch (state)
            {
                case NewFormState:
                case EditFormState:
                    await CloseFormAsync();
                    break;

                case DirtyModelState:
                    args.Cancel = true;
                    await formStateContext.MessagePopupActionAsync();
                    break;
            }
        }

        /// <summary>
        /// True only when the article's serial type is not Cap and an article code is set.
        /// </summary>
        public bool GetArticleTeNSerieLot() => EditModel.TipusSerial != TipusSerialEnum.Cap && !string.IsNullOrEmpty(EditModel.CodiArticle);

        public async Task OnSelectedArticleEventHandlerAsync(ArticleMinimalRes article)
        {
            if (article == null) return;
            // Details are looked up for this header document and the chosen code, then copied
            // field by field onto the current model. A null selection is ignored.
            var articleExtraInfo = await formFacade.GetSelArticleDataForDocumentVentaAsync(RootModel.ComandaVentaPkeysDto.KeyDoc, article.CodiArticle);
            EditModel.CodiArticle = articleExtraInfo.CodiArticle;
            EditModel.Data = articleExtraInfo.Data;
            EditModel.CodiMagatzem = articleExtraInfo.CodiMagatzem;
            EditModel.CodiFamilia = articleExtraInfo.CodiFamilia;
            EditModel.TipusUnitat = articleExtraInfo.TipusUnitat;
            EditModel.Descripcio = articleExtraInfo.Descripcio;
            EditModel.PreuDivisa = articleExtraInfo.PreuDivisa;
            EditModel.DescompteUnitat = articleExtraInfo.DescompteUnitat;
            EditModel.PercentDescompte1 = articleExtraInfo.PercentDescompte1;
            EditModel.PercentDescompte2 = articleExtraInfo.PercentDescompte2;
            EditModel.PercentComissio = articleExtraInfo.PercentComissio;
            EditModel.PreuCostMig = articleExtraInfo.PreuCostMig;
            EditModel.DescompteEspecial = articleExtraInfo.DescompteEspecial;
            EditModel.DescompteProntoPago = articleExtraInfo.DescompteProntoPago;
            EditModel.CodiTipusIva = articleExtraInfo.CodiTipusIva;
            EditModel.TipusSerial = articleExtraInfo.TipusSerial;
        }

        public void OnSelectedTipusIvaEventHandler(TipusIvaMinimalRes tipusIva)
        {
            if (tipusIva == null) return;
            // Only the VAT code and its two percentages are replaced. A null selection is ignored.
            EditModel.CodiTipusIva = tipusIva.CodiTipusIva;
            EditModel.PercentIva = tipusIva.PercentIva;
            EditModel.PercentRecarrec = tipusIva.PercentRecarrec;
        }

        public string ShowTrad(string trad)
        {
            return AppTrad[trad];
        }

        /// <summary>
        /// Standard dispose pattern. The disposed flag makes repeated calls do nothing, and event
        /// handlers are removed only on the disposing path, not from the finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    formStateContext.OnChange -= OnFormStateHasChangedEventHandler;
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

        ~ComandaVentaArticleFormController()
        {
            Dispose(false);
        }
    }
}
