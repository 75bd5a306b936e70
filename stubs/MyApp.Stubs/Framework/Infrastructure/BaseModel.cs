// Stand-in for the ERP framework's MyApp.Application.Infrastructure.Models.BaseModel: the base of the form models.
// Properties set through SetField raise PropertyChanged when the value changes; the model keeps whether it is new
// (not yet saved) and whether it is dirty (changed since it was last marked clean).
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MyApp.Application.Infrastructure.Models;

public abstract class BaseModel : INotifyPropertyChanged
{
    [Flags]
    private enum ModelState
    {
        New = 1,
        Dirty = 2
    }

    private ModelState state;

    public event PropertyChangedEventHandler? PropertyChanged;

    protected bool SetField<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
    {
        if (EqualityComparer<T>.Default.Equals(field, value)) return false;
        field = value;
        state |= ModelState.Dirty;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        return true;
    }

    public void SetIsNew() => state |= ModelState.New;

    public void SetIsClean() => state &= ~ModelState.Dirty;

    public void SetIsDirty() => state |= ModelState.Dirty;

    public bool GetIsNewState() => state.HasFlag(ModelState.New);
}
