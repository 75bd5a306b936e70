/*
 * Registers AutoMapper maps for ComandaVenta. They map two-way with the add and edit commands,
 * one-way to ComandaVentaModel, and one-way from that model to both commands.
 */
using AutoMapper;
using MyApp.Domain.Entities;
using MyApp.ComandesVentaFormStd.Plugin.Commands.Add;
using MyApp.ComandesVentaFormStd.Plugin.Commands.Edit;
using MyApp.ComandesVentaFormStd.Plugin.Projections;

namespace MyApp.ComandesVentaFormStd.Plugin.Mappings;

public class ComandaVentaAddEditModelProfile : Profile
{
    public ComandaVentaAddEditModelProfile()
    {
        CreateMap<ComandaVenta, ComandaVentaAddCmd>().ReverseMap();
        CreateMap<ComandaVenta, ComandaVentaEditCmd>().ReverseMap();
        // This map is one-way, so this profile cannot map a model back into an entity.
        CreateMap<ComandaVenta, ComandaVentaModel>();
        CreateMap<ComandaVentaModel, ComandaVentaAddCmd>();
        CreateMap<ComandaVentaModel, ComandaVentaEditCmd>();
    }
}
