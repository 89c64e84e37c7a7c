/*
 * Entity for a cash session linked to a user and a branch. It holds the session's state, its
 * opening time and an optional closing time. All members are virtual, as NHibernate proxies
 * require.
 */
using System;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Util;
using Lansazo.Util;
using EnumHelper = ERP.API.Framework.Util.EnumHelper;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Caixa_Comanda : IEntidade
    {
        public virtual Int32 Id_Caixa_Comanda { get; set; }
        public virtual SIS_Usuario Usuario { get; set; }
        public virtual PES_Filial Filial { get; set; }
        public virtual Enumerados.SituacaoCaixaComanda Situacao { get; set; }
        public virtual DateTime Data_Hora_Abertura { get; set; }
        /// <summary>
        /// Nullable, unlike the opening time, so a session can exist without a closing time.
        /// </summary>
        public virtual DateTime? Data_Hora_Fechamento { get; set; }

        /// <summary>
        /// Recomputed from Situacao through EnumHelper on every read, so it always reflects the
        /// current state and has no setter.
        /// </summary>
        public virtual string Descricao_Situacao => EnumHelper.RetornaDescricaoEnum(Situacao);
    }
}
