// Stand-in for the ERP's Dotnetsvcs registration (MyApp.CompositionRoot.DependencyInjection.DotnetsvcsModule):
// registers the context wrapper factory over TCtx and the projections found in the given assemblies.
using System.Reflection;
using Autofac;
using Dotnetsvcs.DbCtx;
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.Svc;
using Dotnetsvcs.Svc.Abstractions;
using Microsoft.EntityFrameworkCore;
using Module = Autofac.Module;

namespace Dotnetsvcs.Svc
{
    public class ProjectionFactory<T> : IProjectionFactory<T>
    {
        private readonly Func<T> _create;

        public ProjectionFactory(Func<T> create) => _create = create;

        public T Create() => _create();
    }
}

namespace MyApp.CompositionRoot.DependencyInjection
{
    // TCtx is built from the DbContextOptions<TCtx> registered in the container.
    public class DotnetsvcsModule<TCtx> : Module where TCtx : DbContext
    {
        private readonly Assembly[] _assemblies;

        public DotnetsvcsModule(params Assembly[] assemblies) => _assemblies = assemblies.Distinct().ToArray();

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<DbCtxWrapperFactory<TCtx>>().As<IDbCtxWrapperFactory>().InstancePerDependency();

            var types = _assemblies.SelectMany(a => a.GetTypes()).ToList();
            var projections = types.Where(t => t.IsInterface && t.GetInterfaces().Any(i =>
                i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IProjection<,>)));
            foreach (var projection in projections)
            {
                var implementation = types.First(t => t.IsClass && !t.IsAbstract && projection.IsAssignableFrom(t));
                builder.RegisterType(implementation).As(projection).InstancePerDependency();
                builder.RegisterType(typeof(ProjectionFactory<>).MakeGenericType(projection))
                    .As(typeof(IProjectionFactory<>).MakeGenericType(projection)).InstancePerDependency();
            }
        }
    }
}
