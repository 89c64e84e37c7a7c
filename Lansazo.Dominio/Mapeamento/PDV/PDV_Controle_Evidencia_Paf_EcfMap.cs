/*
 * Maps each control type to one row of controle_evidencia_paf_ecf holding a required value of up
 * to 32 characters.
 */
using FluentNHibernate.Mapping;

using Lansazo.Dominio.Entidades.PDV;

namespace Lansazo.Dominio.Mapeamento.PDV
{
    /// <summary>
    /// Mapeamento da tabela PDV_Controle_Evidencia_Paf_Ecf no banco de dados.
    /// </summary>
    public class PDV_Controle_Evidencia_Paf_EcfMap : ClassMap<PDV_Controle_Evidencia_Paf_Ecf> 
    {
        public PDV_Controle_Evidencia_Paf_EcfMap()
        {
            Table("controle_evidencia_paf_ecf");

            // The key is assigned, so callers set the control type before saving, since NHibernate
            // never generates it.
            Id(x => x.Tipo_Controle_Evidencia_Paf_Ecf, "tipo_controle_evidencia_paf_ecf").GeneratedBy.Assigned();
            Map(x => x.Valor_Controle, "valor_controle").Length(32).Not.Nullable();
        }
    }
}
