/*
 * Maps pessoa_juridica, the company details of an entidade under the same id_entidade key; IE,
 * trade name and SUFRAMA are required while the CNPJ may be null.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    /// <summary>
    /// Mapeamento da tabela Pessoa Juridica no banco de dados.
    /// </summary>
    public class PES_Pessoa_JuridicaMap : ClassMap<PES_Pessoa_Juridica>
    {
        public PES_Pessoa_JuridicaMap()
        {
            Table("pessoa_juridica");

            // As for individuals, the key is assigned from the owning entidade; with a missing or
            // different id, PessoaJuridica on that entidade loads as null.
            Id(x => x.Id_Entidade, "id_entidade").GeneratedBy.Assigned();
            Map(x => x.Cnpj, "cnpj").Length(14);
            Map(x => x.Ie, "ie").Length(14).Not.Nullable();
            Map(x => x.Nome_Fantasia, "nome_fantasia").Length(80).Not.Nullable();
            Map(x => x.Suframa, "suframa").Length(9).Not.Nullable();
            Map(x => x.IndicadorIE, "indicador_ie");
            Map(x => x.Codigo_Regime_Tributario, "codigo_regime_tributario");
            Map(x => x.Consumidor_Final, "consumidor_final");
        }
    }
}
