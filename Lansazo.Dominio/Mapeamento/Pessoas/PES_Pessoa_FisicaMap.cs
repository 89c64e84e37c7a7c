/*
 * Maps pessoa_fisica, the individual-person details of an entidade under the same id_entidade key;
 * RG, birth date and sex are required, the CPF is optional.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    /// <summary>
    /// Mapeamento da tabela Pessoa Fisica no banco de dados.
    /// </summary>
    public class PES_Pessoa_FisicaMap : ClassMap<PES_Pessoa_Fisica>
    {
        public PES_Pessoa_FisicaMap()
        {
            Table("pessoa_fisica");

            // The key is assigned, so copy it from the owning entidade before saving so that
            // PES_EntidadeMap finds this row by the same id.
            Id(x => x.Id_Entidade, "id_entidade").GeneratedBy.Assigned();
            Map(x => x.Cpf, "cpf").Length(11);
            Map(x => x.Rg, "rg").Length(15).Not.Nullable();
            Map(x => x.Data_Nascimento, "data_nascimento").Not.Nullable();
            Map(x => x.Sexo, "sexo").Not.Nullable();
            Map(x => x.Ie, "ie").Length(14);
            Map(x => x.IndicadorIE, "indicador_ie");
            Map(x => x.NomeMae, "nome_mae").Length(200);
            Map(x => x.NomePai, "nome_pai").Length(200);
        }
    }
}
