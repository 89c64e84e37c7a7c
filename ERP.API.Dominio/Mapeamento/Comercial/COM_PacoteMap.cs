/*
 * Maps packages to pacote, with a generated key, required links to branch and creating user, and a
 * required code, name, active flag, timestamp and total value.
 */
using FluentNHibernate.Mapping;
using ERP.API.Dominio.Entidades.Comercial;

namespace ERP.API.Dominio.Mapeamento.Comercial
{
    public class COM_PacoteMap : ClassMap<COM_Pacote>
    {
        public COM_PacoteMap()
        {
            Table("pacote");

            //PK
            Id(x => x.Id_Pacote, "id_pacote").GeneratedBy.Native();

            //Atributos
            References(x => x.Filial, "id_filial").Not.Nullable();
            References(x => x.Usuario_Cadastro, "id_usuario_cadastro").Not.Nullable();
            Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro").Not.Nullable();
            Map(x => x.Ativo, "ativo").Not.Nullable();
            Map(x => x.Codigo_Pacote, "codigo_pacote").Not.Nullable();
            Map(x => x.Nome_Pacote, "nome_pacote").Not.Nullable();
            // No precision or scale is set for the total, so its column type follows NHibernate's
            // default for the property type.
            Map(x => x.Valor_Total, "valor_total").Not.Nullable();
        }
    }
}
