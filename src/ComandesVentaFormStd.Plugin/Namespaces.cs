// Namespace of the plug-in that ComandaVentaArticleForm imports without using a type of it.
namespace MyApp.ComandesVentaFormStd.Plugin.FormControllers { }
