// Stand-in for the ERP's MyApp.BlazorServer.Abstractions.ViewControllers.IFormController: the marker interface the
// plug-in's form controller interfaces derive from (nothing is called through it).
namespace MyApp.BlazorServer.Abstractions.ViewControllers;

public interface IFormController
{
}
