/*
 * Maps description texts tied to a company and an operation type onto the emrpesa_descricao_nop
 * table. The company link is not marked required.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    public class PES_Empresa_Descricao_NopMap : ClassMap<PES_Empresa_Descricao_Nop>
    {

        public PES_Empresa_Descricao_NopMap()
        {
            Table("emrpesa_descricao_nop");

            Id(x => x.Id_Emrpesa_Descricao_Nop, "id_emrpesa_descricao_nop").GeneratedBy.Native();

            Map(x => x.Tipo_Operacao, "tipo_operacao");
            Map(x => x.Texto_Descricao, "texto_descricao");


            References(x => x.Empresa, "id_empresa");




        }
    }
}
