using MyApp.Application.Features.ComesVendaFeatures.Commands.Publix;
using MyApp.Application.Features.ComesVendaFeatures.Projections;
using MyApp.Common.Data.Dtos;
using MyApp.Common.Data.Projections;
using MyApp.Common.Utils;
using MyApp.CommonPlugin.Interfaces;
using MyApp.CompositionRoot;
using MyApp.UiInteractions.Data.EventArgs;

namespace MyApp.ComandesVentaFormStd.Plugin.Models;

public class ComandaVentaRootModel
{


    public ComandaVentaRootModel()
    {

    }
}
