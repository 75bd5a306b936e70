// Stand-in for the NuGet package AutoMapper.Contrib.Autofac.DependencyInjection: registers an AutoMapper 14
// configuration built from the Profiles of an assembly, and IMapper, in an Autofac ContainerBuilder.
using System.Reflection;
using Autofac;

namespace AutoMapper.Contrib.Autofac.DependencyInjection;

public static class ContainerBuilderExtensions
{
    public static ContainerBuilder RegisterAutoMapper(this ContainerBuilder builder, Assembly assembly)
    {
        builder.Register(_ => new MapperConfiguration(cfg => cfg.AddMaps(assembly)))
            .AsSelf()
            .SingleInstance();

        builder.Register(c =>
            {
                var context = c.Resolve<IComponentContext>();
                return context.Resolve<MapperConfiguration>().CreateMapper(context.Resolve);
            })
            .As<IMapper>()
            .InstancePerLifetimeScope();

        return builder;
    }
}
