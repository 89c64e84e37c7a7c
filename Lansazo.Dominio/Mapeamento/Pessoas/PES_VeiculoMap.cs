/*
 * Maps vehicles onto table veiculo, with plate, Uf, Rntrc and Renavan codes, tare, weight and
 * volume capacities, and wheel and body types. String columns carry fixed maximum lengths.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    public class PES_VeiculoMap : ClassMap<PES_Veiculo>
    {
        public PES_VeiculoMap()
        {
            Table("veiculo");

            Id(x => x.Id_Veiculo, "id_veiculo").GeneratedBy.Native();
            Map(x => x.Descricao, "descricao").Length(200);
            Map(x => x.Situacao, "situacao");
            Map(x => x.Rntrc, "rntrc").Length(8);
            Map(x => x.Tracao_Codigo, "tracao_codigo").Length(10);
            Map(x => x.Placa, "placa").Length(10);
            // Lengths such as 2 for uf and 11 for renavan size the columns in generated schema.
            Map(x => x.Uf, "uf").Length(2);
            Map(x => x.Renavan, "renavan").Length(11);
            Map(x => x.Tara, "tara");
            Map(x => x.Capacidade_Kg, "capacidade_kg");
            Map(x => x.Capacidade_M3, "capacidade_m3");
            Map(x => x.Tipo_Rodado, "tipo_rodado");
            Map(x => x.Tipo_Carroceria, "tipo_carroceria");
        }
    }
}
