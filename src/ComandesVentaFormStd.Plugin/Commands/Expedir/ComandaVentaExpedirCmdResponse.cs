/*
 * Immutable record that returns a result code and message through IModificarRes; ResultMessage
 * defaults to an empty string, so an unset message is not null.
 */
using MyApp.Application.Infrastructure.Interfaces.Commands;

namespace MyApp.ComandesVentaFormStd.Plugin.Commands.Expedir;

/// <summary>
/// Encapsula los resultados devueltos
/// </summary>
public record ComandaVentaExpedirCmdResponse : IModificarRes
{
    public int ResultCode { get; init; }
    public string ResultMessage { get; init; } = string.Empty;


}
