/*
 * Holds the editable state of one sales-order article line, with each value kept in a private
 * field and written through the base class SetField helper. AssignaDadesArticle copies the article
 * lookup result from a ComandaVentaArticleResponse onto the line. The keys, quantities and other
 * line values keep whatever they already held. The three AssignaRelacio methods each turn a loaded
 * Article, SerieLot or TipusIva entity into a small list for the matching related field. Until one
 * of them is called, its list stays null.
 */
using MyApp.Application.Features.ArticleFeatures.Projections;
using MyApp.Application.Features.ExistenciaSerieLotFeatures.Projections;
using MyApp.Application.Features.TipusIvaFeatures.Projections;
using MyApp.Application.Infrastructure.Models;
using MyApp.Common.Enums;
using MyApp.Domain.Entities;
using System;
using System.Collections.Generic;

namespace MyApp.ComandesVentaFormStd.Plugin.Projections
{
    public class ComandaVentaArticleModel
        : BaseModel
    {
        private Guid id;
        private int codiEmpresa;
        private int codiCanal;
        /// <summary>
        /// The string fields start as empty strings rather than null, so a new line reads blank
        /// text values before anything is assigned.
        /// </summary>
        private string codiSerie = string.Empty;
        private int codiExercici;
        private string tipusDoc = string.Empty;
        private int codiComanda;
        private int keyDoc;
        private int linia;
        private DateTime data;
        private int codiMagatzem;
        private string codiArticle = string.Empty;
        private string descripcio = string.Empty;
        private string codiFamilia = string.Empty;
        private string tipoUnitat = string.Empty;
        private string numSerieLot = string.Empty;
        private decimal quantitat1;
        private decimal quantitat2;
        private decimal preuDivisa;
        private decimal descompteUnitat;
        private decimal percentDescompte1;
        private decimal percentDescompte2;
        private decimal percentComissio;
        private decimal preuCostMig;
        private decimal descompteEspecial;
        private decimal descompteProntoPago;
        private int codiTipusIva;
        private decimal percentIva;
        private decimal percentRecarrec;
        private string observacio = string.Empty;
        /// <summary>
        /// Starts as default(TipusSerialEnum), the enum value zero, until AssignaDadesArticle or a
        /// caller sets it.
        /// </summary>
        private TipusSerialEnum tipusSerial = default;

        /// <summary>
        /// Every setter hands its backing field to SetField by reference instead of assigning it
        /// directly, so assignments go through the base class.
        /// </summary>
        public Guid Id { get => id; set => SetField(ref id, value); }
        public int CodiEmpresa { get => codiEmpresa; set => SetField(ref codiEmpresa, value); }
        public int CodiCanal { get => codiCanal; set => SetField(ref codiCanal, value); }
        public string CodiSerie { get => codiSerie; set => SetField(ref codiSerie, value); }
        public int CodiExercici { get => codiExercici; set => SetField(ref codiExercici, value); }
        public string TipusDoc { get => tipusDoc; set => SetField(ref tipusDoc, value); }
        public int CodiComanda { get => codiComanda; set => SetField(ref codiComanda, value); }
        public int KeyDoc { get => keyDoc; set => SetField(ref keyDoc, value); }
        public int Linia { get => linia; set => SetField(ref linia, value); }
        public DateTime Data { get => data; set => SetField(ref data, value); }
        public int CodiMagatzem { get => codiMagatzem; set => SetField(ref codiMagatzem, value); }
        public string CodiArticle { get => codiArticle; set => SetField(ref codiArticle, value); }
        public string Descripcio { get => descripcio; set => SetField(ref descripcio, value); }
        public string CodiFamilia { get => codiFamilia; set => SetField(ref codiFamilia, value); }
        /// <summary>
        /// The backing field is named tipoUnitat while the property is TipusUnitat, and the name
        /// "TipusUnitat" is passed to SetField explicitly as a third argument.
        /// </summary>
        public string TipusUnitat { get => tipoUnitat; set => SetField(ref tipoUnitat, value, "TipusUnitat"); }
        public string NumSerieLot { get => numSerieLot; set => SetField(ref numSerieLot, value); }
        public decimal Quantitat1 { get => quantitat1; set => SetField(ref quantitat1, value); }
        public decimal Quantitat2 { get => quantitat2; set => SetField(ref quantitat2, value); }
        public decimal PreuDivisa { get => preuDivisa; set => SetField(ref preuDivisa, value); }
        public decimal DescompteUnitat { get => descompteUnitat; set => SetField(ref descompteUnitat, value); }
        public decimal PercentDescompte1 { get => percentDescompte1; set => SetField(ref percentDescompte1, value); }
        public decimal PercentDescompte2 { get => percentDescompte2; set => SetField(ref percentDescompte2, value); }
        public decimal PercentComissio { get => percentComissio; set => SetField(ref percentComissio, value); }
        public decimal PreuCostMig { get => preuCostMig; set => SetField(ref preuCostMig, value); }
        public decimal DescompteEspecial { get => descompteEspecial; set => SetField(ref descompteEspecial, value); }
        public decimal DescompteProntoPago { get => descompteProntoPago; set => SetField(ref descompteProntoPago, value); }
        public int CodiTipusIva { get => codiTipusIva; set => SetField(ref codiTipusIva, value); }
        public decimal PercentIva { get => percentIva; set => SetField(ref percentIva, value); }
        public decimal PercentRecarrec { get => percentRecarrec; set => SetField(ref percentRecarrec, value); }
        public string Observacio { get => observacio; set => SetField(ref observacio, value); }
        public TipusSerialEnum TipusSerial { get => tipusSerial; set => SetField(ref tipusSerial, value); }

        /// <summary>
        /// Copies every response value through the property setters, not the fields. Id, company,
        /// channel, series, exercise, document type, order number, KeyDoc, Linia, CodiArticle,
        /// NumSerieLot, both quantities, PercentIva, PercentRecarrec and Observacio are left
        /// unchanged.
        /// </summary>
        public void AssignaDadesArticle(ComandaVentaArticleResponse response)
        {
            // DATOS DEL ARTICULO
            Data = response.Data;
            CodiMagatzem = response.CodiMagatzem;
            CodiFamilia = response.CodiFamilia;
            // The response spells the value TipoUnitat; here it lands in TipusUnitat.
            TipusUnitat = response.TipoUnitat;
            Descripcio = response.Descripcio;
            PreuDivisa = response.PreuDivisa;
            DescompteUnitat= response.DescompteUnitat;
            PercentDescompte1 = response.PercentDescompte1;
            PercentDescompte2 = response.PercentDescompte2;
            PercentComissio = response.PercentComissio;
            PreuCostMig = response.PreuCostMig;
            DescompteEspecial = response.DescompteEspecial;
            DescompteProntoPago = response.DescompteProntoPago;
            CodiTipusIva = response.CodiTipusIva;
            TipusSerial = response.TipusSerial;
        }

        // ------------------------------------------------
        // -- LIGAM AMB ELS CAMPS RELACIONATS SI HI SON ---
        // ------------------------------------------------
        public IEnumerable<ArticleMinimalRes>? Articles { get; private set; }
        /// <summary>
        /// Each of these lists is null until its AssignaRelacio method runs. Afterwards it holds
        /// one item when an entity was passed and no items when null was passed.
        /// </summary>
        public IEnumerable<SerieLotMinimalRes>? SerieLots { get; private set; }
        public IEnumerable<TipusIvaMinimalRes>? TipusIves { get; private set; }

        #region Grup de funcions de carrega de camps relacionats


                /// <summary>
                /// Builds a one-item list from the article's company, code and name. A null article
                /// gives an empty list, so Articles is not null after this call.
                /// </summary>
                public void AssignaRelacioArticle(Article article)
        {
            if (article != null)
            {
                // Each call replaces the previous list with a new one rather than adding to it.
                Articles = new List<ArticleMinimalRes>()
                {
                    new()
                    {
                        CodiEmpresa = article.CodiEmpresa,
                        CodiArticle = article.CodiArticle,
                        NomArticle = article.NomArticle
                    }
                };
            }
            else
            {
                Articles = new List<ArticleMinimalRes>();
            }
        }

        /// <summary>
        /// Copies company, article, warehouse and serie/lot code into a one-item list. A null
        /// entity gives an empty SerieLots list.
        /// </summary>
        public void AssignaRelacioExistenciaSerieLot(SerieLot existenciaSerieLot)
        {
            if (existenciaSerieLot != null)
            {
                SerieLots = new List<SerieLotMinimalRes>()
                {
                    new()
                    {
                        CodiEmpresa = existenciaSerieLot.CodiEmpresa,
                        CodiArticle = existenciaSerieLot.CodiArticle,
                        CodiMagatzem = existenciaSerieLot.CodiMagatzem,
                        CodiSerieLot = existenciaSerieLot.CodiSerieLot
                    }
                };
            }
            else
            {
                SerieLots = new List<SerieLotMinimalRes>();
            }
        }

        /// <summary>
        /// Copies only the VAT type code and name. PercentIva and PercentRecarrec on this model are
        /// not touched here, and a null entity gives an empty TipusIves list.
        /// </summary>
        public void AssignaRelacioTipusIva(TipusIva tipusIva)
        {
            if (tipusIva != null)
            {
                TipusIves = new List<TipusIvaMinimalRes>()
                {
                    new()
                    {
                        CodiTipusIva = tipusIva.CodiTipusIva,
                        NomIva= tipusIva.NomIva
                    }
                };
            }
            else
            {
                TipusIves = new List<TipusIvaMinimalRes>();
            }
        }

        #endregion
    }
}
