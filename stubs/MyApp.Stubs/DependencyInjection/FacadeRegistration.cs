// Stand-in for the ERP's MyApp.Facade.UI.Infrastructure.DependencyInjection.AddFacade: registers every facade class
// (a non-abstract class implementing IFacade) of the given assemblies as its interfaces.
using System.Reflection;
using Autofac;
using MyApp.Facade.UI.Abstractions.Infrastructure;

namespace MyApp.Facade.UI.Infrastructure.DependencyInjection;

public static class FacadeContainerBuilderExtensions
{
    public static ContainerBuilder AddFacade(this ContainerBuilder builder, Assembly facadesAssembly, Assembly abstractionsAssembly)
    {
        builder.RegisterAssemblyTypes(new[] { facadesAssembly, abstractionsAssembly }.Distinct().ToArray())
            .Where(t => t.IsClass && !t.IsAbstract && typeof(IFacade).IsAssignableFrom(t))
            .AsImplementedInterfaces()
            .InstancePerDependency();

        return builder;
    }
}
