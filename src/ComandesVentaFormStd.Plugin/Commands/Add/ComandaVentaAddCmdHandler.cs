/*
 * Adds one sales order. Handle runs MainHandleAsync through the base class's ExecuteHandlerAsync
 * with serializable isolation. MainHandleAsync numbers the order one past the highest CodiComanda
 * of its CodiEmpresa, CodiExercici and CodiSerie, maps the command onto a new entity and saves it,
 * then commits or rolls back depending on the save result. The saved entity stays in a field so
 * that CreateSuccedResponse can build the response from it.
 */
using System.Data;
using AutoMapper;
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using MyApp.Application.App.Translations;
using MyApp.Application.Infrastructure.DbMessages;
using MyApp.ComandesVentaFormStd.Plugin.Infrastructure;
using MyApp.ComandesVentaSharedStd.Projections;
using MyApp.Common.Enums;
using MyApp.Common.Wrapper;
using MyApp.Domain.Entities;

namespace MyApp.ComandesVentaFormStd.Plugin.Commands.Add;

internal class ComandaVentaAddCmdHandler
	: AddCmdHandlerBase<ComandaVenta, ComandaVentaAddCmd, ComandaVentaAddCmdResponse>,
	IRequestHandler<ComandaVentaAddCmd, Result<ComandaVentaAddCmdResponse>>
{
	private ILogger<ComandaVentaAddCmdHandler> _logger;
	private IStringLocalizer<AppTranslation> _myTrad;
	private IMapper _mapper;
	/// <summary>
	/// Shared between MainHandleAsync and CreateSuccedResponse, so a response built from it belongs
	/// to the command this instance handled last; it is null until MainHandleAsync maps the
	/// command.
	/// </summary>
	private ComandaVenta registre = null;

	public ComandaVentaAddCmdHandler(
			IDbCtxWrapperFactory dbCtxWrapperFactory,
			IStringLocalizer<AppTranslation> trad,
			ILogger<ComandaVentaAddCmdHandler> logger,
			IMapper mapper) : base(dbCtxWrapperFactory)
	{
		_logger = logger;
		_myTrad = trad;
		_mapper = mapper;

		// Handle hands this delegate to ExecuteHandlerAsync, which calls it with the context and
		// the transaction.
		MainHandleDelegate = MainHandleAsync;
		MethodInvoker = nameof(ComandaVentaAddCmdHandler);
	}

	public async Task<Result<ComandaVentaAddCmdResponse>> Handle(ComandaVentaAddCmd command, CancellationToken cancellationToken)
	{
		// Serializable because the number comes from a MAX read followed by an insert in the same
		// transaction; at a lower level, two concurrent adds could read the same maximum.
		return await ExecuteHandlerAsync(command, IsolationLevel.Serializable, MainHandleDelegate, cancellationToken);
	}

	public async Task<Result<ComandaVentaAddCmdResponse>> MainHandleAsync(ComandaVentaAddCmd command, IDbCtxWrapper ctx, ITxWrapper tx, CancellationToken cancellationToken)
	{
		// el número de comanda és el següent de la seva empresa, exercici i sèrie
		var darreraComanda = await ctx.Set<ComandaVenta>()
			.Where(c => c.CodiEmpresa == command.CodiEmpresa && c.CodiExercici == command.CodiExercici && c.CodiSerie == command.CodiSerie)
			.MaxAsync(c => (int?)c.CodiComanda, cancellationToken) ?? 0;

		registre = _mapper.Map<ComandaVenta>(command);
		registre.Id = Guid.NewGuid();
		// The highest existing number is 41, so this order gets 42. With no orders, MAX gives
		// null, which ?? turns into 0, so the first order gets 1.
		registre.CodiComanda = darreraComanda + 1;
		registre.Estat = EstatsDocumentEnum.Pendent;
		ctx.Set<ComandaVenta>().Add(registre);

		// Kept in the base field DbIResult because CreateFailedResponse returns it as ResultCode.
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
	/// Reads registre, so it is only valid after MainHandleAsync has assigned and saved it; KeyDoc
	/// is read after SaveChangesAsync.
	/// </summary>
	public override ComandaVentaAddCmdResponse CreateSuccedResponse(string message)
	=> new ComandaVentaAddCmdResponse
	{
		ResultCode = 1,
		ResultMessage = message,
		ComandaVentaPkeysDto = new ComandaVentaPkeysDto(registre.KeyDoc),
		Id = registre.Id,
		Estat = registre.Estat
	};

	public override ComandaVentaAddCmdResponse CreateFailedResponse(string message)
	=> new ComandaVentaAddCmdResponse
	{
		ResultCode = DbIResult,
		ResultMessage = message
	};

	/// <summary>
	/// Turns the numeric database result into a message key through DbResultsMap, then localizes
	/// that key.
	/// </summary>
	public override string GetTranslation(int dbResult)
	=> _myTrad[DbResultsMap.GetDbMessageMap(dbResult)];

	public override void LogError(Exception ex, string message)
	{
		_logger.LogError(ex, message);
	}
}
