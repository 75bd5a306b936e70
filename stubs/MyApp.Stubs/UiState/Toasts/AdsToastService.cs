// Stand-in for the ERP's toast service (MyApp.Common.Services): keeps every toast shown in this circuit and raises
// OnToastShown so the host's layout can render them.
namespace MyApp.Common.Services;

public enum AdsToastLevel
{
    Success,
    Error
}

public interface IAdsToastService
{
    void ShowToast(string text, AdsToastLevel level);
}

public sealed record AdsToast(string Text, AdsToastLevel Level);

public class AdsToastService : IAdsToastService
{
    private readonly List<AdsToast> _toasts = [];

    public IReadOnlyList<AdsToast> Toasts => _toasts;

    public event Action OnToastShown;

    public void ShowToast(string text, AdsToastLevel level)
    {
        _toasts.Add(new AdsToast(text, level));
        OnToastShown?.Invoke();
    }
}
