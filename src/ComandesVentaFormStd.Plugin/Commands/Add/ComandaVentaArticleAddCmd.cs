/*
 * Adds an article line to an existing sales order through a MediatR request. Handle passes the
 * command to the base class's ExecuteHandlerAsync with ReadCommitted isolation and the
 * MainHandleAsync delegate set in the constructor. MainHandleAsync loads the parent order, asks it
 * to create the line, saves, and then commits or rolls back depending on DbIResult. The created
 * line is kept in the registre field so that the success response can report its keys. Failure
 * responses carry DbIResult as their code, and messages are localized by mapping database results
 * through DbResultsMap.
 */
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using System.Data;
using MediatR;
using MyApp.Application.App.Translations;
using MyApp.Common.Wrapper;
using MyApp.Domain.Entities;
using Dotnetsvcs.DbCtx.Abstractions;
using MyApp.Application.Infrastructure.Interfaces.Commands;
using MyApp.ComandesVentaFormStd.Plugin.Infrastructure;
using MyApp.Common.Enums;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using MyApp.Application.Infrastructure.DbMessages;

namespace MyApp.ComandesVentaFormStd.Plugin.Commands.Add;
/// <summary>
/// The request holds the parent order key (KeyDoc) and every value forwarded, in order, to
/// ComandaVenta.AfegirArticle. The null! initializers only silence nullable warnings and supply no
/// value.
/// </summary>
public record ComandaVentaArticleAddCmd : IRequest<Result<ComandaVentaArticleAddCmdResponse>>, IFeatureReq
{
    public int KeyDoc { get; init; }
    public string CodiArticle { get; init; } = null!;
    public string CodiFamilia { get; init; } = null!;
    public string TipusUnitat { get; init; } = null!;
    public string Descripcio { get; init; } = null!;
    public TipusSerialEnum TipusSerial { get; init; }
    public string NumSerieLot { get; init; } = null!;
    public decimal Quantitat1 { get; init; }
    public decimal Quantitat2 { get; init; }
    public decimal PreuDivisa { get; init; }
    public decimal DescompteUnitat { get; init; }
    public decimal PercentDescompte1 { get; init; }
    public decimal PercentDescompte2 { get; init; }
    public decimal PercentComissio { get; init; }
    public int CodiTipusIva { get; init; }
    public string Observacio { get; init; } = null!;
    public bool Servida { get; init; }
}

internal class ComandaVentaArticleAddCmdHandler
	: AddCmdHandlerBase<ComandaVentaArticle, ComandaVentaArticleAddCmd, ComandaVentaArticleAddCmdResponse>,
	IRequestHandler<ComandaVentaArticleAddCmd, Result<ComandaVentaArticleAddCmdResponse>>
{
	private ILogger<ComandaVentaArticleAddCmdHandler> _logger;
	private IStringLocalizer<AppTranslation> _myTrad;
	/// <summary>
	/// Holds the line created by the current request. CreateComandaVentaArticle sets it and
	/// CreateSuccedResponse reads it, so it must be assigned before a success response is built.
	/// </summary>
	private ComandaVentaArticle registre = null;
	public ComandaVentaArticleAddCmdHandler(
			IDbCtxWrapperFactory dbCtxWrapperFactory,
			IStringLocalizer<AppTranslation> trad,
			ILogger<ComandaVentaArticleAddCmdHandler> logger) : base(dbCtxWrapperFactory)
	{
		_logger = logger;
		_myTrad = trad;

		// Wires MainHandleAsync as the work the base class runs inside its transaction.
		// MethodInvoker passes this handler's name to the base.
		MainHandleDelegate = MainHandleAsync;
		MethodInvoker = nameof(ComandaVentaArticleAddCmdHandler);
	}

	// Genèric
	public async Task<Result<ComandaVentaArticleAddCmdResponse>> Handle(ComandaVentaArticleAddCmd command, CancellationToken cancellationToken)
	{
		return await ExecuteHandlerAsync(command, IsolationLevel.ReadCommitted, MainHandleDelegate, cancellationToken);
	}

	// Aquest mètodes s'ha adaptar a cada Modelatge
	// per Entities amb pares o sense
	public async Task<Result<ComandaVentaArticleAddCmdResponse>> MainHandleAsync(ComandaVentaArticleAddCmd command, IDbCtxWrapper ctx, ITxWrapper tx, CancellationToken cancellationToken)
	{
		// Looks up the parent order by primary key. A missing order returns a failure before
		// anything is added or saved.
		var comandaVenta = await ctx.FindAsync<ComandaVenta>(command.KeyDoc);
		if (comandaVenta is null) return await FailedResponseAsync(DbIResult);
		// The return value is not used, because the new line is also stored in registre for the
		// response.
		CreateComandaVentaArticle(comandaVenta, command);
		// Keeps the save outcome. IsDbSuccess checks it, and on failure it becomes ResultCode
		// through CreateFailedResponse.
		DbIResult = await ctx.SaveChangesAsync();
		if (IsDbSuccess(DbIResult))
		{
			await tx.CommitAsync();
			return await SuccedResponseAsync();
		}
		else
		{
			await tx.RollbackAsync();
			return await FailedResponseAsync(DbIResult);
		}
	}

	/// <summary>
	/// ResultCode 1 marks success. The returned keys are the new line's KeyDoc and Linia, read from
	/// registre.
	/// </summary>
	public override ComandaVentaArticleAddCmdResponse CreateSuccedResponse(string message)
	=> new ComandaVentaArticleAddCmdResponse
	{
		ResultCode = 1,
		ResultMessage = message,
		ComandaVentaArticlePkeysDto = new ComandaVentaArticlePkeysDto(registre.KeyDoc, registre.Linia)
	};

	public override ComandaVentaArticleAddCmdResponse CreateFailedResponse(string message)
	=> new ComandaVentaArticleAddCmdResponse
	{
		ResultCode = DbIResult,
		ResultMessage = message
	};


	/// <summary>
	/// Turns a database result into a message key with DbResultsMap, then looks up its
	/// AppTranslation text.
	/// </summary>
	public override string GetTranslation(int dbResult)
	=> _myTrad[DbResultsMap.GetDbMessageMap(dbResult)];

	public override void LogError(Exception ex, string message)
	{
		_logger.LogError(ex, message);
	}

	// Mètodes específics de la classe
	private ComandaVentaArticle CreateComandaVentaArticle(ComandaVenta comandaVenta, ComandaVentaArticleAddCmd command)
	{
		registre = comandaVenta.AfegirArticle(command.CodiArticle, command.CodiFamilia, command.TipusUnitat,
				command.Descripcio, command.TipusSerial, command.NumSerieLot,
				command.Quantitat1, command.Quantitat2, command.PreuDivisa, command.DescompteUnitat, command.PercentDescompte1, command.PercentDescompte2, 
                command.PercentComissio, command.CodiTipusIva, command.Observacio, command.Servida);
		return registre;
	}
}
