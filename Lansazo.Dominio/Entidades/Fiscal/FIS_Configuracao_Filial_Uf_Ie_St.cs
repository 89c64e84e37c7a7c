/*
 * Stores, for a branch and an IBGE state code, the Ie_St string under its own integer id. The
 * class holds data only and has no behavior.
 */
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Configuracao_Filial_Uf_Ie_St : IEntidade
    {
        public virtual PES_Filial Filial { get; set; }

        public virtual short Cod_Uf_IBGE { get; set; }

        public virtual int Id_Configuracao_Filial_Uf_Ie_St { get; set; }

        public virtual string Ie_St { get; set; }
    }
}
