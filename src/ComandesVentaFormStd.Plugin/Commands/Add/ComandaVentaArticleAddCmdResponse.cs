/*
 * Result of adding an article line to a sales order. It carries the new line's keys, a result code
 * that stays settable after creation, and a message.
 */
using MyApp.Application.Infrastructure.Interfaces.Commands;
using MyApp.ComandesVentaFormStd.Plugin.Projections;

namespace MyApp.ComandesVentaFormStd.Plugin.Commands.Add;

public record ComandaVentaArticleAddCmdResponse : IAltaRes
{
    public ComandaVentaArticlePkeysDto ComandaVentaArticlePkeysDto { get; init; } = default!;
    public int ResultCode { get; set; }
    public string ResultMessage { get; init; } = string.Empty;
}
