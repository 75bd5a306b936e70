// Stand-in for the ERP's MyApp.UiInteractions grid state contract: loading a grid and the delete confirmation popup.
using MyApp.Common.Wrapper;

namespace MyApp.UiInteractions.UiStates.GridStates.Contract;

public interface IGridStateContext<T>
{
    Func<Task> LoadDataDelegate { get; set; }
    Func<Task<Result<int>>> DeleteItemDelegate { get; set; }
    Action<Result<int>> DisplayToastDelegate { get; set; }

    event Action OnChange;

    bool DeleteItemMessagePopupVisible { get; }

    // Keys of the row waiting for the delete confirmation.
    object[] GetPKeys();

    Task LoadDataActionAsync();
    Task DeleteItemMessagePopupActionAsync(object[] pkeys);
    Task AcceptDeleteItemMessagePopupActionAsync();
    Task RejectDeleteItemMessagePopupActionAsync();
}

public interface IGridStateWrapperFactory<T>
{
    IGridStateContext<T> Create();
}
