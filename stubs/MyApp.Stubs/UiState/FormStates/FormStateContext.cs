// Stand-in for the ERP's MyApp.UiInteractions form state context and its factory: runs the controller's
// delegates for each action and moves between NewFormState, EditFormState and DirtyModelState.
using MyApp.Common.Wrapper;
using MyApp.UiInteractions.UiStates.FormStates.Contract;
using MyApp.UiInteractions.UiStates.FormStates.States;

namespace MyApp.UiInteractions.UiStates.FormStates.Base;

public class FormStateContext : IFormStateContext
{
    private FormState _state = new NewFormState();

    public Func<Task> NouModelDelegate { get; set; }
    public Func<object[], Task> EditModelDelegate { get; set; }
    public Func<Task> CloneModelDelegate { get; set; }
    public Func<Task<Result<int>>> SaveModelAsyncDelegate { get; set; }
    public Func<Task> CloseAsyncDelegate { get; set; }
    public Action<Result<int>> DisplayToastDelegate { get; set; }

    public event Action OnChange;

    public bool CanSave => _state.CanSave;
    public bool IsNewModel { get; private set; } = true;
    public bool MessagePopupVisible { get; private set; }

    public FormState GetState() => _state;

    public async Task NouModelActionAsync()
    {
        await NouModelDelegate();
        SetState(new NewFormState(), isNewModel: true);
    }

    public async Task EditModelActionAsync(params object[] pkeys)
    {
        await EditModelDelegate(pkeys);
        SetState(new EditFormState(), isNewModel: false);
    }

    // A clone is a new record that has not been saved: new and changed, so it can be saved at once.
    public async Task CloneModelActionAsync()
    {
        await CloneModelDelegate();
        SetState(new DirtyModelState(), isNewModel: true);
    }

    public Task ModelDirtyActionAsync()
    {
        if (_state is not DirtyModelState) SetState(new DirtyModelState(), IsNewModel);
        return Task.CompletedTask;
    }

    public async Task SaveModelActionAsync() => await SaveAsync();

    public async Task SaveCloseModelActionAsync()
    {
        if (await SaveAsync()) await CloseAsyncDelegate();
    }

    public Task MessagePopupActionAsync()
    {
        MessagePopupVisible = true;
        OnChange?.Invoke();
        return Task.CompletedTask;
    }

    public Task RejectMessagePopupActionAsync()
    {
        MessagePopupVisible = false;
        OnChange?.Invoke();
        return Task.CompletedTask;
    }

    public async Task CloseFormActionAsync()
    {
        if (_state is DirtyModelState) await MessagePopupActionAsync();
        else await CloseAsyncDelegate();
    }

    // Saves through the controller's handler and toasts the result; a saved model is clean and no longer new.
    private async Task<bool> SaveAsync()
    {
        var result = await SaveModelAsyncDelegate();
        DisplayToastDelegate?.Invoke(result);
        if (!result.Succeeded) return false;
        SetState(new EditFormState(), isNewModel: false);
        return true;
    }

    private void SetState(FormState state, bool isNewModel)
    {
        _state = state;
        IsNewModel = isNewModel;
        if (state is not DirtyModelState) MessagePopupVisible = false;
        OnChange?.Invoke();
    }
}

public class FormStateWrapperFactory : IFormStateWrapperFactory
{
    public IFormStateContext Create() => new FormStateContext();
}
