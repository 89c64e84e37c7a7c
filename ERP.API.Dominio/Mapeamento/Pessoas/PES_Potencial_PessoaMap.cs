/*
 * Maps the potencial_entidade table, whose native-generated id_potencial matches the plain
 * id_potencial value PES_Pessoa stores, with a required name of up to 40 characters and a required
 * credit-limit check flag.
 */
using System;
using ERP.API.Dominio.Entidades.Pessoas;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Pessoas
{
    public class PES_Potencial_PessoaMap : ClassMap<PES_Potencial_Pessoa>
    {
        public PES_Potencial_PessoaMap()
        {
            Table("potencial_entidade");
            Id(x => x.Id_Potencial, "id_potencial").GeneratedBy.Native();

            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            Map(x => x.Verifica_Limite_Credito, "verifica_limite_credito").Not.Nullable();
        }
    }
}
