/*
 * Stores, for each branch, a TipoBancoDadosMultiloja enum value for the database type.
 */
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Entidades.Geral
{
    public class GER_Configuracao_Multiloja : IEntidade
    {
        public virtual int Id_Configuracao_Multiloja { get; set; }

        public virtual PES_Filial Filial { get; set; }

        public virtual Enumerados.TipoBancoDadosMultiloja Tipo_Banco_Dados { get; set; }

    }
}
