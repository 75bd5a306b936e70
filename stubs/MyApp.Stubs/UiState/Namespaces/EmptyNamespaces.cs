// Stand-in for ERP namespaces that the plug-in imports but uses nothing from. A namespace exists in another assembly
// only through a type, so each holds one internal marker class (not visible to the plug-in).
namespace MyApp.BlazorServer.Abstractions.Enums { internal static class NamespaceMarker { } }
namespace MyApp.BlazorServer.Abstractions.Helpers { internal static class NamespaceMarker { } }
namespace MyApp.BlazorServer.Abstractions.Services { internal static class NamespaceMarker { } }
namespace MyApp.CommonPlugin.Helpers { internal static class NamespaceMarker { } }
namespace MyApp.CommonPlugin.Interfaces { internal static class NamespaceMarker { } }
namespace MyApp.Common.BlazorApp.Abstractions.Forms.GridForm { internal static class NamespaceMarker { } }
namespace MyApp.Common.Data.Dtos { internal static class NamespaceMarker { } }
namespace MyApp.Common.Extensions { internal static class NamespaceMarker { } }
