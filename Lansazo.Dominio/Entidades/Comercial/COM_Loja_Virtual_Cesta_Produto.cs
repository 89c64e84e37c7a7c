/*
 * A product basket of an online store with a slug, URL, numeric status and optional validity
 * dates. Its one derived field turns the stored status number into display text.
 */
using System;
using Lansazo.Framework.Util;
using EnumHelper = ERP.API.Framework.Util.EnumHelper;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Loja_Virtual_Cesta_Produto : IEntidade
    {
        public virtual int Id_Loja_Virtual_Cesta_Produto { get; set; }

        public virtual COM_Loja_Virtual Loja_Virtual { get; set; }

        public virtual String Descricao { get; set; }

        public virtual String Slug { get; set; }

        public virtual Int16 Situacao { get; set; }

        public virtual DateTime? Data_Validade_Inicial { get; set; }

        public virtual DateTime? Data_Validade_Final { get; set; }

        public virtual String Url_Cesta { get; set; }

        #region "Campos Derivados"
        public virtual String DescricaoSituacao
        {
            get
            {
                // Casts the raw Int16 to SituacaoCestaProdutoLojaVirtual and asks EnumHelper for
                // its description. The cast itself never fails, even for a number the enum does
                // not define, so the text returned then depends on EnumHelper.
                return EnumHelper.RetornaDescricaoEnum((Enumerados.SituacaoCestaProdutoLojaVirtual)this.Situacao);
            }
        }
        #endregion
    }
}
