// ReSharper disable InconsistentNaming
using MyApp.Application.Infrastructure.Interfaces.Commands;

namespace MyApp.ComandesVentaFormStd.Plugin.Commands.Edit;

/// <summary>
/// The edit handler sets ResultCode to 1 on success, otherwise to its stored database result;
/// ResultMessage starts empty rather than null.
/// </summary>
public record ComandaVentaEditCmdResponse : IModificarRes {
    public int ResultCode { get; init; }
    public string ResultMessage { get; init; } = string.Empty;
}
