/*
 * Describes a commission group: name, inactive flag, group type, percentage, and the users and
 * times of registration and last change.
 */
using System;
using static ERP.API.Dominio.Enumerados;

namespace ERP.API.Dominio.Entidades.Comercial
{
    public class COM_Grupo_Comissao : IEntidade
    {
        public virtual short Id_Grupo_Comissao { get; set; }

        public virtual string Nome { get; set; }

        public virtual bool Inativo { get; set; }

        public virtual TipoGrupoComissao Tipo_Grupo_Comissao { get; set; }

        public virtual SIS_Usuario Usuario_Cadastro { get; set; }

        public virtual DateTime Data_Hora_Cadastro { get; set; }

        public virtual SIS_Usuario Usuario_Ateracao { get; set; }

        /// <summary>
        /// Nullable, unlike Data_Hora_Cadastro, so this value can be absent.
        /// </summary>
        public virtual DateTime? Data_Hora_Alteracao { get; set; }

        public virtual decimal Percentual { get; set; }
    }
}
