/*
 * Stores the operation entity in the operacao table: a natively generated key, a foreign key
 * column for each referenced entity, and scalar columns with length or decimal limits. The
 * constructor only records these mappings, and NHibernate reads them when it builds its
 * configuration.
 */
using ERP.API.Dominio.Entidades.Comercial;
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.OrdemServico;
using ERP.API.Dominio.Entidades.Pessoas;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Operacao
{
    public class OPR_OperacaoMap : ClassMap<Entidades.Operacao.OPR_Operacao>
    {
        public OPR_OperacaoMap()
        {
            Table("operacao");

            // Native lets the database dialect choose identity or sequence generation, so the id
            // is set when the row is inserted.
            Id(x => x.Id_Operacao, "id_operacao").GeneratedBy.Native();
            // Each References call is a many-to-one stored in the named foreign key column. None
            // of them declares Not.Nullable, so an operation can be saved without any of them.
            References(x => x.Filial, "id_filial");
            References(x => x.Pessoa, "id_entidade");
            References(x => x.Usuario_Cadastro, "id_usuario_cadastro");
            References(x => x.Usuario_Vendedor, "id_usuario_vendedor");
            References(x => x.Tabela_Preco, "id_tabela_preco");
            References(x => x.Modelo_Documento_Fiscal, "id_modelo_documento_fiscal");
            References(x => x.Serie_Documento_Fiscal, "id_serie_documento_fiscal");
            References(x => x.Pessoa_Transportadora, "id_entidade_transportadora");
            References(x => x.Nota_Fiscal, "id_nota_fiscal");
            References(x => x.Pedido_Venda, "id_pedido_venda");

            Map(x => x.Tipo, "tipo");
            Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro");
            Map(x => x.Data_Hora_Entrada_Saida, "data_hora_entrada_saida");
            Map(x => x.Placa_Veiculo, "placa_veiculo").Length(8);
            Map(x => x.Uf_Placa_Veiculo, "uf_placa_veiculo").Length(2);
            // Precision 15 with scale 2 allows 13 integer digits and 2 decimals, so
            // 1234567890123.45 is the largest value these money columns hold.
            Map(x => x.Valor_Frete, "valor_frete").Precision(15).Scale(2);
            Map(x => x.Valor_Serguro, "valor_serguro").Precision(15).Scale(2);
            Map(x => x.Valor_Despesas_Acessorias, "valor_despesas_acessorias").Precision(15).Scale(2);
            Map(x => x.Descricao_Natureza_Operacao, "descricao_natureza_operacao").Length(60);
            Map(x => x.Consumidor_Final, "consumidor_final");
            Map(x => x.Indicador_Presenca, "indicador_presenca");
            Map(x => x.Tipo_Nota_Fiscal, "tipo_nota_fiscal");
            Map(x => x.Motivo_Lancamento, "motivo_lancamento").Length(60);
            // Cancelada is the only column in this map declared not nullable.
            Map(x => x.Cancelada, "cancelada").Not.Nullable();
            //Esses dois valores foram mapeados, ao importar, pois como não irá fazer nenhum calculo
            //Foi salvar direto 
            Map(x => x.Valor_Sub_Total, "valor_desconto_subtotal").Precision(15).Scale(2);
            // Both properties are stored under column names that differ from their own, so SQL
            // against the table must use valor_desconto_subtotal and motivo_desconto.
            Map(x => x.Tipo_Desconto_Sub_Total, "motivo_desconto");
        }
    }
}
