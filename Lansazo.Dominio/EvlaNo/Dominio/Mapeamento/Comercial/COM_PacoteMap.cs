/*
 * Maps COM_Pacote onto the pacote table through FluentNHibernate, with many-to-one links to its
 * branch and its registering user. Every mapped property is declared not-nullable, so NHibernate
 * rejects a package that is missing any of them when it is saved.
 */
using Lansazo.Dominio.Entidades.Comercial;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using FluentNHibernate.Mapping;

namespace EvlaNo.Dominio.Mapeamento.Comercial
{
    public class COM_PacoteMap : ClassMap<COM_Pacote>
    {
        public COM_PacoteMap()
        {
            Table("pacote");
            // Native lets the database's own identity or sequence mechanism produce the key on
            // insert.
            Id(x => x.Id_Pacote, "id_pacote")
                .GeneratedBy.Native();
            References(x => x.Filial, "id_filial")
                .Not.Nullable();
            References(x => x.Usuario_Cadastro, "id_usuario_cadastro")
                .Not.Nullable();
            Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro")
                .Not.Nullable();
            Map(x => x.Ativo, "ativo")
                .Not.Nullable();
            Map(x => x.Codigo_Pacote, "codigo_pacote")
                .Not.Nullable();
            Map(x => x.Nome_Pacote, "nome_pacote")
                .Not.Nullable();
            Map(x => x.Valor_Total, "valor_total")
                .Not.Nullable();
        }
    }
}
