/*
 * Ships a list of order lines by calling the Firebird procedure TRS_LIN_PEDVEN_ALBVEN once per
 * line, all inside one read-committed transaction. DoAsync first copies each DTO into a
 * RecepcioExpedicioArticle held by one ExpedicioAlbaraVenta. It then runs the procedure for those
 * articles in order, feeding each call's KD9 and RIG9 outputs back into the shared expedicio
 * before the next line reads its KD_ALB and NOU_ALB from it. The transaction is committed only
 * after every line succeeds. A database error rolls it back and comes back as an int result rather
 * than an exception, except for the code that becomes FBDeadlockException.
 */
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.EntityFrameworkCore;
using Dotnetsvcs.DbCtx.Abstractions;
using MyApp.Common.Exceptions;
using MyApp.Common.ProcEntities;
using MyApp.ComandesVentaFormStd.Plugin.Projections;

namespace MyApp.ComandesVentaFormStd.Plugin.Services;

public class GenerarAlbaraSegonsComandaVentaSvc : IGenerarAlbaraSegonsComandaVentaSvc {
    public GenerarAlbaraSegonsComandaVentaSvc(IDbCtxWrapperFactory dbCtxWrapperFactory) {
        DbCtxWrapperFactory = dbCtxWrapperFactory;
    }

    /// <summary>
    /// Protected virtual so a subclass can supply another factory; each DoAsync call creates and
    /// disposes its own context from it.
    /// </summary>
    protected virtual IDbCtxWrapperFactory DbCtxWrapperFactory { get; }

    public async Task<int> DoAsync(int keyDoc, IList<ExpedicioComandaVentaArticleDto> articlesAExpedir, int codiUsuari,
        DateTime dataTreball, CancellationToken cancellationToken) {
        // The context lives for the whole call, and the transaction opened on it spans every
        // procedure call below, so all lines commit or roll back together.
        using var ctx = DbCtxWrapperFactory.CreateCtx();
        var tx = await ctx.BeginTransaccioAsync(IsolationLevel.ReadCommitted);
        try {
            // Starts at 1, so an empty article list commits nothing and returns 1; otherwise it
            // ends up as the last call's result or an error code.
            var result = 1;

            // create - add articles to expedicio - fill into create info
            var expedicio = new ExpedicioAlbaraVenta();
            expedicio.Init();

            // Every line gets the same codiUsuari and dataTreball; only the per-line fields come
            // from the DTO.
            foreach (var articleExpedir in articlesAExpedir) {
                var expedicioArtic = new RecepcioExpedicioArticle();

                // Set values
                expedicioArtic.SetNewValues(articleExpedir.KeyDoc, articleExpedir.Linia, articleExpedir.Quantitat1AServir,
                    articleExpedir.Quantitat2AServir, articleExpedir.NumSerieLot, articleExpedir.ArticleServit,
                    codiUsuari, dataTreball);

                expedicio.Articles.Add(expedicioArtic);
            }

            try {
                foreach (var article in expedicio.Articles) {
                    var keyDocParam = new FbParameter {
                        ParameterName = "KEY_DOC", FbDbType = FbDbType.Integer, Direction = ParameterDirection.Input,
                        Value = article.KeyDoc
                    };
                    var linOriParam = new FbParameter {
                        ParameterName = "LIN_ORI", FbDbType = FbDbType.SmallInt, Direction = ParameterDirection.Input,
                        Value = article.LinOri
                    };
                    var q1ServParam = new FbParameter {
                        ParameterName = "Q1_SERV", FbDbType = FbDbType.Numeric, Direction = ParameterDirection.Input,
                        Value = article.Q1Serv
                    };
                    var q2ServParam = new FbParameter {
                        ParameterName = "Q2_SERV", FbDbType = FbDbType.Numeric, Direction = ParameterDirection.Input,
                        Value = article.Q2Serv
                    };
                    var nSerieLotParam = new FbParameter {
                        ParameterName = "NSERIE_LOT", FbDbType = FbDbType.VarChar, Direction = ParameterDirection.Input,
                        Value = article.NSerieLot
                    };
                    // KD_ALB and NOU_ALB are read from expedicio on each pass, after
                    // UpdateDadesExpedicio has run for the previous article, so the order of the
                    // loop matters.
                    var kdAlbParam = new FbParameter {
                        ParameterName = "KD_ALB", FbDbType = FbDbType.Integer, Direction = ParameterDirection.Input,
                        Value = expedicio.KeyDoc9
                    };
                    var nouAlbParam = new FbParameter {
                        ParameterName = "NOU_ALB", FbDbType = FbDbType.SmallInt, Direction = ParameterDirection.Input,
                        Value = expedicio.NouAlb
                    };
                    var servParam = new FbParameter {
                        ParameterName = "DAR_SERV", FbDbType = FbDbType.SmallInt, Direction = ParameterDirection.Input,
                        Value = article.DarServ
                    };
                    var codiUsuariParam = new FbParameter {
                        ParameterName = "CODI_USUARI", FbDbType = FbDbType.SmallInt, Direction = ParameterDirection.Input,
                        Value = article.CodiUsuari
                    };
                    // Typed as Date rather than TimeStamp, so the procedure receives only the date
                    // part of dataTreball.
                    var dataTreballParam = new FbParameter {
                        ParameterName = "DATA_TREBALL", FbDbType = FbDbType.Date,
                        Direction = ParameterDirection.Input, Value = article.DataTreball
                    };
                    var kd9Param = new FbParameter {
                        ParameterName = "KD9", FbDbType = FbDbType.Integer, Direction = ParameterDirection.Output
                    };
                    var rig9Param = new FbParameter {
                        ParameterName = "RIG9", FbDbType = FbDbType.Integer, Direction = ParameterDirection.Output
                    };
                    var lin9Param = new FbParameter {
                        ParameterName = "LIN9", FbDbType = FbDbType.SmallInt, Direction = ParameterDirection.Output
                    };

                    result =
                        await ctx.ExecuteSqlRawAsync(
                            "EXECUTE PROCEDURE TRS_LIN_PEDVEN_ALBVEN(@KEY_DOC, @LIN_ORI, @Q1_SERV, @Q2_SERV, @NSERIE_LOT, @KD_ALB, @NOU_ALB, @DAR_SERV, @CODI_USUARI, @DATA_TREBALL)",
                            keyDocParam, linOriParam, q1ServParam, q2ServParam, nSerieLotParam, kdAlbParam, nouAlbParam,
                            servParam, codiUsuariParam, dataTreballParam, kd9Param, rig9Param, lin9Param);

                    expedicio.UpdateDadesExpedicio((int)kd9Param.Value, (int)rig9Param.Value);

                    // Squares a -1 into 1 (-1 × -1), so a call that reports -1 affected rows is
                    // returned as success; any other count is kept as is.
                    if (result == -1) result *= result;
                }

                await tx.CommitAsync();
            }
            catch (DbUpdateException ex) {
                await tx.RollbackAsync();
                // The handler's code is returned instead of thrown; only -335544336 leaves as an
                // exception, rethrown as FBDeadlockException after the rollback.
                result = HandleDbExceptions.HandleDbUpdateException(ex);

                if (result == -335544336)
                    throw new FBDeadlockException(ex.Message);
            }
            catch (FbException ex) {
                // Unlike the DbUpdateException path, this one never throws: an ErrorCode of 42 is
                // returned as -42 after the rollback.
                result = -1 * ex.ErrorCode;

                await tx.RollbackAsync();
            }

            return result;
        }
        finally {
            // Runs on every exit path, including exceptions that the catch blocks above do not
            // handle, such as those raised while building the article list.
            tx?.Dispose();
        }
    }
}
