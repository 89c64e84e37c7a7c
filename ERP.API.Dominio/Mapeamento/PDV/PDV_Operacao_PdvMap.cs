/*
 * Maps PDV_Operacao_Pdv to operacao_pdv and owns its items through ItensOperacao. Saving or
 * deleting an operation cascades to its items, while the items' own Operacao reference writes
 * id_operacao. The row holds Data_Movimento and the Filial and Usuario references, the same three
 * columns that key movimento_diario_pdv, but this mapping treats them as independent values and
 * does not link the two tables.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Pessoas;
using ERP.API.Dominio.Entidades.PDV;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.PDV
{
    public class PDV_Operacao_PdvMap : ClassMap<PDV_Operacao_Pdv>
    {
        public PDV_Operacao_PdvMap()
        {
            Table("operacao_pdv");
            Id(x => x.Id_Operacao, "id_operacao").GeneratedBy.Native();
            Map(x => x.Id_Ecf, "id_ecf");
            Map(x => x.Data_Movimento, "data_movimento").Not.Nullable();
            Map(x => x.Sequencia, "sequencia").Not.Nullable();
            Map(x => x.Data_Hora_Inicio, "data_hora_inicio").Not.Nullable();
            Map(x => x.Data_Hora_Termino, "data_hora_termino");
            Map(x => x.Coo, "coo").Not.Nullable();
            Map(x => x.Valor_Ajuste, "valor_ajuste").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Operacao, "operacao").Not.Nullable();
            Map(x => x.Cancelado, "cancelado").Not.Nullable();
            Map(x => x.Data_Hora_Cancelamento, "data_hora_cancelamento");
            Map(x => x.Motivo_Cancelamento, "motivo_cancelamento").Length(60);
            Map(x => x.Id_Usuario_Lancamento, "id_usuario_lancamento");
            Map(x => x.Data_Hora_Lancamento, "data_hora_lancamento");
            Map(x => x.Motivo_Lancamento, "motivo_lancamento").Length(60);
            Map(x => x.Efetivacao_Estoque, "efetivacao_estoque").Not.Nullable();
            Map(x => x.Efetivacao_Financeiro, "efetivacao_financeiro").Not.Nullable();
            Map(x => x.Id_Usuario_Desconto, "id_usuario_desconto");
            Map(x => x.Id_Motivo_Desconto, "id_motivo_desconto");
            Map(x => x.Valor_Desconto_Subtotal, "valor_desconto_subtotal").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Situacao_Replicacao, "situacao_replicacao").Not.Nullable();
            Map(x => x.Situacao_Processamento, "situacao_processamento").Not.Nullable();
            Map(x => x.Tipo_Preco_Venda, "tipo_preco_venda").Not.Nullable();
            Map(x => x.Id_Usuario_Alternacao_Preco_Venda, "id_usuario_alternacao_preco_venda");

            // Lengths 11 and 14 fit these document numbers only as bare digits; a punctuated CPF
            // such as 123.456.789-09 already takes 14 characters.
            Map(x => x.Cpf_Cliente, "cpf_cliente").Length(11);
            Map(x => x.Cnpj_Cliente, "cnpj_cliente").Length(14);
            Map(x => x.Nome_Cliente, "nome_cliente").Length(60);
            Map(x => x.Endereco_Cliente, "endereco_cliente").Length(150);
            Map(x => x.Id_Entidade_Guia, "id_entidade_guia");
            Map(x => x.Numero_Fabricacao_Ecf, "numero_fabricacao_ecf").Length(20);
            Map(x => x.Mf_Adicional, "mf_adicional").Length(1);
            Map(x => x.Tipo_Ecf, "tipo_ecf").Length(7);
            Map(x => x.Marca_Ecf, "marca_ecf").Length(20);
            Map(x => x.Ccf, "ccf");
            Map(x => x.Data_Hora_Inicio_Ecf, "data_hora_inicio_ecf");
            Map(x => x.Numero_Proprietario_Ecf, "numero_proprietario_ecf");
            Map(x => x.Modelo_Ecf, "modelo_ecf").Length(20);
            Map(x => x.Id_Tabela_Preco, "id_tabela_preco");
            Map(x => x.Situacao_Replicacao_Multiloja, "situacao_replicacao_multiloja").Not.Nullable();
            Map(x => x.Numero_Sequencial_Ecf, "numero_sequencial_ecf").Not.Nullable();
            Map(x => x.Data_Hora_Software_Ecf, "data_hora_software_ecf").Not.Nullable();
            Map(x => x.Versao_Software_Ecf, "versao_software_ecf").Length(10).Not.Nullable();
            // Length 44 matches the digit count of an NFC-e access key.
            Map(x => x.Chave_Nfce, "chave_nfce").Length(44);
            Map(x => x.Modelo_Nf, "modelo_nf").Length(3);
            // The referenced operation is kept as a raw id, not a reference, so NHibernate neither
            // loads it nor cascades to it.
            Map(x => x.Id_Operacao_Referenciada, "id_operacao_referenciada");
            // Neither loyalty column sets a precision, so their sizes follow the schema or
            // NHibernate defaults.
            Map(x => x.TipoFidelidade, "tipo_fidelidade");
            Map(x => x.ValorUsadoFidelidade, "valor_usado_fidelidade");
            Map(x => x.Valor_Frete, "valor_frete").Precision(15).Scale(2);
            Map(x => x.Valor_Troco, "valor_troco").Precision(15).Scale(2);
            Map(x => x.Id_Local_Estoque, "id_local_estoque");
            // Here the seller is a reference, whereas items store the same column name as a plain
            // id in Id_Usuario_Vendedor.
            References(x => x.Usuario_Vendedor, "id_usuario_vendedor");

            // Filial and Usuario are required, so an operation cannot be saved without both.
            References(x => x.Filial, "id_filial").Not.Nullable();
            References(x => x.Cliente, "id_entidade");
            References(x => x.Nota_Fiscal, "id_nota_fiscal");
            References(x => x.Usuario, "id_usuario")
                .Not.Nullable();

            References(x => x.Usuario_Cancelamento, "id_usuario_cancelamento");

            // Inverse makes the item side own id_operacao: adding an item to ItensOperacao without
            // setting its Operacao leaves that column null and breaks its not-null mapping.
            // AllDeleteOrphan saves, updates and deletes items along with the operation, and
            // deletes any item removed from the collection.
            HasMany(x => x.ItensOperacao)
                .KeyColumns.Add("id_operacao")
                .Cascade.AllDeleteOrphan()
                .Inverse();
        }
    }
}
