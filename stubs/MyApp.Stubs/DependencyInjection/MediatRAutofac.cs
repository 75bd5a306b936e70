// Stand-in for the NuGet package MediatR.Extensions.Autofac.DependencyInjection: registers MediatR 12's Mediator and
// the request handlers of the given assemblies in an Autofac ContainerBuilder.
using System.Reflection;
using Autofac;
using Autofac.Extensions.DependencyInjection;
using MediatR.Extensions.Autofac.DependencyInjection.Builder;

namespace MediatR.Extensions.Autofac.DependencyInjection.Builder
{
    public class MediatRConfiguration
    {
        public MediatRConfiguration(Assembly[] handlersFromAssemblies, Type[] openGenericHandlerTypes)
        {
            HandlersFromAssemblies = handlersFromAssemblies;
            OpenGenericHandlerTypes = openGenericHandlerTypes;
        }

        public Assembly[] HandlersFromAssemblies { get; }

        // Open generic handler interfaces (IRequestHandler<,>) whose implementations are registered.
        public Type[] OpenGenericHandlerTypes { get; }
    }

    public class MediatRConfigurationBuilder
    {
        private readonly Assembly[] _assemblies;
        private readonly List<Type> _openGenericHandlerTypes = [];

        private MediatRConfigurationBuilder(Assembly[] assemblies)
        {
            _assemblies = assemblies;
        }

        public static MediatRConfigurationBuilder Create(params Assembly[] handlersFromAssemblies) => new(handlersFromAssemblies);

        public MediatRConfigurationBuilder WithAllOpenGenericHandlerTypesRegistered()
        {
            _openGenericHandlerTypes.Add(typeof(IRequestHandler<,>));
            return this;
        }

        public MediatRConfiguration Build() => new(_assemblies, _openGenericHandlerTypes.ToArray());
    }
}

namespace MediatR.Extensions.Autofac.DependencyInjection
{
    public static class ContainerBuilderExtensions
    {
        /// <summary>
        /// Registers only IMediator and the request handlers; the package also registers ISender,
        /// IPublisher, notification handlers and pipeline behaviors.
        /// </summary>
        public static ContainerBuilder RegisterMediatR(this ContainerBuilder builder, MediatRConfiguration configuration)
        {
            // The Mediator finds the handlers through an IServiceProvider over the Autofac scope that resolves it.
            builder.Register(c => new Mediator(new AutofacServiceProvider(c.Resolve<ILifetimeScope>())))
                .As<IMediator>()
                .InstancePerDependency();

            // Handlers, internal classes included.
            foreach (var openType in configuration.OpenGenericHandlerTypes)
            {
                builder.RegisterAssemblyTypes(configuration.HandlersFromAssemblies)
                    .Where(t => !t.IsAbstract && !t.IsGenericTypeDefinition)
                    .AsClosedTypesOf(openType)
                    .InstancePerDependency();
            }

            return builder;
        }
    }
}
