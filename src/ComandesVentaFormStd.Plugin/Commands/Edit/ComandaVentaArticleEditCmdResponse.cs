/*
 * The outcome of an order-line edit: a numeric code and a message, which is empty by default.
 */
using MyApp.Application.Infrastructure.Interfaces.Commands;

namespace MyApp.ComandesVentaFormStd.Plugin.Commands.Edit;

public record ComandaVentaArticleEditCmdResponse : IModificarRes
{
    public int ResultCode { get; init; }
    public string ResultMessage { get; init; } = string.Empty;
}
