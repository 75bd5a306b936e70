// Stand-in for the ERP's MyApp.UiInteractions grid state context and its factory: runs the controller's load and
// delete delegates, keeps the keys of the row to delete while the confirmation popup is shown.
using MyApp.Common.Wrapper;
using MyApp.UiInteractions.UiStates.GridStates.Contract;

namespace MyApp.UiInteractions.UiStates.GridStates.Base;

public class GridStateContext<T> : IGridStateContext<T>
{
    private object[] _pkeys = [];

    public Func<Task> LoadDataDelegate { get; set; }
    public Func<Task<Result<int>>> DeleteItemDelegate { get; set; }
    public Action<Result<int>> DisplayToastDelegate { get; set; }

    public event Action OnChange;

    public bool DeleteItemMessagePopupVisible { get; private set; }

    public object[] GetPKeys() => _pkeys;

    public async Task LoadDataActionAsync()
    {
        await LoadDataDelegate();
        OnChange?.Invoke();
    }

    public Task DeleteItemMessagePopupActionAsync(object[] pkeys)
    {
        _pkeys = pkeys;
        DeleteItemMessagePopupVisible = true;
        OnChange?.Invoke();
        return Task.CompletedTask;
    }

    public async Task AcceptDeleteItemMessagePopupActionAsync()
    {
        var result = await DeleteItemDelegate();
        DisplayToastDelegate?.Invoke(result);
        DeleteItemMessagePopupVisible = false;
        _pkeys = [];
        if (result.Succeeded) await LoadDataActionAsync();
        else OnChange?.Invoke();
    }

    public Task RejectDeleteItemMessagePopupActionAsync()
    {
        DeleteItemMessagePopupVisible = false;
        _pkeys = [];
        OnChange?.Invoke();
        return Task.CompletedTask;
    }
}

public class GridStateWrapperFactory<T> : IGridStateWrapperFactory<T>
{
    public IGridStateContext<T> Create() => new GridStateContext<T>();
}
