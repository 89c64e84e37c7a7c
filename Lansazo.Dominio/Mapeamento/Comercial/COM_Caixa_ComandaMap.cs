/*
 * Maps COM_Caixa_Comanda onto the caixa_comanda table for NHibernate, with a natively generated
 * key, two required many-to-one links and two timestamps.
 */
using Lansazo.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Caixa_ComandaMap : ClassMap<COM_Caixa_Comanda>
    {
        public COM_Caixa_ComandaMap()
        {
            Table("caixa_comanda");
            Id(x => x.Id_Caixa_Comanda, "id_caixa_comanda").GeneratedBy.Native();

            References(x => x.Usuario, "id_usuario").Not.Nullable();
            References(x => x.Filial, "id_filial").Not.Nullable();
            Map(x => x.Situacao, "situacao").Not.Nullable();
            Map(x => x.Data_Hora_Abertura, "data_hora_abertura").Not.Nullable();
            // Unlike the opening time, this column is left nullable, so rows can be stored without
            // it.
            Map(x => x.Data_Hora_Fechamento, "data_hora_fechamento");
        }
    }
}
