// Stand-in for the shared part of the ERP's editors (MyApp.BlazorComponents): Enabled/ReadOnly, the attributes the
// callers add (id...), and the change of the bound value, which is told to the EditForm's EditContext so that its
// validator runs on field change; the field's validation messages are shown under the editor.
using System.Globalization;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

namespace MyApp.BlazorComponents;

public abstract class AdsEditorBase<T> : ComponentBase
{
    [CascadingParameter] private EditContext? EditContext { get; set; }

    [Parameter] public bool Enabled { get; set; } = true;
    [Parameter] public bool ReadOnly { get; set; }
    [Parameter(CaptureUnmatchedValues = true)] public IReadOnlyDictionary<string, object>? AdditionalAttributes { get; set; }

    protected abstract T BoundValue { get; set; }
    protected abstract EventCallback<T> BoundValueChanged { get; }
    protected abstract Expression<Func<T>>? BoundValueExpression { get; }

    // True while the editor has the focus: it then shows the raw value instead of the display format.
    protected bool Editing { get; set; }

    protected bool Editable => Enabled && !ReadOnly;

    protected string CssClass(string baseClass)
    {
        if (EditContext == null || BoundValueExpression == null) return baseClass;
        return $"{baseClass} {EditContext.FieldCssClass(FieldIdentifier.Create(BoundValueExpression))}";
    }

    protected async Task ChangeAsync(T value)
    {
        BoundValue = value;
        await BoundValueChanged.InvokeAsync(value);
        if (EditContext != null && BoundValueExpression != null)
            EditContext.NotifyFieldChanged(FieldIdentifier.Create(BoundValueExpression));
    }

    // The messages of the bound field (inside an EditForm only), as DevExpress shows them under its editors.
    protected RenderFragment ValidationMessages => builder =>
    {
        if (EditContext == null || BoundValueExpression == null) return;
        builder.OpenComponent<ValidationMessage<T>>(0);
        builder.AddComponentParameter(1, nameof(ValidationMessage<T>.For), BoundValueExpression);
        builder.CloseComponent();
    };

    // Parses the typed text (current culture) and changes the value; text that is not a T leaves the value as it was.
    protected async Task ChangeFromTextAsync(object? text, Func<T, T>? adjust = null)
    {
        if (BindConverter.TryConvertTo<T>(text, CultureInfo.CurrentCulture, out var value))
            await ChangeAsync(adjust == null ? value : adjust(value));
    }

    // The value as text: raw while editing, else with the display format.
    protected string FormatValue(string? displayFormat)
    {
        if (!Editing && !string.IsNullOrEmpty(displayFormat) && BoundValue is IFormattable formattable)
            return formattable.ToString(displayFormat, CultureInfo.CurrentCulture);
        return Convert.ToString(BoundValue, CultureInfo.CurrentCulture) ?? "";
    }
}

// Editors bound through Value/ValueChanged/ValueExpression.
public abstract class AdsValueEditorBase<T> : AdsEditorBase<T>
{
    [Parameter] public T Value { get; set; }
    [Parameter] public EventCallback<T> ValueChanged { get; set; }
    [Parameter] public Expression<Func<T>>? ValueExpression { get; set; }

    protected override T BoundValue { get => Value; set => Value = value; }
    protected override EventCallback<T> BoundValueChanged => ValueChanged;
    protected override Expression<Func<T>>? BoundValueExpression => ValueExpression;
}

// Editors bound through Text/TextChanged/TextExpression.
public abstract class AdsTextEditorBase : AdsEditorBase<string>
{
    [Parameter] public string Text { get; set; }
    [Parameter] public EventCallback<string> TextChanged { get; set; }
    [Parameter] public Expression<Func<string>>? TextExpression { get; set; }

    protected override string BoundValue { get => Text; set => Text = value; }
    protected override EventCallback<string> BoundValueChanged => TextChanged;
    protected override Expression<Func<string>>? BoundValueExpression => TextExpression;
}
