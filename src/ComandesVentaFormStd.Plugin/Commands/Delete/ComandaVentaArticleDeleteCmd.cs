/*
 * MediatR request naming one article line, by document key and line number, for deletion; its
 * handler answers with a Result of int.
 */
using MediatR;
using MyApp.Application.Infrastructure.Interfaces.Commands;
using MyApp.Application.Infrastructure.Models;
using MyApp.Common.Wrapper;

namespace MyApp.ComandesVentaFormStd.Plugin.Commands.Delete;

public class ComandaVentaArticleDeleteCmd :  BaseModel, IRequest<Result<int>>, IFeatureReq {
    public int KeyDoc { get; set; }
    public int Linia { get; set; }

    /// <summary>
    /// Stores both values as given, without any checks.
    /// </summary>
    public ComandaVentaArticleDeleteCmd(int keyDoc, int linia) {
        KeyDoc = keyDoc;
        Linia = linia;
    }
}
