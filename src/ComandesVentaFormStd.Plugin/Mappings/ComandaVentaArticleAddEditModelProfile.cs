/*
 * Registers AutoMapper maps for ComandaVentaArticle. They map two-way with its add and edit
 * commands, one-way to ComandaVentaArticleModel, and one-way from that model into both commands.
 */
using AutoMapper;
using MyApp.Domain.Entities;
using MyApp.ComandesVentaFormStd.Plugin.Commands.Add;
using MyApp.ComandesVentaFormStd.Plugin.Commands.Edit;
using MyApp.ComandesVentaFormStd.Plugin.Projections;

namespace MyApp.ComandesVentaFormStd.Plugin.Mappings;

public class ComandaVentaArticleAddEditModelProfile : Profile
{
    public ComandaVentaArticleAddEditModelProfile()
    {
        CreateMap<ComandaVentaArticle, ComandaVentaArticleAddCmd>().ReverseMap();
        CreateMap<ComandaVentaArticle, ComandaVentaArticleEditCmd>().ReverseMap();
        CreateMap<ComandaVentaArticle, ComandaVentaArticleModel>();
        // A model can fill a command, but nothing here maps a command back into a model.
        CreateMap<ComandaVentaArticleModel, ComandaVentaArticleAddCmd>();
        CreateMap<ComandaVentaArticleModel, ComandaVentaArticleEditCmd>();
    }
}
