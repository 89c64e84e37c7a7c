/*
 * Maps the editable invoice draft entity onto nota_fiscal_edicao with FluentNHibernate. The draft
 * is keyed by an invoice key that the application assigns rather than the database. Many scalar
 * columns are marked Not.Nullable, so a draft missing those values fails when the session flushes.
 * The draft links by foreign key to an intermediary, a delivery address and a vehicle, and it owns
 * its item rows, which are saved and deleted with it.
 */
using FluentNHibernate.Mapping;
using static Lansazo.Dominio.Entidades.Enumerados;
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    public class FIS_Nota_Fiscal_EdicaoMap : ClassMap<FIS_Nota_Fiscal_Edicao>
    {
        public FIS_Nota_Fiscal_EdicaoMap()
        {
            Table("nota_fiscal_edicao");

            // With Assigned, NHibernate never generates this key, so the caller must set
            // Chave_Nota_Fiscal before saving. A duplicate key fails at insert.
            Id(x => x.Chave_Nota_Fiscal, "chave_nota_fiscal").GeneratedBy.Assigned();
            Map(x => x.Id_Filial, "id_filial").Not.Nullable();
            Map(x => x.Operacao, "operacao").Not.Nullable();
            Map(x => x.Id_Entidade, "id_entidade").Not.Nullable();
            Map(x => x.Id_Modelo_Documento_Fiscal, "id_modelo_documento_fiscal").Not.Nullable();
            Map(x => x.Id_Serie_Documento_Fiscal, "id_serie_documento_fiscal").Not.Nullable();
            Map(x => x.Data_Entrada_Saida, "data_entrada_saida");
            Map(x => x.Tipo_Frete, "tipo_frete").Not.Nullable();
            Map(x => x.Id_Entidade_Transportadora, "id_entidade_transportadora");
            // Money columns use precision 12 and scale 2: up to ten digits before the decimal
            // point and two after, for example 9999999999.99.
            Map(x => x.Valor_Frete, "valor_frete").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Seguro, "valor_seguro").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Despesas_Acessorias, "valor_despesas_acessorias").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.DescricaoNOP, "descricao_nop").Length(60);
            Map(x => x.Logradouro, "logradouro").Length(80).Not.Nullable();
            Map(x => x.Complemento, "complemento").Length(60);
            Map(x => x.Numero_Endereco, "numero_endereco").Length(60).Not.Nullable();
            Map(x => x.Bairro, "bairro").Length(80).Not.Nullable();
            Map(x => x.Cep, "cep").Length(8).Not.Nullable();
            Map(x => x.Id_Cidade, "id_cidade").Not.Nullable();
            Map(x => x.Fone_Ddd, "fone_ddd").Length(2);
            Map(x => x.Fone_Numero, "fone_numero").Length(10);
            Map(x => x.Quantidade, "quantidade").Not.Nullable();
            Map(x => x.Especie, "especie").Length(60).Not.Nullable();
            Map(x => x.Marca, "marca").Length(60).Not.Nullable();
            Map(x => x.Numero, "numero").Length(60).Not.Nullable();
            // Weights keep three decimal places within fifteen digits, so a value such as 1234.567
            // is stored exactly.
            Map(x => x.Peso_Bruto, "peso_bruto").Precision(15).Scale(3).Not.Nullable();
            Map(x => x.Peso_Liquido, "peso_liquido").Precision(15).Scale(3).Not.Nullable();
            Map(x => x.Placa_Veiculo, "placa_veiculo").Length(7).Not.Nullable();
            Map(x => x.Uf_Placa_Veiculo, "uf_placa_veiculo").Length(2);
            Map(x => x.Id_Usuario_Geracao, "id_usuario_geracao").Not.Nullable();
            Map(x => x.Id_Local_Estoque, "id_local_estoque").Not.Nullable();
            Map(x => x.Id_Situacao_Tributaria_Simples_Nacional, "id_situacao_tributaria_simples_nacional");
            // Precision 5 and scale 2 allow rates up to 999.99.
            Map(x => x.Aliquota_Icms_Simples_Nacional, "aliquota_icms_simples_nacional").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Tipo_Emissao, "tipo_emissao").Not.Nullable();
            Map(x => x.Id_Usuario_Vendedor, "id_usuario_vendedor");
            Map(x => x.Data_Ultima_Atualizacao, "data_ultima_atualizacao");
            Map(x => x.Tipo_Origem_Emissao, "tipo_origem_emissao");
            Map(x => x.Id_Origem_Emissao, "id_origem_emissao");
            Map(x => x.ConsumidorFinal, "consumidor_final");
            Map(x => x.Gerar_Integracao_Financeiro, "gerar_integracao_financeiro");
            // Id_Nota_Fiscal is a plain column here, not a References mapping, so no invoice
            // entity is loaded or cascaded through it.
            Map(x => x.Id_Nota_Fiscal, "id_nota_fiscal");
            Map(x => x.Id_Tabela_Preco, "id_tabela_preco");
            Map(x => x.Nota_Transferencia, "nota_transferencia");
            Map(x => x.Indicador_Presenca, "indicador_presenca");

            // This column is declared nullable, unlike many columns above, and it is persisted
            // through the enum type TipoOperacaoNotaFiscal.
            Map(x => x.Tipo_Nota_Fiscal, "tipo_nota_fiscal").CustomType<TipoOperacaoNotaFiscal>().Nullable();
            Map(x => x.Valor_Troco, "valor_troco").Precision(15).Scale(2);

            Map(x => x.Id_Pedido_Venda, "id_pedido_venda");
            Map(x => x.Id_Ordem_Servico, "id_ordem_servico");

            // Despacho Exportação
            Map(x => x.UF_Despacho, "uf_despacho_exportacao");
            Map(x => x.Local_Exportacao, "local_exportacao");
            Map(x => x.Local_Despacho, "local_despacho_exportacao");

            Map(x => x.Enviar_Data_Entrada_Saida, "enviar_data_entrada_saida");

            References(x => x.Intermediador_Nota, "id_intermediador");
            References(x => x.Endereco_Entrega, "id_endereco_entrega");
            References(x => x.Veiculo, "id_veiculo");

            // Inverse makes the item side own the chave_nota_fiscal foreign key, so each item must
            // point to this draft for the key to be written. AllDeleteOrphan saves and deletes
            // items together with the draft, and deletes any item removed from the collection.
            HasMany(x => x.ItensNotaFiscalEdicao).KeyColumn("chave_nota_fiscal").Cascade.AllDeleteOrphan().Inverse();
        }
    }
}
