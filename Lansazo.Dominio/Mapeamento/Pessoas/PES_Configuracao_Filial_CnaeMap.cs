/*
 * Maps the CNAE settings of a filial onto configuracao_filial_cnae. It stores a CNAE code, a
 * municipal service code and a description, each limited in length, along with a required link to
 * the filial.
 */
using System;
using FluentNHibernate;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    public class PES_Configuracao_Filial_CnaeMap : ClassMap<PES_Configuracao_Filial_Cnae>
    {

        public PES_Configuracao_Filial_CnaeMap()
        {
            Table("configuracao_filial_cnae");

            Id(x => x.Id_Configuracao_Filial_Cnae, "id_configuracao_filial_cnae").GeneratedBy.Native();

            Map(x => x.Codigo_Cnae, "codigo_cnae").Length(100);
            // The Codigo_Municipal_Servico property is stored in the column
            // codigo_municial_servico, so raw SQL must use that column name.
            Map(x => x.Codigo_Municipal_Servico, "codigo_municial_servico").Length(100);
            Map(x => x.Descricao_Cnae, "descricao_cnae").Length(255);


            References(x => x.Filial, "id_filial").Not.Nullable();

            





        }
    }
}
