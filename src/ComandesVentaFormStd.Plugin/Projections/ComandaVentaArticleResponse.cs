/*
 * Carries the article lookup result for an order line. Its setters are internal, so only code in
 * this assembly fills it. ComandaVentaArticleModel.AssignaDadesArticle copies every property onto
 * the line model.
 */
using MyApp.Common.Enums;
using System;

namespace MyApp.ComandesVentaFormStd.Plugin.Projections
{
    public class ComandaVentaArticleResponse
    {
        // el resultado de la consulta de artículo
        public DateTime Data { get; internal set; }
        public int CodiMagatzem { get; internal set; }
        /// <summary>
        /// The string properties have no initializer, so they are null until set, unlike the
        /// model's fields, which start as empty strings.
        /// </summary>
        public string CodiFamilia { get; internal set; }
        /// <summary>
        /// Spelled TipoUnitat here; AssignaDadesArticle moves it into the model's TipusUnitat.
        /// </summary>
        public string TipoUnitat { get; internal set; }
        public string Descripcio { get; internal set; }
        public decimal PreuDivisa { get; internal set; }
        public decimal DescompteUnitat { get; internal set; }
        public decimal PercentDescompte1 { get; internal set; }
        public decimal PercentDescompte2 { get; internal set; }
        public decimal PercentComissio { get; internal set; }
        public decimal PreuCostMig { get; internal set; }
        public decimal DescompteEspecial { get; internal set; }
        public decimal DescompteProntoPago { get; internal set; }
        public int CodiTipusIva { get; internal set; }
        public TipusSerialEnum TipusSerial { get; internal set; }
    }
}
