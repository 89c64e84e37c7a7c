/*
 * Holds a commission group with name, inactive flag, group type, a percentage, and register and
 * change stamps with users. Descricao_Tipo_Grupo_Comissao produces the display text of the group
 * type on each read.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Sistema;
using EnumHelper = ERP.API.Framework.Util.EnumHelper;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Grupo_Comissao : IEntidade
    {
        public virtual Int16 Id_Grupo_Comissao { get; set; }        
        public virtual String Nome { get; set; }        
        public virtual Boolean Inativo { get; set; }        
        public virtual Enumerados.TipoGrupoComissao Tipo_Grupo_Comissao { get; set; }
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }        
        public virtual DateTime Data_Hora_Cadastro { get; set; }        
        public virtual SIS_Usuario Usuario_Ateracao { get; set; }        
        public virtual DateTime? Data_Hora_Alteracao { get; set; }
        public virtual Decimal Percentual { get; set; }

        public virtual String Descricao_Tipo_Grupo_Comissao
        {
          get
          {
            // The enum value alone is handed to EnumHelper, with no switch or empty-text default
            // as in COM_Consignacao_Venda.SituacaoDescricao.
            return EnumHelper.RetornaDescricaoEnum(Tipo_Grupo_Comissao);
          }
        }

    }
}
