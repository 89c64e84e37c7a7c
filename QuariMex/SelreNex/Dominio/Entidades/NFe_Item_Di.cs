/*
 * Record that points at its parent NFe_Item and holds a list of NFe_Item_Di_Adi children; the
 * constructor starts that list empty, so a new instance does not begin with it null.
 */
using System;
using Lansazo.Framework.Util;
using System.Collections.Generic;
using SelreNex.Dominio.Enumerados;

namespace SelreNex.Dominio.Entidades
{
    public class NFe_Item_Di : IEntidade
    {
        public NFe_Item_Di()
        {
            this.ItensDeclaracaoImportacaoAdi = new List<NFe_Item_Di_Adi>();
        }

        /// <summary>
        /// As a generic IList, this property is skipped by Entidade.PopularValores and
        /// CompararValores, so those helpers neither copy nor audit the children.
        /// </summary>
        public virtual IList<NFe_Item_Di_Adi> ItensDeclaracaoImportacaoAdi { get; set; }

        public virtual int Id_NFe_Item_Di { get; set; }
        public virtual NFe_Item NFe_Item { get; set; }
        public virtual string NumeroDocImportacao { get; set; }
        public virtual DateTime DataRegistroDoc { get; set; }
        public virtual string LocalDesembaraco { get; set; }
        public virtual string UfDesembaraco { get; set; }
        public virtual DateTime DataDesembaracoAdu { get; set; }
        /// <summary>
        /// The two enum properties default to 0, and the two DateTime properties default to
        /// DateTime.MinValue, when not set.
        /// </summary>
        public virtual TipoViaTransporteDI ViaTransporteInter { get; set; }
        public virtual decimal ValorAFRMM { get; set; }
        public virtual TipoIntermedioDI TipoIntermediacao { get; set; }
        public virtual string CNPJAdquirente { get; set; }
        public virtual string UfTerceiro { get; set; }
        public virtual string CodigoExportador { get; set; }

    }
}
