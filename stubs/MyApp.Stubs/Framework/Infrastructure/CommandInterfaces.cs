// Stand-in for the ERP framework's MyApp.Application.Infrastructure.Interfaces.Commands: the markers of feature
// requests (commands/queries sent through MediatR) and of add and edit responses.
using MediatR;
using MyApp.Common.Wrapper;

namespace MyApp.Application.Infrastructure.Interfaces.Commands;

public interface IFeatureReq
{
}

public interface IFeatureReq<T> : IFeatureReq, IRequest<Result<T>>
{
}

public interface IAltaRes
{
}

public interface IModificarRes
{
}
