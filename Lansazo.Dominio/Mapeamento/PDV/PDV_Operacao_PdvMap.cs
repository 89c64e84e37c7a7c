/*
 * Maps the PDV_Operacao_Pdv entity to the operacao_pdv table for NHibernate through
 * FluentNHibernate. The constructor's calls are the whole mapping: FluentNHibernate reads them
 * when it builds the configuration. They declare a key generated by the database, scalar columns
 * with their nullability, decimal precision and string lengths, and many-to-one links such as
 * Usuario, Filial and Cliente. They also declare a one-to-many ItensOperacao collection keyed by
 * id_operacao. Items cascade with the operation, and items that leave the collection are deleted
 * as orphans.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Fiscal;
using Lansazo.Dominio.Entidades.PDV;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Util;


namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Operacao_PdvMap : ClassMap<PDV_Operacao_Pdv>
    {
        public PDV_Operacao_PdvMap()
        {
            // Every Map and References below writes to a column of this one table. The exception
            // is ItensOperacao, whose key column lives in the items' table.
            Table("operacao_pdv");
            // Native hands key generation to the database (identity or sequence, depending on the
            // dialect). Id_Operacao is therefore only known after the insert, and new rows should
            // not set it by hand.
            Id(x => x.Id_Operacao).GeneratedBy.Native()
                .Column("id_operacao");
            // Id_Ecf is a plain value column, not a References. It loads as a raw number with no
            // join or related entity. The same holds for every other Id_ property mapped with Map
            // below.
            Map(x => x.Id_Ecf)
                .Column("id_ecf");                                           
            // Not.Nullable emits NOT NULL in generated schema. NHibernate's default nullability
            // check also rejects a save whose property is null before any SQL is sent.
            Map(x => x.Data_Movimento)
                .Column("data_movimento")
                .Not.Nullable();
            Map(x => x.Sequencia)
                .Column("sequencia")
                .Not.Nullable();                                        
            Map(x => x.Data_Hora_Inicio)
                .Column("data_hora_inicio")
                .Not.Nullable();
            // Data_Hora_Termino has no Not.Nullable, so a row can be saved with a start time and
            // no end time yet.
            Map(x => x.Data_Hora_Termino)
                .Column("data_hora_termino");
            Map(x => x.Coo)
                .Column("coo")
                .Not.Nullable();            
            // Precision 12 with scale 2 allows ten digits before the point and two after;
            // 9999999999.99 is the largest value.
            Map(x => x.Valor_Ajuste)
                .Column("valor_ajuste")
                .Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Operacao)
                .Column("operacao")
                .Not.Nullable();
            Map(x => x.Operacao_Concluida)
                .Column("operacao_concluida")
                .Not.Nullable();
            Map(x => x.Cancelado)
                .Column("cancelado")
                .Not.Nullable();
            Map(x => x.Data_Hora_Cancelamento)
                .Column("data_hora_cancelamento");
            // Length(60) only sizes the column for schema generation. The mapping does not shorten
            // longer text.
            Map(x => x.Motivo_Cancelamento)
                .Column("motivo_cancelamento")
                .Length(60);
            Map(x => x.Id_Usuario_Lancamento)
                .Column("id_usuario_lancamento");
            Map(x => x.Data_Hora_Lancamento)
                .Column("data_hora_lancamento");
            Map(x => x.Motivo_Lancamento)
                .Column("motivo_lancamento")
                .Length(60);
            Map(x => x.Efetivacao_Estoque)
                .Column("efetivacao_estoque")
                .Not.Nullable();
            Map(x => x.Efetivacao_Financeiro)
                .Column("efetivacao_financeiro")
                .Not.Nullable();            
            Map(x => x.Id_Usuario_Desconto)
                .Column("id_usuario_desconto");
            Map(x => x.Id_Motivo_Desconto)
                .Column("id_motivo_desconto");
            Map(x => x.Valor_Desconto_Subtotal)
                .Column("valor_desconto_subtotal")
                .Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Situacao_Replicacao)
                .Column("situacao_replicacao")
                .Not.Nullable();
            Map(x => x.Situacao_Processamento)
                .Column("situacao_processamento")
                .Not.Nullable();
            Map(x => x.Tipo_Preco_Venda)
                .Column("tipo_preco_venda")
                .Not.Nullable();
            Map(x => x.Id_Usuario_Alternacao_Preco_Venda)
                .Column("id_usuario_alternacao_preco_venda");
            // The length comes from TamanhoCampo<PDV_Operacao_Pdv>.Do for the same property
            // selector. The column size therefore follows whatever that helper reports, and every
            // TamanhoCampo line below works the same way.
            Map(x => x.Cpf_Cliente)
                .Column("cpf_cliente")
                .Length(TamanhoCampo<PDV_Operacao_Pdv>.Do(x => x.Cpf_Cliente));
            Map(x => x.Cnpj_Cliente)
                .Column("cnpj_cliente")
                .Length(TamanhoCampo<PDV_Operacao_Pdv>.Do(x => x.Cnpj_Cliente));
            Map(x => x.Nome_Cliente)
                .Column("nome_cliente")
                .Length(TamanhoCampo<PDV_Operacao_Pdv>.Do(x => x.Nome_Cliente));
            Map(x => x.Endereco_Cliente)
                .Column("endereco_cliente")
                .Length(TamanhoCampo<PDV_Operacao_Pdv>.Do(x => x.Endereco_Cliente));
            Map(x => x.Id_Entidade_Guia)
                .Column("id_entidade_guia");
            Map(x => x.Numero_Fabricacao_Ecf)
                .Column("numero_fabricacao_ecf")
                .Length(TamanhoCampo<PDV_Operacao_Pdv>.Do(x => x.Numero_Fabricacao_Ecf));
            Map(x => x.Mf_Adicional)
                .Column("mf_adicional")
                .Length(TamanhoCampo<PDV_Operacao_Pdv>.Do(x => x.Mf_Adicional));
            Map(x => x.Tipo_Ecf)
                .Column("tipo_ecf")
                .Length(TamanhoCampo<PDV_Operacao_Pdv>.Do(x => x.Tipo_Ecf));
            Map(x => x.Marca_Ecf)
                .Column("marca_ecf")
                .Length(TamanhoCampo<PDV_Operacao_Pdv>.Do(x => x.Marca_Ecf));
            Map(x => x.Ccf)
                .Column("ccf");
            Map(x => x.Data_Hora_Inicio_Ecf)
                .Column("data_hora_inicio_ecf");
            Map(x => x.Numero_Proprietario_Ecf)
                .Column("numero_proprietario_ecf");
            Map(x => x.Modelo_Ecf)
                .Column("modelo_ecf")
                .Length(TamanhoCampo<PDV_Operacao_Pdv>.Do(x => x.Modelo_Ecf));
            Map(x => x.Id_Tabela_Preco)
                .Column("id_tabela_preco");
            Map(x => x.Situacao_Replicacao_Multiloja)
                .Column("situacao_replicacao_multiloja")
                .Not.Nullable();
            Map(x => x.Numero_Sequencial_Ecf)
                .Column("numero_sequencial_ecf")
                .Not.Nullable();            
            Map(x => x.Data_Hora_Software_Ecf)
                .Column("data_hora_software_ecf")
                .Not.Nullable();
            // Versao_Software_Ecf combines a helper-derived length with Not.Nullable, so a value
            // must be present on every save.
            Map(x => x.Versao_Software_Ecf)
                .Column("versao_software_ecf")
                .Length(TamanhoCampo<PDV_Operacao_Pdv>.Do(x => x.Versao_Software_Ecf))
                .Not.Nullable();
            Map(x => x.Chave_Nfce)
                .Column("chave_nfce")
                .Length(TamanhoCampo<PDV_Operacao_Pdv>.Do(x => x.Chave_Nfce));
            Map(x => x.Modelo_Nf)
                .Column("modelo_nf")
                .Length(TamanhoCampo<PDV_Operacao_Pdv>.Do(x => x.Modelo_Nf));
            Map(x => x.Id_Operacao_Referenciada)
                .Column("id_operacao_referenciada");
            Map(x => x.TipoFidelidade)
                .Column("tipo_fidelidade");
            Map(x => x.ValorUsadoFidelidade)
                .Column("valor_usado_fidelidade");
            // Precision 15 here allows thirteen integer digits, against ten for the precision 12
            // columns above.
            Map(x => x.Valor_Frete)
                .Column("valor_frete")
                .Precision(15).Scale(2);
            Map(x => x.Valor_Troco)
                .Column("valor_troco")
                .Precision(15).Scale(2);
            Map(x => x.Id_Local_Estoque)
                .Column("id_local_estoque");
            Map(x => x.Operacao_Apuracao)
                .Column("operacao_apuracao");
            Map(x => x.Id_Vale_Credito_Desc_Subtotal)
                .Column("id_vale_credito_desc_subtotal");
            // No precision or scale is given, so the column type is the dialect's default for the
            // property's type.
            Map(x => x.Valor_Vale_Credito_Desc_Subtotal)
                .Column("valor_vale_credito_desc_subtotal");
            Map(x => x.Email_Cliente)
                .Column("email_cliente");
            Map(x => x.Emissao_Pedido_Venda)
                .Column("emissao_pedido_venda");
            Map(x => x.Id_Vale_Credito_Compra)
                .Column("id_vale_credito_compra");
            Map(x => x.Observacoes)
                .Column("observacoes");
            Map(x => x.Codigo_Localizador_PreVenda)
                .Column("codigo_localizador_pre_venda");
            Map(x => x.Operacao_Em_Espera)
                .Column("operacao_em_espera");
            Map(x => x.Integrado_Scanntech)
                .Column("integrado_scanntech");
            Map(x => x.Valor_Desconto_Subtotal_Scanntech)
                .Column("valor_desconto_subtotal_scanntech")
                .Precision(12).Scale(2);
            // Each References is a many-to-one through the named foreign key column. Usuario and
            // Filial are Not.Nullable, so both must be set before an operation is saved.
            References(x => x.Usuario)
                .Column("id_usuario")
                .Not.Nullable();
            References(x => x.Usuario_Vendedor)
                .Column("id_usuario_vendedor");
            References(x => x.Filial)
                .Column("id_filial")
                .Not.Nullable();            
            // Cliente, Usuario_Vendedor and the remaining references are optional. A null leaves
            // the column empty.
            References(x => x.Cliente)
                .Column("id_entidade");
            // Nota_Fiscal and Nota_Fiscal_Apos_Operacao are separate foreign keys, so an operation
            // can point at two different invoice rows.
            References(x => x.Nota_Fiscal)
                .Column("id_nota_fiscal");
            References(x => x.Entidade_Dependente)
                .Column("id_entidade_dependente");            
            References(x => x.Usuario_Cancelamento)
                .Column("id_usuario_cancelamento");
            References(x => x.Nota_Fiscal_Apos_Operacao)
                .Column("id_nota_fiscal_apos_operacao");
            
            // Inverse makes the item side own id_operacao, so this collection issues no key
            // updates of its own. Cascade.AllDeleteOrphan carries save, update and delete from the
            // operation to its items, and deletes any item removed from ItensOperacao.
            HasMany(x => x.ItensOperacao)
                    .KeyColumns.Add("id_operacao")
                    .Inverse()
                    .Cascade.AllDeleteOrphan();                        
        }
    }
}
