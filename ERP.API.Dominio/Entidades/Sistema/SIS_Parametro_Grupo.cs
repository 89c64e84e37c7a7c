/*
 * Defines a parameter group whose string ids for itself and its parent let groups nest.
 */
using ERP.API.Dominio.Entidades;

namespace ERP.API.Dominio.Entidades.Sistema
{
    public class SIS_Parametro_Grupo : IEntidade
    {
        public virtual string Id_Parametro_Grupo { get; set; }
        public virtual string Id_Parametro_Grupo_Pai { get; set; }
        public virtual string Descricao { get; set; }
        /// <summary>
        /// Gives the same text as ToString. For id "A1" and description "Main" it returns "A1 -
        /// Main"; a null part renders as empty.
        /// </summary>
        public virtual string Descricao_Detalhada
        {
            get { return string.Format("{0} - {1}", Id_Parametro_Grupo, Descricao); }
        }

        public override string ToString()
        {
            return string.Format("{0} - {1}", Id_Parametro_Grupo, Descricao);
        }
    }
}
