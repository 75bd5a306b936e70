// Stand-in for the ERP's MyApp.UiInteractions form state contract: the state machine a form controller drives
// (new / edit / dirty model, save, close, "discard changes?" popup).
using MyApp.Common.Wrapper;

namespace MyApp.UiInteractions.UiStates.FormStates.Contract;

// The state a form is in; the concrete states are in MyApp.UiInteractions.UiStates.FormStates.States.
public abstract class FormState
{
    // Only a changed model can be saved.
    public abstract bool CanSave { get; }
}

public interface IFormStateContext
{
    Func<Task> NouModelDelegate { get; set; }
    Func<object[], Task> EditModelDelegate { get; set; }
    Func<Task> CloneModelDelegate { get; set; }
    Func<Task<Result<int>>> SaveModelAsyncDelegate { get; set; }
    Func<Task> CloseAsyncDelegate { get; set; }
    Action<Result<int>> DisplayToastDelegate { get; set; }

    event Action OnChange;

    bool CanSave { get; }
    bool IsNewModel { get; }
    bool MessagePopupVisible { get; }

    FormState GetState();

    Task NouModelActionAsync();
    Task EditModelActionAsync(params object[] pkeys);
    Task CloneModelActionAsync();
    Task ModelDirtyActionAsync();
    Task SaveModelActionAsync();
    Task SaveCloseModelActionAsync();
    Task MessagePopupActionAsync();
    Task RejectMessagePopupActionAsync();
    Task CloseFormActionAsync();
}

public interface IFormStateWrapperFactory
{
    IFormStateContext Create();
}
