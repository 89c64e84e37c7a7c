/*
 * System user entity that links a login to a profile, a work branch and a PES_Pessoa, with flags
 * for active, seller and technician users. ToString shows the user's name.
 */
using System;
using ERP.API.Dominio.Entidades.Pessoas;
using ERP.API.Dominio.Entidades.Sistema;

namespace ERP.API.Dominio
{
    public class SIS_Usuario : IEntidade
    {
        #region Propriedades

        public virtual Int16 Id_Usuario { get; set; }

        public virtual String Login { get; set; }

        public virtual String Nome { get; set; }

        public virtual Boolean Ativo { get; set; }

        public virtual String Senha { get; set; }

        public virtual int? Id_Ultimo_Correio_Eletronico_Lido { get; set; }

        public virtual SIS_Perfil_Usuario Perfil_Usuario { get; set; }

        public virtual FIL_Filial Filial_Trabalho { get; set; }

        public virtual Boolean Vendedor { get; set; }

        public virtual String Email { get; set; }

        public virtual PES_Pessoa Entidade { get; set; }

        public virtual Boolean Tecnico { get; set; }

        /// <summary>
        /// This is a non-nullable int, so a user with no such link reads 0 rather than null.
        /// </summary>
        public virtual int Id_Vendedor_Umovme { get; set; }

        public virtual DateTime? Data_Hora_Alteracao { get; set; }

        #endregion

        /// <summary>
        /// Falls back to the type name when Nome is null or empty; Login is not used.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Nome))
            {
                return Nome;
            }

            return base.ToString();
        }
    }
}
