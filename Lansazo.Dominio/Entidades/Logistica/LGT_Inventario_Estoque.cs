/*
 * A stock inventory run over one LGT_Local_Estoque. It records who started and who concluded it,
 * the start and optional end times, the entry and exit Cme, an operation code and a numeric
 * situation. The read-only getters in the region below turn the linked users and the situation
 * code into display text, and each falls back to an empty string.
 */
using System;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Financeiro;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Comercial;
using EnumHelper = ERP.API.Framework.Util.EnumHelper;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Inventario_Estoque : IEntidade
    {
        public virtual int Id_Inventario_Estoque { get; set; }

        public virtual LGT_Local_Estoque Local_Estoque { get; set; }

        public virtual LGT_Cme Cme_Entrada { get; set; }

        public virtual LGT_Cme Cme_Saida { get; set; }

        public virtual Int16 Tipo_Operacao { get; set; }

        public virtual string Historico { get; set; }

        public virtual string Observacao { get; set; }

        public virtual DateTime Data_Hora_Inicio { get; set; }

        /// <summary>
        /// Nullable, so an inventory can exist before it has an end time.
        /// </summary>
        public virtual DateTime? Data_Hora_Termino { get; set; }

        public virtual SIS_Usuario Usuario_Inicio { get; set; }

        public virtual SIS_Usuario Usuario_Conclusao { get; set; }

        public virtual Int16 Situacao { get; set; }


        #region Campos Getter
        /// <summary>
        /// Returns an empty string, not null, when no starting user is linked; NomeUsuarioConclusao
        /// follows the same pattern for the concluding user.
        /// </summary>
        public virtual string NomeUsuarioInicio
        {
            get
            {
                string retorno = string.Empty;

                if (Usuario_Inicio != null)
                {
                    retorno = Usuario_Inicio.Nome;
                }

                return retorno;
            }
        }

        public virtual string NomeUsuarioConclusao
        {
            get
            {
                string retorno = string.Empty;

                if (Usuario_Conclusao != null)
                {
                    retorno = Usuario_Conclusao.Nome;
                }

                return retorno;
            }
        }

        public virtual string SituacaoDescricao
        {
            get
            {
                string retorno = string.Empty;

                // Zero or negative codes skip the lookup and yield an empty string. A positive
                // code is cast to TipoSituacaoInventarioEstoque, and EnumHelper supplies the text
                // for that member.
                if (Situacao > 0)
                {
                    retorno = EnumHelper.RetornaDescricaoEnum((Enumerados.TipoSituacaoInventarioEstoque)Situacao);
                }
                return retorno;
            }
        }

        #endregion

    }
}
