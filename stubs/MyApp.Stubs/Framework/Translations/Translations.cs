// Stand-in for the ERP framework's translations: the AppTranslation marker (IStringLocalizer<AppTranslation> is the
// framework's shared localizer; AddLocalization without resources: the Catalan key is the text) and
// IMyAppStringLocalizerFactory, which a query handler of the plug-in receives and never asks anything of.
namespace MyApp.Application.App.Translations
{
    public class AppTranslation
    {
    }
}

namespace MyApp.Application.Infrastructure.Interfaces.Traduccions
{
    public interface IMyAppStringLocalizerFactory
    {
    }

    public class MyAppStringLocalizerFactory : IMyAppStringLocalizerFactory
    {
    }
}
