/*
 * Defines the result returned after adding a sales order. It carries the new order's keys and Id,
 * its document state, and a numeric result code with a message that defaults to empty.
 */
using Dotnetsvcs.DbCtx.Abstractions.DbFuncs.ArtCatFlds;
using MyApp.Common.Enums;
using MyApp.Common.Wrapper;
using MyApp.Application.Infrastructure.Interfaces.Commands;
using MyApp.ComandesVentaSharedStd.Projections;
using MyApp.ComandesVentaSharedStd.Infrastructure.ProxyHeaders;

namespace MyApp.ComandesVentaFormStd.Plugin.Commands.Add;

public record ComandaVentaAddCmdResponse : IAltaRes
{
    public ComandaVentaPkeysDto ComandaVentaPkeysDto { get; init; }
    public Guid Id { get; init; }
    public EstatsDocumentEnum Estat { get; init; }
    public int ResultCode { get; init; }
    public string ResultMessage { get; init; } = string.Empty;
}
