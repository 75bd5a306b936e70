// Stand-in for Blazored.FluentValidation's FluentValidationValidator: inside an EditForm it validates the form's model
// with FluentValidation, the whole model when the form asks (submit) and one field when that field changes, and puts
// the messages in the form's ValidationMessageStore. The validator is IValidator<model type> from DI, else the
// validator class of the model found in the model's assembly, created with ActivatorUtilities.
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.DependencyInjection;

namespace Blazored.FluentValidation;

public class FluentValidationValidator : ComponentBase, IDisposable
{
    private EditContext? _editContext;
    private ValidationMessageStore? _messages;
    private IValidator? _validator;

    [CascadingParameter] private EditContext CurrentEditContext { get; set; }

    [Inject] private IServiceProvider ServiceProvider { get; set; } = default!;

    // The EditForm makes a new EditContext when its model changes: follow it.
    protected override void OnParametersSet()
    {
        if (ReferenceEquals(CurrentEditContext, _editContext)) return;

        Detach();
        _editContext = CurrentEditContext;
        _validator = FindValidator(_editContext.Model.GetType());
        _messages = new ValidationMessageStore(_editContext);
        _editContext.OnValidationRequested += OnValidationRequested;
        _editContext.OnFieldChanged += OnFieldChanged;
    }

    private IValidator FindValidator(Type modelType)
    {
        var validatorType = typeof(IValidator<>).MakeGenericType(modelType);
        if (ServiceProvider.GetService(validatorType) is IValidator registered) return registered;

        var validatorClass = modelType.Assembly.GetTypes()
            .First(type => type.IsClass && !type.IsAbstract && validatorType.IsAssignableFrom(type));
        return (IValidator)ActivatorUtilities.CreateInstance(ServiceProvider, validatorClass);
    }

    private void OnValidationRequested(object? sender, ValidationRequestedEventArgs e)
    {
        _messages!.Clear();
        Validate(new ValidationContext<object>(_editContext!.Model));
    }

    private void OnFieldChanged(object? sender, FieldChangedEventArgs e)
    {
        if (!ReferenceEquals(e.FieldIdentifier.Model, _editContext!.Model)) return;
        _messages!.Clear(e.FieldIdentifier);
        Validate(ValidationContext<object>.CreateWithOptions(_editContext.Model,
            options => options.IncludeProperties(e.FieldIdentifier.FieldName)));
    }

    private void Validate(IValidationContext context)
    {
        foreach (var error in _validator!.Validate(context).Errors)
            _messages!.Add(_editContext!.Field(error.PropertyName), error.ErrorMessage);
        _editContext!.NotifyValidationStateChanged();
    }

    private void Detach()
    {
        if (_editContext == null) return;
        _editContext.OnValidationRequested -= OnValidationRequested;
        _editContext.OnFieldChanged -= OnFieldChanged;
    }

    public void Dispose() => Detach();
}
