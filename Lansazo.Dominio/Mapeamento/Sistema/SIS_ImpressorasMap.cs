/*
 * Maps SIS_Impressoras onto the impressoras table, which holds printer names, a port or network
 * address, the model and a principal flag.
 */
using Lansazo.Dominio.Entidades.Sistema;
using FluentNHibernate.Mapping;


namespace Lansazo.Dominio.Mapeamento.Sistema
{
    public class SIS_ImpressorasMap : ClassMap<SIS_Impressoras>
    {
        /// <summary>
        /// Construtor padrão.
        /// </summary>
        public SIS_ImpressorasMap()
        {
            Table("impressoras");

            Id(x => x.Id_Impressora, "id_impressora")
                .GeneratedBy.Native();
            Map(x => x.Descricao, "descricao").Length(255);
            Map(x => x.Nome_Impressora, "nome_impressora").Length(255);
            Map(x => x.Porta, "porta").Length(50);
            Map(x => x.Endereco_Rede, "endereco_rede").Length(255);
            // Tipo_Comunicacao is the only required column besides the key, so port and network
            // address may both be empty.
            Map(x => x.Tipo_Comunicacao, "tipo_comunicacao").Not.Nullable();
            Map(x => x.Modelo_Impressora, "modelo_impressora");
            Map(x => x.Principal, "principal");
        }
    }
}
