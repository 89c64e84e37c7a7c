/*
 * Maps an entity's addresses onto entidade_endereco, with text fields sized by Length and optional
 * links to the entity, the city and the neighbourhood record.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    public class PES_Entidade_EnderecoMap : ClassMap<PES_Entidade_Endereco>
    {
        public PES_Entidade_EnderecoMap()
        {
            Table("entidade_endereco");

            Id(x => x.Id_Entidade_Endereco, "id_entidade_endereco").GeneratedBy.Native();

            Map(x => x.Tipo_Endereco, "tipo_endereco");
            Map(x => x.Nome_Endereco, "nome_endereco").Length(255);
            Map(x => x.Logradouro, "logradouro").Length(80);
            Map(x => x.Numero_Endereco, "numero_endereco").Length(60);
            // Nome_Bairro holds a free-text neighbourhood name in the bairro column, separate from
            // the Bairro reference in id_bairro. Both are nullable, so an address may carry either
            // one, both or neither.
            Map(x => x.Nome_Bairro, "bairro").Length(80);
            Map(x => x.Complemento, "complemento").Length(80);
            Map(x => x.Cep, "cep").Length(8);
            Map(x => x.Ponto_Referencia, "ponto_referencia").Length(500);

            References(x => x.Entidade, "id_entidade");
            References(x => x.Cidade, "id_cidade");
            References(x => x.Bairro, "id_bairro");
                
                
                

        }
    }
}
