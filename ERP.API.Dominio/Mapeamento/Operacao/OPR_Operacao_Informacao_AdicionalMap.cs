/*
 * Maps extra text for an operation to operacao_informacao_adicional, linking each row to one
 * operation through id_operacao and keeping an observation of up to 5000 characters.
 */
using ERP.API.Dominio.Entidades.Comercial;
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Operacao;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Operacao
{
    public class OPR_Operacao_Informacao_AdicionalMap : ClassMap<Entidades.Operacao.OPR_Operacao_Informacao_Adicional>
    {
        public OPR_Operacao_Informacao_AdicionalMap()
        {
            Table("operacao_informacao_adicional");

            Id(x => x.Id_Operacao_Informacao_Adicional, "id_operacao_informacao_adicional").GeneratedBy.Native();
            // Not.Nullable means a row cannot be stored without its operation.
            References(x => x.Operacao, "id_operacao").Not.Nullable();
            Map(x => x.Texto_Observacao, "texto_observacao").Length(5000);
        }
    }
}
