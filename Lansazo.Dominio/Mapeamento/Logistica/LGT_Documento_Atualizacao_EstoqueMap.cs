/*
 * Maps the stock-update document to table documento_atualizacao_estoque with a native id and
 * optional columns for the fiscal printer data, dates and an MD5 hash.
 */
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Documento_Atualizacao_EstoqueMap : FluentNHibernate.Mapping.ClassMap<LGT_Documento_Atualizacao_Estoque>
    {
        public LGT_Documento_Atualizacao_EstoqueMap()
        {
            Table("documento_atualizacao_estoque");
            Id(x => x.Id_Documento_Atualizacao_Estoque, "id_documento_atualizacao_estoque").GeneratedBy.Native();

            Map(x => x.Numero_Serie_Ecf, "numero_serie_ecf").Length(20);
            Map(x => x.Data_Atualizacao_Estoque, "data_atualizacao_estoque");
            Map(x => x.Tipo_Ecf, "tipo_ecf").Length(7);
            Map(x => x.Marca_Ecf, "marca_ecf").Length(20);
            Map(x => x.Modelo_Ecf, "modelo_ecf").Length(20);
            Map(x => x.Mf_Adicional, "mf_adicional").Length(2);
            Map(x => x.Data_Registro, "data_registro");
            // 32 characters fits an MD5 digest written as hexadecimal: 128 bits at 4 bits per hex
            // digit.
            Map(x => x.Hash_Md5, "hash_md5").Length(32);
        }
    }
}
