// Stand-in for the ERP's MyApp.UiInteractions form states: a new model, a loaded (clean) model, a changed model.
using MyApp.UiInteractions.UiStates.FormStates.Contract;

namespace MyApp.UiInteractions.UiStates.FormStates.States;

// A new, untouched model.
public sealed class NewFormState : FormState
{
    public override bool CanSave => false;
}

// A saved model, unchanged since it was loaded or saved.
public sealed class EditFormState : FormState
{
    public override bool CanSave => false;
}

// A model changed by the user (new or existing) that is not saved yet.
public sealed class DirtyModelState : FormState
{
    public override bool CanSave => true;
}
