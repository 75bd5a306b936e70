// Stand-in for ERP framework namespaces that the plug-in's files import but use nothing from. A namespace without
// types is not written into the assembly (the plug-in's usings would not resolve), so each holds an internal marker.
// (MyApp.Application.Features itself exists through its sub-namespaces.)
namespace MyApp.Common.Wrapper.Fault { internal static class NamespaceMarker { } }
namespace MyApp.Application.Features.SerieLotFeatures.Projections { internal static class NamespaceMarker { } }
namespace MyApp.Application.Features.ArticleFeatures.Models { internal static class NamespaceMarker { } }
namespace MyApp.Application.Features.FormControllerFeatures.Requests { internal static class NamespaceMarker { } }
namespace MyApp.Application.Features.SessioFeatures.Services { internal static class NamespaceMarker { } }
namespace MyApp.Application.Dto.Article { internal static class NamespaceMarker { } }
namespace MyApp.Application.Dto.ComandaVenta { internal static class NamespaceMarker { } }
namespace MyApp.Application.Dto.FormControllers { internal static class NamespaceMarker { } }
namespace MyApp.Application.Contracts { internal static class NamespaceMarker { } }
namespace MyApp.Application.Abstractions.Interfaces { internal static class NamespaceMarker { } }
