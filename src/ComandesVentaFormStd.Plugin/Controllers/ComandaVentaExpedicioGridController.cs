/*
 * Backs the grid where the lines of a sales order are chosen for shipping. The constructor hands
 * LoadDataAsync and DisplayToast to a grid state context and relays its change events through
 * OnStateChanged. RootModel must hold the order keys before a load. The load then fills DataSource
 * with the order's article rows. The select-all and clear actions edit the "to serve" quantities
 * of those rows in place. OnClickExpedir only opens a confirmation popup. Accepting it sends the
 * rows with a positive quantity to the facade, shows a toast, and raises AfterExpedir only on
 * success.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using MyApp.Common.Data.Models;
using MyApp.Common.Services;
using MyApp.Common.Wrapper;
using MyApp.ComandesVentaFormStd.Plugin.Commands.Expedir;
using MyApp.ComandesVentaFormStd.Plugin.Facade;
using MyApp.ComandesVentaFormStd.Plugin.Models;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using MyApp.ComandesVentaSharedStd;
using MyApp.Facade.UI.Abstractions.Infrastructure;
using MyApp.UiInteractions.UiStates.GridStates.Contract;

namespace MyApp.ComandesVentaFormStd.Plugin.Controllers
{
    public class ComandaVentaExpedicioGridController : IComandaVentaExpedicioGridController, IDisposable
    {
        private readonly ILogger<ComandaVentaExpedicioGridController> _logger;
        /// <summary>
        /// Created once from the factory in the constructor; it drives loading and toasts through
        /// the delegates assigned below.
        /// </summary>
        private IGridStateContext<ComandaVentaModel> _stateContext { get; set; }
        private IStringLocalizer<ComandaVentaStdPlugin> _appTrad { get; set; }

        #region Dependency injection

        public IComandaVentaExpedicioGridFacade GridFacade { get; set; }

        public IAdsToastService AdsToastService { get; set; }

        #endregion

        #region State management

        /// <summary>
        /// Replaced as a whole on each load; the selection and expedition actions change its items
        /// in place.
        /// </summary>
        public IList<ExpedicioComandaVentaArticleDto> DataSource { get; set; }
        public event Action OnStateChanged;

        #endregion

        #region Grid Properties

        public DevExpress.Blazor.IGrid GridRef { get; set; }

        public IReadOnlyList<string> KeyFieldNames { get; set; }

        /// <summary>
        /// True only while LoadDataAsync is running.
        /// </summary>
        public bool PanelLoading { get; set; }

        public ComandaVentaRootModel RootModel { get; set; }

        public ExpedicioComandaVentaArticleDto SelectedItem { get; set; }

        #endregion

        #region GridConfirmationMessageFields

        public bool GridConfirmMessagePopupVisible { get; set; }

        // Evento desencadenado al finalizar el proceso de expedicion
        public EventCallback AfterExpedir { get; set; }

        #endregion
        #region Event handler

        /**
        * Al inicializar el Generico de Edicion, se instancia de forma congruente los workers encargados de gestionar sus estados, cree el gridstate por principios SOLID.
        * Se proporcionan los delegados correspondientes para la carga de datos asi como para la gestion del toastbox
        */
        public ComandaVentaExpedicioGridController(
            IGridStateWrapperFactory<ComandaVentaModel> stateWrapperFactory,
            IComandaVentaExpedicioGridFacade gridFacade,
            IStringLocalizer<ComandaVentaStdPlugin> appTrad,
            IAdsToastService adsToastService,
            ILogger<ComandaVentaExpedicioGridController> logger)
        {
            _logger = logger;

            GridFacade = gridFacade ?? throw new Exception("GridFacade not ijected");

            _appTrad = appTrad ?? throw new Exception("AppTrad not ijected");

            AdsToastService = adsToastService ?? throw new Exception("ToastService not ijected");

            // Throws if the factory is null or if its Create returns null.
            _stateContext = stateWrapperFactory?.Create() ?? throw new Exception("StateWrapperFactory not ijected");

            /**
             * Se inicializa el controlador(delegados, para la carga de datos y la notificacion de toast
             */
            _stateContext.LoadDataDelegate = LoadDataAsync;

            // Lets the state context report outcomes through the same toast path used after
            // expedition.
            _stateContext.DisplayToastDelegate = DisplayToast;

            /**
             * Se inicializa el listener encargado de gestionar los cambios de estado.
             */
            _stateContext.OnChange += OnStateHasChangedEventHandler;

            // Gives bindings an empty row to read before any data is loaded.
            SelectedItem = new();
        }


        /// <summary>
        /// Forwards every state-context change to this controller's own subscribers; nothing
        /// happens when there are none.
        /// </summary>
        private void OnStateHasChangedEventHandler()
        {
            OnStateChanged?.Invoke();
        }

        #endregion

        #region Data Layers Access

        public async Task SetPkeyFieldNamesAsync(string entityType)
        {
            KeyFieldNames = await GridFacade.GetPKeyFieldsAsync(entityType);
        }

        public async Task LoadGridDataStateAsync()
        {
            // Goes through the state context, which reaches LoadDataAsync through the delegate set
            // in the constructor.
            await _stateContext.LoadDataActionAsync();
        }

        /**
         * Si existe la clave de la comanda, se cargan los articulos correspondientes desde el servidor.
         */
        public async Task LoadDataAsync()
        {
            // Without a root model or its keys, the method returns at once and leaves DataSource
            // and PanelLoading unchanged.
            if (RootModel == null || RootModel.ComandaVentaPkeysDto == null) return;

            PanelLoading = true;

            try
            {
                /* 
                 * 1- Getting Comanda Venta.
                 */
                var queryableDataSource = await GridFacade.LoadDataSourceAsync(RootModel.ComandaVentaPkeysDto.KeyDoc);

                // Copies the result into a list, so Any, First and later edits work on one fixed
                // set of rows.
                DataSource = [.. queryableDataSource];

                // Selects the first row, or a new empty row when the order has no articles.
                SelectedItem = DataSource.Any() ? DataSource.First() : new();
            }
            finally
            {
                // Runs even if the facade throws, so the panel never stays in the loading state;
                // the exception still reaches the caller.
                PanelLoading = false;
            }
        }

        #endregion

        #region Methods

        public bool IsExpedirEnabled()
        {
            // For rows (0,0) and (0,2) this returns true; it returns false when DataSource is null
            // or when no row has a quantity above zero in either unit.
            return DataSource != null && DataSource.Where(w => w.Quantitat1AServir > 0 || w.Quantitat2AServir > 0).Any();
        }


        public void OnClickSelTotPerExpedir()
        {
            foreach (var article in DataSource)
            {
                // Fills every row with its full pending quantity in both units and marks it as
                // served.
                article.Quantitat1AServir = article.Quantitat1Pendent;
                article.Quantitat2AServir = article.Quantitat2Pendent;
                article.ArticleServit = true;
            }
        }

        public void OnClickNetejaSelPerExpedir()
        {
            foreach (var article in DataSource)
            {
                // Resets both quantities and the served flag on every row, so IsExpedirEnabled
                // becomes false.
                article.Quantitat1AServir = 0;
                article.Quantitat2AServir = 0;
                article.ArticleServit = false;
            }
        }

        public void OnClickExpedir()
        {
            // Only opens the popup; the shipment is sent by OnAcceptMessagePopupClickAsync.
            GridConfirmMessagePopupVisible = true;
        }

        public async Task OnAcceptMessagePopupClickAsync()
        {
            GridConfirmMessagePopupVisible = false;
            // Uses the same filter as IsExpedirEnabled, so rows at zero in both units are not
            // sent.
            var articlesAExpedir = DataSource.Where(w => w.Quantitat1AServir > 0 || w.Quantitat2AServir > 0).ToList();
            var response = await GridFacade.ExpedirAAlbaraAsync(RootModel.ComandaVentaPkeysDto.KeyDoc, articlesAExpedir);
            if (response.Succeeded)
            {
                // The toast text is the first message of the response, or null when it has none;
                // AfterExpedir runs only on this branch.
                DisplayToast(await Result<int>.SuccessAsync(1, response.Messages.FirstOrDefault()));
                await AfterExpedir.InvokeAsync();

            }
            else
            {
                // On failure AfterExpedir is not raised and the entered quantities remain on the
                // rows.
                DisplayToast(await Result<int>.FailAsync(0, response.Messages.FirstOrDefault()));
            }
        }

        public async Task OnRejectMessagePopupClickAsync()
        {
            GridConfirmMessagePopupVisible = false;
            await Task.CompletedTask;
        }

        /**
         * Se notifica el resultado del proceso mediante el servicio de toast
         */
        public void DisplayToast(Result<int> result)
        {
            // ResultToastModel turns the result into the text and level of the toast.
            var res = new ResultToastModel(result);
            AdsToastService.ShowToast(res.ResultDescription, res.AdsToastLevel);
        }

        public string ShowTrad(string trad)
        {
            return _appTrad[trad];
        }

        #endregion

        private bool disposed = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Unsubscribing keeps the state context from invoking this controller after
                    // disposal; it is skipped on the finalizer path.
                    _stateContext.OnChange -= OnStateHasChangedEventHandler;
                }

                disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        // Destructor como fallback, por si no se llama a Dispose
        ~ComandaVentaExpedicioGridController()
        {
            // Passes false so the finalizer does not touch the state context.
            Dispose(false);
        }
    }
}
