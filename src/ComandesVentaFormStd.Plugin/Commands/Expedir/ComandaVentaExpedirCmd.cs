/*
 * Carries an integer document key and a list of item lines as a feature request whose handler
 * answers with a ComandaVentaExpedirCmdResponse.
 */
using MyApp.Application.Infrastructure.Interfaces.Commands;
using MyApp.ComandesVentaFormStd.Plugin.Projections;
using System.Collections.Generic;

namespace MyApp.ComandesVentaFormStd.Plugin.Commands.Expedir;

public record ComandaVentaExpedirCmd(int KeyDoc, IList<ExpedicioComandaVentaArticleDto> ArticlesAExpedir) : IFeatureReq<ComandaVentaExpedirCmdResponse>
{}
