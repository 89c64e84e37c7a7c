/*
 * Maps a transport volume declared on an operation's invoice to table operacao_nf_volume, with
 * count, descriptive texts limited to 60 characters and gross and net weights.
 */
using ERP.API.Dominio.Entidades.Operacao;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Operacao
{
    public class OPR_Operacao_Nf_VolumeMap : ClassMap<OPR_Operacao_Nf_Volume>
    {
        public OPR_Operacao_Nf_VolumeMap()
        {
            Table("operacao_nf_volume");
            Id(x => x.Id_Operacao_Nf_Volume, "id_operacao_nf_volume").GeneratedBy.Native();
            References(x => x.Operacao, "id_operacao").Not.Nullable();
            Map(x => x.Quantidade, "quantidade");
            Map(x => x.Especie, "especie").Length(60);
            Map(x => x.Marca, "marca").Length(60);
            Map(x => x.Numero, "numero").Length(60);
            // Weights keep 4 decimals and up to 11 integer digits, e.g. 1250.7500.
            Map(x => x.Peso_Bruto, "peso_bruto").Precision(15).Scale(4);
            Map(x => x.Peso_Liquido, "peso_liquido").Precision(15).Scale(4);
        }
    }
}
