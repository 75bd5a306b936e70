using System.Data;
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using MyApp.Application.App.Translations;
using MyApp.Application.Infrastructure.DbMessages;
using MyApp.ComandesVentaFormStd.Plugin.Infrastructure;
using MyApp.Common.Wrapper;
using MyApp.Domain.Entities;

// ReSharper disable once CheckNamespace
// ReSharper disable InconsistentNaming
namespace MyApp.ComandesVentaFormStd.Plugin.Commands.Edit;

internal class ComandaVentaEditCmdHandler : EditCmdHandlerBase<ComandaVenta, ComandaVentaEditCmd, ComandaVentaEditCmdResponse>, IRequestHandler<ComandaVentaEditCmd, Result<ComandaVentaEditCmdResponse>>  {

    private ILogger<ComandaVentaEditCmdHandler> _logger;
    private IStringLocalizer<AppTranslation> _myTrad;
    
    // Constructor.
    // --------------------------------
    public ComandaVentaEditCmdHandler(IDbCtxWrapperFactory dbCtxWrapperFactory,
        ILogger<ComandaVentaEditCmdHandler> logger, IStringLocalizer<AppTranslation> trad) : base(dbCtxWrapperFactory) {
        _logger = logger;
        _myTrad = trad;
        // Handle passes this delegate to ExecuteHandlerAsync, so it must be assigned here or that
        // call would receive null.
        MainHandleDelegate = MainHandleAsync;
    }

    
    // Handle.
    // --------------------------------
    public async Task<Result<ComandaVentaEditCmdResponse>> Handle(ComandaVentaEditCmd command, CancellationToken cancellationToken) {
        // With ReadCommitted, the lookup in MainHandleAsync sees only data already committed by
        // other transactions.
        return await ExecuteHandlerAsync(command, IsolationLevel.ReadCommitted, MainHandleDelegate, cancellationToken);
    }
    
    
    // Main handle. Aquí implementem la acció que s'ha d'executar en aquesta comanda.
    // --------------------------------
    public async Task<Result<ComandaVentaEditCmdResponse>> MainHandleAsync(ComandaVentaEditCmd command ,IDbCtxWrapper ctx, ITxWrapper tx, CancellationToken cancellationToken) {
        var comandaVenta = await ctx.FindAsync<ComandaVenta>(command.KeyDoc);                                   // Busquem la comanda de venta a través de la seva clau primària (variable KeyDoc)
        // When the order is missing, nothing is modified or saved before the failure response is
        // built.
        if (comandaVenta == null) return await FailedResponseAsync(DbIResult);                                      // Si es nul, renvíem error.
        ModificarComandaVenta(comandaVenta, command);                                                               // Modifiquem les dades de la comanda.
        // This must be stored before any failure response is built, because CreateFailedResponse
        // copies DbIResult into ResultCode.
        DbIResult = await ctx.SaveChangesAsync();                                                                       // Grabem els canvis i passem el resultat a la variable global DbIResult.
        // The transaction is committed only after a success code; any other result rolls it back
        // below.
        if (IsDbSuccess(DbIResult)) {                                                                               // Si DbIResult es correcte.
            await tx.CommitAsync();                                                                                 // Confirmem la transacció.
            return await SuccedResponseAsync();
        }
        
        await tx.RollbackAsync();                                                                                       // Si no es correcte, fem un enrere.
        return await FailedResponseAsync(DbIResult);
    }

    // ModificarComandaVenta()
    // --------------------------------
    private void ModificarComandaVenta(ComandaVenta comandaVenta, ComandaVentaEditCmd command) {
        // The arguments are positional and many share a type, so a reordering here still compiles
        // but writes values into the wrong fields.
        comandaVenta.ModificarRegistre(command.CodiClient, command.Referencia, command.Data, command.DataEntrega,
            command.CodiFormaPago, command.Frequencia, command.Bultos, command.CodiMagatzem, command.CodiRepresentant, command.CodiCreditor,
            command.CodiTarifa, command.CodiMoneda, command.CanviDivisa, command.Ports, command.ImportPorts, command.CodiAdreca, command.NomEnvio, command.Nom2Envio, command.DirEnvio,
            command.Dir2Envio, command.CodiPaisEnvio, command.CodiPostalEnvio, command.PoblacioEnvio, command.ProvinciaEnvio, command.CodiModalitatIva,
            command.Notes);
    }
    
    
    
    // Creació de la resposta retornada si l'execució es satisfactòria.
    // ------------------------------------------------------------------------------------------------------------------------------------------------------
    public override ComandaVentaEditCmdResponse CreateSuccedResponse(string message) {
        return new ComandaVentaEditCmdResponse
        {
            ResultCode = 1,
            ResultMessage = message
        };
    }

    
    // Creació de la resposta retornada si l'execució ha fallat.
    // ------------------------------------------------------------------------------------------------------------------------------------------------------
    public override ComandaVentaEditCmdResponse CreateFailedResponse(string message) {
        return new ComandaVentaEditCmdResponse
        {
            ResultCode = DbIResult,
            ResultMessage = message
        };
    }
    

    // GetTranslation() 
    // ---------------------------------------------------
    public override string GetTranslation(int dbResult) {
        // The database result code is mapped to a message key and then localized; a key with no
        // translation comes back as the key itself.
        return _myTrad.GetString(DbResultsMap.GetDbMessageMap(dbResult));
    }
    
    // Escriu el missatge d'error en el log.
    // ---------------------------------------------------
    public override void LogError(Exception ex, string message) {
        _logger.LogError(ex,message);
    }




}
