// Stand-in for the ERP framework's translations: the AppTranslation marker (IStringLocalizer<AppTranslation> is the
// framework's shared localizer) and IMyAppStringLocalizerFactory over the host's IStringLocalizerFactory
// (AddLocalization without resources: the Catalan key is the text).
using Microsoft.Extensions.Localization;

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
        IStringLocalizer Create(Type resourceSource);
    }

    public class MyAppStringLocalizerFactory : IMyAppStringLocalizerFactory
    {
        private readonly IStringLocalizerFactory factory;

        public MyAppStringLocalizerFactory(IStringLocalizerFactory factory) => this.factory = factory;

        public IStringLocalizer Create(Type resourceSource) => factory.Create(resourceSource);
    }
}
