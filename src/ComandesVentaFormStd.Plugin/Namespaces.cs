// Namespace of the plug-in that a first-commit file imports without using a type of it.
namespace MyApp.ComandesVentaFormStd.Plugin.FormControllers { }
