/*
 * Positional record that bundles a ComandaVentaPkeysDto, an EstatsDocumentEnum state and four int
 * settings, with value equality over all six.
 */
using MyApp.ComandesVentaSharedStd.Projections;
using MyApp.ComandesVentaSharedStd.Interfaces;
using MyApp.Common.Enums;

namespace MyApp.ComandesVentaFormStd.Plugin.Models;

public record ComandaVentaRootModel
	(ComandaVentaPkeysDto ComandaVentaPkeysDto,	EstatsDocumentEnum Estat, int CodiEmpresa, int CodiMagatzem, int DecimalPreu, int DecimalImport );
