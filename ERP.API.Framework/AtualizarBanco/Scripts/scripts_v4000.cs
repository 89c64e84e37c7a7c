using System.Collections.Generic;
using System.Linq;

namespace ERP.API.Framework.AtualizarBanco.Scripts
{
    /// <summary>
    /// The IDs rise through the list from 2220 to 2521, with gaps such as 2242 and 2248, so the ID
    /// of an entry and its position in the list are not interchangeable.
    /// </summary>
    public class Scripts_v4000 : ScriptVersao
    {
        public Scripts_v4000() : base("4.0.0.0")
        {

        }


        /// <summary>
        /// Calls Add on the inherited _scripts field once per change, in the order written, and
        /// returns that same field. Nothing here clears _scripts first, so a second call on the
        /// same instance appends every entry again after the first set. The SQL strings are never
        /// parsed, checked or executed in this method; they are only stored.
        /// </summary>
        public override IList<ScriptMV> RetornaScripts()
        {
            // Adds a nullable codigo_importacao column to produto_fornecedor. No default is given,
            // so existing rows hold NULL in it, as with most ADD entries in this list.
            _scripts.Add(new ScriptMV { ID = 2220, SQL = "ALTER TABLE produto_fornecedor ADD codigo_importacao varchar(100)" });
            // Adds id_usuario_cadastro together with an inline named foreign key to
            // usuario(id_usuario). SQL Server requires a foreign key column to have the same type
            // as the key it references, so this smallint has to stay in step with
            // usuario.id_usuario.
            _scripts.Add(new ScriptMV { ID = 2221, SQL = @"alter table agendamento_profissional_ausente add id_usuario_cadastro smallint 
                        constraint fk_usuario_cadastro foreign key (id_usuario_cadastro) references usuario(id_usuario)" });
            // Same shape as 2221 for id_usuario_desmarque. Constraint names are objects in the
            // schema and must be unique there, so later entries cannot reuse fk_usuario_cadastro
            // or fk_usuario_desmarque.
            _scripts.Add(new ScriptMV { ID = 2222, SQL = @"alter table agendamento_profissional_ausente add id_usuario_desmarque smallint
                        constraint fk_usuario_desmarque foreign key (id_usuario_desmarque) references usuario(id_usuario)" });
            // Permission entries follow one pattern. First a row goes into permissao_acesso with a
            // dotted text id under its parent, here '106.2' under parent 106. Then a separate
            // entry grants that id to id_perfil_usuario 1 with a NULL id_valor_permissao_acesso.
            // The grant repeats the id as text, so both strings must match exactly.
            _scripts.Add(new ScriptMV { ID = 2223, SQL = @"insert into permissao_acesso
                       (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('106.2', 'AppRelFluxoCaixaFin', 'Fluxo de Caixa', 1, 10, 106, 1)" });
            // Grants '106.2' from 2223 to profile 1. It is placed right after the entry that
            // creates the row it names.
            _scripts.Add(new ScriptMV { ID = 2224, SQL = "insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '106.2', NULL)" });
            // Second child of 106. It shares sequencia 1 with '106.2', so sequencia alone does not
            // put these siblings in a unique order.
            _scripts.Add(new ScriptMV { ID = 2225, SQL = @"insert into permissao_acesso
                       (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('106.3', 'AppRelFinExtratoEntidade', 'Extrato por Entidade', 1, 10, 106, 1)" });
            _scripts.Add(new ScriptMV { ID = 2226, SQL = "insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '106.3', NULL)" });
            // One entry holds two INSERT statements with no separator between them, which T-SQL
            // accepts. Both rows go into parameter group 2. The first key's allowed codes, 0 and
            // 1, are spelled out in its own description text.
            _scripts.Add(new ScriptMV { ID = 2227, SQL = @"INSERT INTO parametro (chave, id_parametro_grupo, descricao, valor) 
                        VALUES ('tipo_pagamento_padrao_nf', 2, 'Tipo de pagamento padrão da nota fiscal. Será incluido automáticamente nos meios de pagamento da nota. 0 - Pagamento a Vista, 1 - Pagamento a Prazo.', '')
                        
                        INSERT INTO parametro (chave, id_parametro_grupo, descricao, valor) 
                        VALUES ('finalizador_pagamento_padrao_nf', 2, 'Finalizador padrão para incluir o pagamento automático na nota fiscal. Ex: Dinheiro', '')" });
            // Sets tipo_Etiqueta to 1 on every row of etiquetas_termicas. There is no WHERE
            // clause, so any earlier value is overwritten.
            _scripts.Add(new ScriptMV { ID = 2228, SQL = "update etiquetas_termicas set tipo_Etiqueta = 1" });
            // Runs two independent updates. The first clears condicoes for the synchronization map
            // row with id_tabela 3. The second writes 1 into tipo_utilizacao only where it is
            // still NULL, so operator rows that already have a value keep it.
            _scripts.Add(new ScriptMV { ID = 2229, SQL = @"update sincro_pdv_mapa_tabelas set condicoes = '' where id_tabela = 3
                        update operadora_cartao set tipo_utilizacao = 1 where tipo_utilizacao is null" });
            // Writes versao = 4 to every configuracao_filial row, whatever value it held before.
            _scripts.Add(new ScriptMV { ID = 2230, SQL = "update configuracao_filial set versao = 4" });
            // Removes product synonym rows whose codigo_barras is the literal text 'SEM GTIN'.
            // 2232 removes the same literal from vinculo_item_xml_produto.
            _scripts.Add(new ScriptMV { ID = 2231, SQL = "DELETE FROM produto_sinonimo where codigo_barras = 'SEM GTIN'" });
            _scripts.Add(new ScriptMV { ID = 2232, SQL = "DELETE FROM vinculo_item_xml_produto where codigo_item_xml = 'SEM GTIN' " });
            // Adds id_ordem_servico to nota_fiscal_edicao as a nullable int. The foreign key is
            // added by the next entry, once the column exists.
            _scripts.Add(new ScriptMV { ID = 2233, SQL = "alter table nota_fiscal_edicao add id_ordem_servico int" });
            // WITH CHECK makes SQL Server validate existing rows against the new key and mark the
            // constraint as trusted. Because 2233 has just added the column, every row holds NULL
            // there, and NULL values pass a foreign key check.
            _scripts.Add(new ScriptMV { ID = 2234, SQL = @"alter table nota_fiscal_edicao with check add constraint fk_nota_fiscal_edicao_id_ordem_servico
                        foreign key(id_ordem_servico)
                        references ordem_servico(id_ordem_servico)" });
            // Adds a 100-character column on produto and a matching column on nfe_item in one
            // entry. Both are nullable and neither is backfilled.
            _scripts.Add(new ScriptMV { ID = 2235, SQL = @"alter table produto add descricao_anp varchar(100)
                        alter table nfe_item add Prod_Comb_DescProdANP varchar(100)" });
            // Adds a nullable id_ordem_servico to operacao_pdv and to its companion table. Neither
            // column gets a foreign key here, unlike the one on nota_fiscal_edicao in 2234.
            _scripts.Add(new ScriptMV { ID = 2236, SQL = @"alter table operacao_pdv add id_ordem_servico int;
                        alter table dravator_operacao_pdv add id_ordem_servico int;" });
            // decimal(15, 4) keeps 4 digits after the point and up to 11 before it, so
            // 12345678901.1234 is the widest value it can hold.
            _scripts.Add(new ScriptMV { ID = 2237, SQL = @"ALTER TABLE produto add unidade_tributavel varchar(10)
                        ALTER TABLE produto add quantidade_tributavel decimal(15, 4)" });
            // Adds four fuel-related columns to produto and the four matching columns to nfe_item
            // with the same precisions. decimal(7,4) allows up to 999.9999, and decimal(15,2)
            // allows 13 integer digits.
            _scripts.Add(new ScriptMV { ID = 2238, SQL = @"alter table produto add percentual_glp decimal(7,4)
                        alter table produto add percentual_gnn decimal(7,4)
                        alter table produto add percentual_gni decimal(7,4)
                        alter table produto add valor_partida decimal(15,2)

                        alter table nfe_item add Prod_Comb_PercGLP decimal(7,4)
                        alter table nfe_item add Prod_Comb_PercGNN decimal(7,4)
                        alter table nfe_item add Prod_Comb_PercGNI decimal(7,4)
                        alter table nfe_item add Prod_Comb_ValorPartida decimal(15,2)" });
            // Creates pagamento_pedido_venda with an identity key that starts at 1 and steps by 1.
            // id_pedido_venda is NOT NULL and tied to pedido_venda, so each payment row must point
            // at an existing order. id_operadora_cartao may be NULL, and a NULL skips that foreign
            // key check.
            _scripts.Add(new ScriptMV { ID = 2239, SQL = @"create table pagamento_pedido_venda (
                        id_pagamento_pedido_venda int identity(1,1) not null,
                        id_pedido_venda int not null,
                        id_operadora_cartao smallint,
                        indicador_pagamento smallint not null,
                        meio_pagamento smallint not null,
                        valor_pagamento decimal(15,2),
                        tipo_integracao smallint,
                        cnpj_credenciadora_cartao varchar(14),                        
                        codigo_autorizacao varchar(30),
                        gerar_fatura_nf bit,
                        pago bit,
                        data_vencimento datetime,
                        primary key (id_pagamento_pedido_venda),
                        CONSTRAINT fk_pag_pedido_venda FOREIGN KEY (id_pedido_venda) REFERENCES pedido_venda(id_pedido_venda),
                        CONSTRAINT fk_pag_pag_ped_oper_cartao FOREIGN KEY (id_operadora_cartao) REFERENCES operadora_cartao(id_operadora_cartao))" });
            // Adds indicador_presenca to both the editing table and nota_fiscal. 2243 backfills it
            // on nota_fiscal only, so nota_fiscal_edicao rows stay NULL.
            _scripts.Add(new ScriptMV { ID = 2240, SQL = @"alter table nota_fiscal_edicao add indicador_presenca smallint;
                        alter table nota_fiscal add indicador_presenca smallint;" });
            // Adds origem_produto to regra_tributacao_estado. 2357 later lists this column in the
            // synchronization mapping for id_tabela 39.
            _scripts.Add(new ScriptMV { ID = 2241, SQL = @"ALTER TABLE regra_tributacao_estado ADD origem_produto smallint" });
            // Backfills indicador_presenca by document model: models 1 and 2 get 9, models 8 and
            // 10 get 1, and every other model keeps NULL. It needs the column from 2240 to exist
            // already.
            _scripts.Add(new ScriptMV { ID = 2243, SQL = @"Update nota_fiscal set indicador_presenca = 9 where id_modelo_documento_fiscal in (1, 2)
                        Update nota_fiscal set indicador_presenca = 1 where id_modelo_documento_fiscal in (8, 10)" });
            // Drops the primary key of regra_tributacao_estado without knowing its name. The name
            // is read from sysobjects, where xtype is 'PK' and the parent is that table, and
            // REPLACE splices it into the command text, which EXEC then runs. If the table has no
            // primary key, the subquery yields NULL, REPLACE returns NULL, and @SQL ends up NULL.
            // This has to run before 2246, because a table holds at most one primary key.
            _scripts.Add(new ScriptMV { ID = 2244, SQL = @"DECLARE @SQL VARCHAR(4000)
                        SET @SQL = 'ALTER TABLE regra_tributacao_estado DROP CONSTRAINT |ConstraintName| '

                        SET @SQL = REPLACE(@SQL, '|ConstraintName|', ( SELECT   name
                                                                       FROM     sysobjects
                                                                       WHERE    xtype = 'PK'
                                                                                AND parent_obj = OBJECT_ID('regra_tributacao_estado')
                                                                     ))

                        EXEC (@SQL)" });
            // Adds an identity column as the new key. SQL Server numbers existing rows as it adds
            // the column, so NOT NULL succeeds even on a table that already has data.
            _scripts.Add(new ScriptMV { ID = 2245, SQL = "ALTER TABLE regra_tributacao_estado ADD id_regra_tributacao_estado int identity(1,1) not null;" });
            // Names the new key pk_regra_tributacao_estado, so later code can drop it by name
            // instead of looking it up as 2244 does.
            _scripts.Add(new ScriptMV { ID = 2246, SQL = "ALTER TABLE regra_tributacao_estado ADD CONSTRAINT pk_regra_tributacao_estado Primary key (id_regra_tributacao_estado)" });
            // Adds operacao_nop. 2249 fills it, and 2302 then selects NOP rows with operacao_nop =
            // 5.
            _scripts.Add(new ScriptMV { ID = 2247, SQL = "ALTER TABLE nop ADD operacao_nop smallint;" });
            // Derives operacao_nop from the first character of codigo_nop, converted implicitly to
            // smallint. For example, a codigo_nop of '5102' gives '5', so 5 is stored. A first
            // character that is not a digit raises a conversion error and stops the update, and a
            // NULL code leaves NULL.
            _scripts.Add(new ScriptMV { ID = 2249, SQL = "update nop set operacao_nop = substring(codigo_nop, 1,1)" });
            // Adds two nullable NOP ids to configuracao_empresa without foreign keys. 2329 later
            // copies id_nop_compra_icms_normal into each branch's id_nop_compra_geral.
            _scripts.Add(new ScriptMV { ID = 2250, SQL = @"ALTER TABLE configuracao_empresa ADD id_nop_compra_icms_normal smallint
                        ALTER TABLE configuracao_empresa ADD id_nop_compra_icms_st smallint" });
            // Writes the bracketed [dbo].[parametro], which is the same table the unbracketed
            // inserts target. The group id is passed as the quoted literal '3', where 2227 passes
            // a bare number.
            _scripts.Add(new ScriptMV { ID = 2251, SQL = @"INSERT INTO [dbo].[parametro] ([chave] ,[id_parametro_grupo] ,[descricao] ,[valor])
                        VALUES ('id_regra_fidelidade_padrao','3' ,'Id da regra de fidelidade padrão. Sempre que um cliente for cadastrados e o programa de fidelidade estiver ativo, esta regra será usada como padrão' ,'')" });
            // Adds seven nullable descriptive columns to plano_de_contas in one entry. None of
            // them is filled here.
            _scripts.Add(new ScriptMV { ID = 2252, SQL = @"ALTER TABLE plano_de_contas ADD data_hora_cadastro datetime;
                        ALTER TABLE plano_de_contas ADD tipo_natureza_conta smallint;
                        ALTER TABLE plano_de_contas ADD indicador_conta smallint;
                        ALTER TABLE plano_de_contas ADD nivel smallint;
                        ALTER TABLE plano_de_contas ADD codigo_conta varchar(255);
                        ALTER TABLE plano_de_contas ADD codigo_conta_referenciado_rfb varchar(60);
                        ALTER TABLE plano_de_contas ADD cnpj_estabelecimento varchar(14); " });
            // Defines '1.1.1' and gives its parent as the bare literal 1.1. Later entries quote
            // the parent instead, such as '107' in 2337.
            _scripts.Add(new ScriptMV { ID = 2253, SQL = @"insert into permissao_acesso
                       (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('1.1.1', 'FncEntidadesComercial', 'Alterar comercial Entidade', 1, 10, 1.1, 1)" });
            // Grants '1.1.1' to profile 1, right after its definition in 2253.
            _scripts.Add(new ScriptMV { ID = 2254, SQL = "insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '1.1.1', NULL)" });
            // Rewrites tipo_origem_emissao from 0 to 1. Rows holding any other value, including
            // NULL, are left as they are.
            _scripts.Add(new ScriptMV { ID = 2255, SQL = "update nota_fiscal set tipo_origem_emissao = 1 where tipo_origem_emissao = 0" });
            // Adds Id_Forma_Pagamento and ties it to nfe_forma_pagamento(Id) within the same
            // entry. The int column has to match the type of that key.
            _scripts.Add(new ScriptMV { ID = 2256, SQL = @"ALTER TABLE nfe_duplicata ADD Id_Forma_Pagamento int;
                        ALTER TABLE nfe_duplicata ADD CONSTRAINT fk_nfe_forma_pagamento 
                        FOREIGN KEY (Id_Forma_Pagamento) REFERENCES nfe_forma_pagamento(Id)" });
            // Adds the unit sigla columns and the taxable quantity column to grade_pedido_venda.
            // 2258 and 2259 fill them.
            _scripts.Add(new ScriptMV { ID = 2257, SQL = @"ALTER TABLE grade_pedido_venda ADD sigla_unidade_logistica varchar(10);
                        ALTER TABLE grade_pedido_venda ADD quantidade_tributavel decimal(12,3);
                        ALTER TABLE grade_pedido_venda ADD sigla_unidade_logistica_tributavel varchar(10);" });
            // Copies quantidade into quantidade_tributavel for every row, so the taxable quantity
            // starts out equal to the commercial one. If this UPDATE shared a batch with the ADD
            // in 2257, SQL Server would reject the new column name at compile time.
            _scripts.Add(new ScriptMV { ID = 2258, SQL = "UPDATE grade_pedido_venda SET quantidade_tributavel = quantidade;" });
            // An UPDATE with FROM and an alias. Both new sigla columns take the sigla of the
            // product's unit, found through produto.id_unidade_medida. Rows whose product or unit
            // finds no match are dropped by the inner joins and keep NULL.
            _scripts.Add(new ScriptMV { ID = 2259, SQL = @"UPDATE gpv 
                          SET sigla_unidade_logistica = un.sigla, sigla_unidade_logistica_tributavel = un.sigla
                        from grade_pedido_venda gpv
                          INNER JOIN produto pd ON gpv.id_produto = pd.id_produto
                          INNER JOIN unidade_medida un ON un.id_unidade_medida = pd.id_unidade_medida" });
            // Adds a nullable id_pedido_venda to consignacao_venda without a foreign key.
            _scripts.Add(new ScriptMV { ID = 2260, SQL = "ALTER TABLE consignacao_venda ADD id_pedido_venda int" });
            // Seeds tamanho_fonte_lista_itens in group 5 with the value '12'. The description
            // gives the unit as pt.
            _scripts.Add(new ScriptMV { ID = 2261, SQL = @"INSERT INTO [dbo].[parametro] ([chave] ,[id_parametro_grupo] ,[descricao] ,[valor])
                        VALUES ('tamanho_fonte_lista_itens','5' ,'Tamanho da fonte do grid de lista de itens do Faturamento. Medida em unidade pt' ,'12')" });
            // Adds the taxable net unit price at decimal(13,3). 2283 later widens it to
            // decimal(14,6).
            _scripts.Add(new ScriptMV { ID = 2262, SQL = "ALTER TABLE item_pedido_venda ADD valor_unitario_liquido_tributavel decimal(13,3)" });
            // Initializes the new column from valor_unitario_com_desconto on every item row.
            _scripts.Add(new ScriptMV { ID = 2263, SQL = "update item_pedido_venda set valor_unitario_liquido_tributavel = valor_unitario_com_desconto" });
            // Adds valor_unitario_tributavel to both invoice item tables at decimal(13,3). 2266
            // fills them, and 2282 widens both.
            _scripts.Add(new ScriptMV { ID = 2264, SQL = @"ALTER TABLE item_nota_fiscal_edicao ADD valor_unitario_tributavel decimal(13,3);
                        ALTER TABLE item_nota_fiscal ADD valor_unitario_tributavel decimal(13,3);" });
            // Adds id_conta to produto and constrains it to plano_de_contas(id_conta) in the
            // statement right after.
            _scripts.Add(new ScriptMV { ID = 2265, SQL = @"ALTER TABLE produto ADD id_conta int;
                        ALTER TABLE produto ADD CONSTRAINT fk_produto_conta foreign key (id_conta) references plano_de_contas(id_conta)" });
            // Computes the taxable unit price as valor_unitario × quantidade_primaria ÷
            // quantidade_secundaria on both item tables. For example, a unit price of 2.50 with
            // primary quantity 12 and secondary quantity 1 gives 30.000. A NULL in any operand
            // yields NULL. A quantidade_secundaria of 0 raises a divide-by-zero error under SQL
            // Server's default settings and ends the statement.
            _scripts.Add(new ScriptMV { ID = 2266, SQL = @"update item_nota_fiscal_edicao set valor_unitario_tributavel = 
                        (item_nota_fiscal_edicao.valor_unitario * item_nota_fiscal_edicao.quantidade_primaria) / item_nota_fiscal_edicao.quantidade_secundaria;

                        update item_nota_fiscal set valor_unitario_tributavel = 
                        (item_nota_fiscal.valor_unitario * item_nota_fiscal.quantidade_primaria) / item_nota_fiscal.quantidade_secundaria;" });
            // Adds usuario_caixa_vendedor as a nullable BIT. 2268 registers it in the
            // synchronization map under id_tabela 29.
            _scripts.Add(new ScriptMV { ID = 2267, SQL = "ALTER TABLE configuracao_filial ADD usuario_caixa_vendedor BIT;" });
            // Each mapping row gives the column the same local and remote name, uses tipo_dados 1,
            // and leaves all three literal value columns NULL. Later mapping entries follow this
            // shape.
            _scripts.Add(new ScriptMV { ID = 2268, SQL = @"insert into sincro_pdv_mapa_colunas
                        (id_tabela, nome_coluna_local, tipo_dados, nome_coluna_remota, valor_literal_texto, valor_literal_numerico, valor_literal_data_hora)
                        VALUES (29, 'usuario_caixa_vendedor', 1, 'usuario_caixa_vendedor', NULL, NULL, NULL)" });
            // Defines '10.9' under parent 10 in application 2 with sequencia 9. Its grant follows
            // in 2270.
            _scripts.Add(new ScriptMV { ID = 2269, SQL = @"insert into permissao_acesso
                       (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('10.9', 'FncAtributosProdutos', 'Atributos de produtos', 1, 2, 10, 9)" });
            // Grants '10.9' to profile 1.
            _scripts.Add(new ScriptMV { ID = 2270, SQL = @"insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '10.9', NULL)" });
            // Follows 2269 with id '10.10' and sequencia 10. As text, '10.10' is a different key
            // from '10.1', so these dotted ids are compared as strings, not numbers.
            _scripts.Add(new ScriptMV { ID = 2271, SQL = @"insert into permissao_acesso
                       (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('10.10', 'FncImprimirEtiquetas', 'Impressão de etiqueas térmicas', 1, 2, 10, 10)" });
            // Grants '10.10' to profile 1.
            _scripts.Add(new ScriptMV { ID = 2272, SQL = @"insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '10.10', NULL)" });
            // Defines top-level entry '85'. Its parent is NULL and its sequencia equals its id.
            _scripts.Add(new ScriptMV { ID = 2273, SQL = @"insert into permissao_acesso
                       (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('85', 'AppConfiguracaoEtiquetas', 'Configuração de etiqueas térmicas', 1, 7, NULL, 85)" });
            // Grants '85' to profile 1.
            _scripts.Add(new ScriptMV { ID = 2274, SQL = @"insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '85', NULL)" });
            // Defines '108.5' with a NULL parent and sequencia 108, so for this row the stored
            // parent column and the id prefix do not agree.
            _scripts.Add(new ScriptMV { ID = 2275, SQL = @"insert into permissao_acesso
                       (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('108.5', 'AppRelConsignacao', 'Relatório de Consignação de Vendas', 1, 10, NULL, 108)" });
            // Grants '108.5' to profile 1.
            _scripts.Add(new ScriptMV { ID = 2276, SQL = @"insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '108.5', NULL)" });
            // Defines '10.11' with a NULL parent and sequencia 10, the same sequencia value as
            // '10.10' in 2271.
            _scripts.Add(new ScriptMV { ID = 2277, SQL = @"insert into permissao_acesso
                       (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('10.11', 'FncProdutoOutrasFuncoes', 'Outras funções de cadastros de produto', 1, 2, NULL, 10)" });
            // Grants '10.11' to profile 1.
            _scripts.Add(new ScriptMV { ID = 2278, SQL = @"insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '10.11', NULL)" });
            // Adds produto.id_nop_venda with a foreign key to nop(id_nop). 2302 later fills it
            // according to each product's tax rule.
            _scripts.Add(new ScriptMV { ID = 2279, SQL = @"alter table produto add id_nop_venda smallint;
                        alter table produto add constraint fk_produto_nop_venda 
                        foreign key (id_nop_venda) references nop (id_nop)" });
            // Groups two unrelated changes in one entry: PIS and COFINS revenue-nature codes on
            // produto, and an id_conta foreign key on nop pointing to plano_de_contas.
            _scripts.Add(new ScriptMV { ID = 2280, SQL = @"alter table produto add natureza_receita_pis varchar(10);
                        alter table produto add natureza_receita_cofins varchar(10);
                        ALTER TABLE nop ADD id_conta int;
                        ALTER TABLE nop ADD CONSTRAINT fk_nop_conta foreign key (id_conta) references plano_de_contas(id_conta);" });
            // Widens valor_unitario_tributavel on both item tables from decimal(13,3) to
            // decimal(14,6). The scale rises from 3 to 6 while the integer digits drop from 10 to
            // 8. Any stored value above 99999999.999999 would overflow the conversion and make the
            // ALTER fail.
            _scripts.Add(new ScriptMV { ID = 2282, SQL = @"alter table item_nota_fiscal_edicao alter column valor_unitario_tributavel decimal(14,6)
                        alter table item_nota_fiscal alter column valor_unitario_tributavel decimal(14,6)" });
            // Applies the same widening to the net taxable unit price in item_pedido_venda, with
            // the same limit of 8 integer digits.
            _scripts.Add(new ScriptMV { ID = 2283, SQL = "alter table item_pedido_venda alter column valor_unitario_liquido_tributavel decimal(14,6)" });
            // Adds percentual_multa to configuracao_boleto as decimal(12,2).
            _scripts.Add(new ScriptMV { ID = 2284, SQL = "alter table configuracao_boleto add percentual_multa decimal(12,2)" });
            // Sets percentual_multa to 0 on every boleto configuration, so existing rows do not
            // keep NULL.
            _scripts.Add(new ScriptMV { ID = 2285, SQL = "update configuracao_boleto set percentual_multa = 0" });
            // Adds id_nop to item_ordem_servico and links it to nop within the same entry.
            _scripts.Add(new ScriptMV { ID = 2286, SQL = @"ALTER TABLE item_ordem_servico ADD id_nop smallint;
                        ALTER TABLE item_ordem_servico ADD CONSTRAINT fk_item_ordem_servico_nop
                        FOREIGN KEY (id_nop) REFERENCES nop(id_nop);
" });
            // Adds id_endereco_estoque as a plain column. The next entry constrains it.
            _scripts.Add(new ScriptMV { ID = 2287, SQL = "ALTER TABLE grade_pedido_venda ADD id_endereco_estoque int;" });
            // Adds the constraint fk_endereco_estoque with WITH CHECK. It passes because every row
            // still holds NULL in the column from 2287.
            _scripts.Add(new ScriptMV { ID = 2288, SQL = @"ALTER TABLE grade_pedido_venda with check ADD CONSTRAINT fk_endereco_estoque
                        FOREIGN KEY (id_endereco_estoque)
                        REFERENCES endereco_estoque(id_endereco_estoque);" });
            // Adds tipo_nota_fiscal to both invoice tables. The operacao table created in 2427
            // also has a column with this name.
            _scripts.Add(new ScriptMV { ID = 2289, SQL = @"ALTER TABLE nota_fiscal_edicao ADD tipo_nota_fiscal smallint;
                        ALTER TABLE nota_fiscal ADD tipo_nota_fiscal smallint;" });
            // Defines '14.11' under parent 14 in application 3, then grants it in 2291.
            _scripts.Add(new ScriptMV { ID = 2290, SQL = @"insert into permissao_acesso
                       (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('14.11', 'FncAlterarVendedorPadrao', 'Alterar vendedor padrão da entidade', 1, 3, 14, 11)" });
            // Grants '14.11' to profile 1.
            _scripts.Add(new ScriptMV { ID = 2291, SQL = @"insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '14.11', NULL)" });
            // Adds tipo_plano_conta to plano_de_contas.
            _scripts.Add(new ScriptMV { ID = 2292, SQL = @"alter table plano_de_contas add tipo_plano_conta smallint;" });
            // Sets tipo_plano_conta to 1 on every account row right after 2292 adds the column.
            _scripts.Add(new ScriptMV { ID = 2293, SQL = @"update plano_de_contas set tipo_plano_conta = 1;" });
            // Adds a six-character NOP code column to nfe_item.
            _scripts.Add(new ScriptMV { ID = 2294, SQL = @"alter table nfe_item add Lansazo_CodigoNop varchar(6);" });
            // Adds PIS, COFINS and IPI tax-situation ids, rates and revenue-nature codes to nop.
            // decimal(5,2) caps each rate at 999.99. The three foreign keys follow in 2296–2298.
            _scripts.Add(new ScriptMV { ID = 2295, SQL = @"alter table nop add id_situacao_tributaria_pis smallint;
                        alter table nop add id_situacao_tributaria_cofins smallint;
                        alter table nop add id_situacao_tributaria_ipi smallint;
                        alter table nop add aliquota_pis decimal(5,2);
                        alter table nop add aliquota_cofins decimal(5,2);
                        alter table nop add aliquota_ipi decimal(5,2);
                        alter table nop add cod_nat_receita_pis varchar(10);
                        alter table nop add cod_nat_receita_cofins varchar(10);" });
            // Adds the first of three WITH CHECK keys from nop to the tax-situation tables. They
            // pass validation because every nop row holds NULL in the columns just added.
            _scripts.Add(new ScriptMV { ID = 2296, SQL = @"ALTER TABLE nop with check ADD CONSTRAINT fk_cst_pis
                        FOREIGN KEY (id_situacao_tributaria_pis)
                        REFERENCES situacao_tributaria_pis(id_situacao_tributaria_pis);" });
            // Adds the COFINS counterpart of 2296, pointing at situacao_tributaria_cofins.
            _scripts.Add(new ScriptMV { ID = 2297, SQL = @"ALTER TABLE nop with check ADD CONSTRAINT fk_cst_cofins
                        FOREIGN KEY (id_situacao_tributaria_cofins)
                        REFERENCES situacao_tributaria_cofins(id_situacao_tributaria_cofins);" });
            // Adds the IPI counterpart, pointing at situacao_tributaria_ipi.
            _scripts.Add(new ScriptMV { ID = 2298, SQL = @"ALTER TABLE nop with check ADD CONSTRAINT fk_cst_ipi
                        FOREIGN KEY (id_situacao_tributaria_ipi)
                        REFERENCES situacao_tributaria_ipi(id_situacao_tributaria_ipi);" });
            // Adds a NOP id for incoming transfers and constrains it to nop(id_nop) in one entry.
            // 2300 does the same for outgoing transfers, and 2329 copies both down to each branch.
            _scripts.Add(new ScriptMV { ID = 2299, SQL = @"ALTER TABLE configuracao_empresa ADD id_nop_transferencia_entrada smallint 
                        ALTER TABLE configuracao_empresa ADD CONSTRAINT fk_nop_transf_entrada 
                        FOREIGN KEY (id_nop_transferencia_entrada) REFERENCES nop(id_nop)" });
            // Adds the outgoing-transfer counterpart of 2299, with its own constraint name
            // fk_nop_transf_saida.
            _scripts.Add(new ScriptMV { ID = 2300, SQL = @"ALTER TABLE configuracao_empresa ADD id_nop_transferencia_saida smallint 
                        ALTER TABLE configuracao_empresa ADD CONSTRAINT fk_nop_transf_saida 
                        FOREIGN KEY (id_nop_transferencia_saida) REFERENCES nop(id_nop) " });
            // Assigns tax rule 1 or 2 to NOP rows according to their CFOP, only where
            // id_regra_tributacao is still NULL, so a rule already set is kept. A NOP whose CFOP
            // is not listed keeps NULL.
            _scripts.Add(new ScriptMV { ID = 2301, SQL = @"
                        UPDATE nop SET id_regra_tributacao = 1 WHERE id_cfop = 5102 and id_regra_tributacao is null;
                        UPDATE nop SET id_regra_tributacao = 1 WHERE id_cfop = 6102 and id_regra_tributacao is null;
                        UPDATE nop SET id_regra_tributacao = 2 WHERE id_cfop = 5403 and id_regra_tributacao is null;
                        UPDATE nop SET id_regra_tributacao = 2 WHERE id_cfop = 6403 and id_regra_tributacao is null;
                        UPDATE nop SET id_regra_tributacao = 2 WHERE id_cfop = 5405 and id_regra_tributacao is null; " });
            // Picks a sales NOP for each product that has a row in regra_tributacao_produto. Rule
            // 1 takes a NOP with CFOP 5102, rule 1 and operacao_nop 5. Rule 2 takes CFOP 5405,
            // rule 2 and operacao_nop 5. Any other rule takes some NOP with that same rule and
            // operacao_nop 5. TOP 1 without ORDER BY returns an unspecified matching row, and no
            // match stores NULL. Products without a rule row are untouched. This relies on 2249
            // and 2301 having run.
            _scripts.Add(new ScriptMV { ID = 2302, SQL = @"UPDATE produto SET id_nop_venda = 
                        (
	                        CASE 
		                        WHEN rtp.id_regra_tributacao = 1 THEN (select top 1 id_nop from nop where id_cfop = 5102 and id_regra_tributacao = 1 and operacao_nop = 5)
		                        WHEN rtp.id_regra_tributacao = 2 THEN (select top 1 id_nop from nop where id_cfop = 5405 and id_regra_tributacao = 2 and operacao_nop = 5)
		                        ELSE 
		                        (
			                        SELECT TOP 1 id_nop 
			                        FROM nop n 
			                        LEFT JOIN regra_tributacao rt ON n.id_regra_tributacao = rt.id_regra_tributacao
	                                WHERE rt.id_regra_tributacao = rtp.id_regra_tributacao AND operacao_nop = 5
		                        ) 
	                        END
                        )
                        FROM  produto pd
                        INNER JOIN regra_tributacao_produto rtp ON rtp.id_produto = pd.id_produto
                        WHERE rtp.id_produto = pd.id_produto " });
            // Adds valor_total_custos at decimal(14,6), the precision that 2282 and 2283 chose for
            // unit prices.
            _scripts.Add(new ScriptMV { ID = 2303, SQL = "ALTER TABLE item_pedido_venda ADD valor_total_custos decimal(14,6);" });
            // Adds a deduction value to each NFS-e item and a total deduction to its header, both
            // decimal(13,2). 2305 adds the same column on item_nota_fiscal_servico.
            _scripts.Add(new ScriptMV { ID = 2304, SQL = @"ALTER TABLE GRS_NFSe_Item ADD valor_deducao decimal(13,2)
                        ALTER TABLE GRS_NFSe ADD tot_valor_deducao decimal(13,2)" });
            // Adds the deduction column to the service invoice item table at the same
            // decimal(13,2).
            _scripts.Add(new ScriptMV { ID = 2305, SQL = "ALTER TABLE item_nota_fiscal_servico ADD valor_deducao decimal(13,2)" });
            // Folds surcharge and discount into valor_total on every service order item, so 100.00
            // + 5.00 − 10.00 becomes 95.00. Running it again would apply the adjustment a second
            // time. A NULL in any of the three columns sets valor_total to NULL.
            _scripts.Add(new ScriptMV { ID = 2306, SQL = "UPDATE item_ordem_servico SET valor_total = valor_total + valor_acrescimo_total - valor_desconto_total" });
            // Adds a nullable bit column to nfe.
            _scripts.Add(new ScriptMV { ID = 2307, SQL = "ALTER TABLE nfe ADD Lansazo_Reajustar_Precos bit" });
            // Adds permitir_fechamento_cego_pdv as a nullable BIT on configuracao_filial.
            _scripts.Add(new ScriptMV { ID = 2308, SQL = "ALTER TABLE configuracao_filial ADD permitir_fechamento_cego_pdv BIT;" });
            // Sets the flag to 1 on every branch. 2336 later writes 0 to the same column on all
            // rows, so once both have run the stored value is 0.
            _scripts.Add(new ScriptMV { ID = 2309, SQL = "UPDATE configuracao_filial SET permitir_fechamento_cego_pdv = 1;" });
            // Maps the new flag under id_tabela 29, the same id that 2268 used for
            // usuario_caixa_vendedor.
            _scripts.Add(new ScriptMV { ID = 2310, SQL = @"insert into sincro_pdv_mapa_colunas
                        (id_tabela, nome_coluna_local, tipo_dados, nome_coluna_remota, valor_literal_texto, valor_literal_numerico, valor_literal_data_hora)
                        VALUES (29, 'permitir_fechamento_cego_pdv', 1, 'permitir_fechamento_cego_pdv', NULL, NULL, NULL)" });
            // Entries 2311 to 2328 follow one pattern: a new NOP column is added to
            // configuracao_filial in one entry and given its named foreign key to nop(id_nop) in
            // the next. There are nine such columns, and 2329 fills all nine.
            _scripts.Add(new ScriptMV { ID = 2311, SQL = "ALTER TABLE configuracao_filial add id_nop_venda_geral smallint;" });
            // WITH CHECK validates existing rows, and the check passes because the column is NULL
            // everywhere at this point.
            _scripts.Add(new ScriptMV { ID = 2312, SQL = @"ALTER TABLE configuracao_filial with check ADD CONSTRAINT fk_nop_venda_geral
                        FOREIGN KEY (id_nop_venda_geral)
                        REFERENCES nop(id_nop);" });
            // Adds the second of the nine branch NOP columns.
            _scripts.Add(new ScriptMV { ID = 2313, SQL = "ALTER TABLE configuracao_filial add id_nop_devolucao_compra smallint;" });
            // Adds the constraint fk_nop_dev_compra. Each of the nine constraints has a distinct
            // name, as schema-wide uniqueness requires.
            _scripts.Add(new ScriptMV { ID = 2314, SQL = @"ALTER TABLE configuracao_filial with check ADD CONSTRAINT fk_nop_dev_compra
                        FOREIGN KEY (id_nop_devolucao_compra)
                        REFERENCES nop(id_nop);" });
            // Adds the branch NOP column for ECF sales.
            _scripts.Add(new ScriptMV { ID = 2315, SQL = "ALTER TABLE configuracao_filial add id_nop_venda_ecf smallint;" });
            // Adds the key for id_nop_venda_ecf.
            _scripts.Add(new ScriptMV { ID = 2316, SQL = @"ALTER TABLE configuracao_filial with check ADD CONSTRAINT fk_nop_venda_ecf
                        FOREIGN KEY (id_nop_venda_ecf)
                        REFERENCES nop(id_nop);" });
            // Adds the branch NOP column for outgoing consignment.
            _scripts.Add(new ScriptMV { ID = 2317, SQL = "ALTER TABLE configuracao_filial add id_nop_saida_consignacao smallint;" });
            // Adds the key for id_nop_saida_consignacao.
            _scripts.Add(new ScriptMV { ID = 2318, SQL = @"ALTER TABLE configuracao_filial with check ADD CONSTRAINT fk_nop_saida_consig
                        FOREIGN KEY (id_nop_saida_consignacao)
                        REFERENCES nop(id_nop);" });
            // Adds the branch NOP column for outgoing transfers.
            _scripts.Add(new ScriptMV { ID = 2319, SQL = "ALTER TABLE configuracao_filial add id_nop_saida_transferencia smallint;" });
            // Adds the key for id_nop_saida_transferencia.
            _scripts.Add(new ScriptMV { ID = 2320, SQL = @"ALTER TABLE configuracao_filial with check ADD CONSTRAINT fk_nop_saida_transferencia
                        FOREIGN KEY (id_nop_saida_transferencia)
                        REFERENCES nop(id_nop);" });
            // Adds the branch NOP column for general purchases.
            _scripts.Add(new ScriptMV { ID = 2321, SQL = "ALTER TABLE configuracao_filial add id_nop_compra_geral smallint;" });
            // Adds the key for id_nop_compra_geral.
            _scripts.Add(new ScriptMV { ID = 2322, SQL = @"ALTER TABLE configuracao_filial with check ADD CONSTRAINT fk_nop_compra_geral
                        FOREIGN KEY (id_nop_compra_geral)
                        REFERENCES nop(id_nop);" });
            // Adds the branch NOP column for sales returns.
            _scripts.Add(new ScriptMV { ID = 2323, SQL = "ALTER TABLE configuracao_filial add id_nop_devolucao_venda smallint;" });
            // Adds the key for id_nop_devolucao_venda.
            _scripts.Add(new ScriptMV { ID = 2324, SQL = @"ALTER TABLE configuracao_filial with check ADD CONSTRAINT fk_id_nop_devolucao_venda
                        FOREIGN KEY (id_nop_devolucao_venda)
                        REFERENCES nop(id_nop);" });
            // Adds the branch NOP column for incoming consignment.
            _scripts.Add(new ScriptMV { ID = 2325, SQL = "ALTER TABLE configuracao_filial add id_nop_entrada_consignacao smallint;" });
            // Adds the key for id_nop_entrada_consignacao.
            _scripts.Add(new ScriptMV { ID = 2326, SQL = @"ALTER TABLE configuracao_filial with check ADD CONSTRAINT fk_id_nop_entrada_consignacao
                        FOREIGN KEY (id_nop_entrada_consignacao)
                        REFERENCES nop(id_nop);" });
            // Adds the last of the nine branch NOP columns.
            _scripts.Add(new ScriptMV { ID = 2327, SQL = "ALTER TABLE configuracao_filial add id_nop_entrada_transferencia smallint;" });
            // Adds the key for id_nop_entrada_transferencia. It completes the nine pairs before
            // 2329 copies the company values across.
            _scripts.Add(new ScriptMV { ID = 2328, SQL = @"ALTER TABLE configuracao_filial with check ADD CONSTRAINT fk_id_nop_entrada_transferencia
                        FOREIGN KEY (id_nop_entrada_transferencia)
                        REFERENCES nop(id_nop);" });
            // Copies the company-level NOP choices into every branch configuration.
            // configuracao_filial joins filial on id_filial, and filial joins configuracao_empresa
            // on id_empresa. Source and target names differ; for example,
            // emp.id_nop_faturamento_icms_normal feeds id_nop_venda_geral and
            // emp.id_nop_consignacao_saida feeds id_nop_saida_consignacao. Branch rows with no
            // matching filial or company row are skipped by the inner joins and keep NULL.
            _scripts.Add(new ScriptMV { ID = 2329, SQL = @"
                        update configuracao_filial set 
                        id_nop_venda_geral = emp.id_nop_faturamento_icms_normal,
                        id_nop_devolucao_compra = emp.id_nop_devolucao_compra,
                        id_nop_venda_ecf = emp.id_nop_venda_ecf,
                        id_nop_saida_consignacao = emp.id_nop_consignacao_saida,
                        id_nop_saida_transferencia = emp.id_nop_transferencia_saida,
                        id_nop_compra_geral = emp.id_nop_compra_icms_normal,
                        id_nop_devolucao_venda = emp.id_nop_devolucao_venda,
                        id_nop_entrada_consignacao = emp.id_nop_consignacao_entrada,
                        id_nop_entrada_transferencia = emp.id_nop_transferencia_entrada
                        from configuracao_filial config
                        inner join filial fil ON fil.id_filial = config.id_filial
                        inner join configuracao_empresa emp ON emp.id_empresa = fil.id_empresa " });
            // Registers application id 14. The permissions '86' to '86.4' use it as their
            // id_aplicativo.
            _scripts.Add(new ScriptMV { ID = 2330, SQL = @"INSERT INTO aplicativo (id_aplicativo, nome) VALUES (14, 'Pacote')" });
            // Defines top-level '86' in application 14 with sequencia 86.
            _scripts.Add(new ScriptMV { ID = 2331, SQL = @"insert into permissao_acesso
                       (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('86', 'AppPacotes', 'Visualizar Pacote', 1, 14, NULL, 86)" });
            // Grants '86' to profile 1.
            _scripts.Add(new ScriptMV { ID = 2332, SQL = @"insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '86', NULL)" });
            // Defines '86.1' with a NULL parent and sequencia 1. '86.2' to '86.4' in 2370–2374 are
            // stored the same way.
            _scripts.Add(new ScriptMV { ID = 2333, SQL = @"insert into permissao_acesso
                       (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('86.1', 'FncAlterarPacote', 'Alterar Pacote', 1, 14, NULL, 1)" });
            // Grants '86.1' to profile 1.
            _scripts.Add(new ScriptMV { ID = 2334, SQL = @"insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '86.1', NULL)" });
            // Adds one city row with nome, uf and id_ibge given explicitly.
            _scripts.Add(new ScriptMV { ID = 2335, SQL = @"INSERT INTO cidade (nome, uf, id_ibge) VALUES ('PESCARIA BRAVA', 'SC', 4212650)" });
            // Turns permitir_fechamento_cego_pdv off on every branch, replacing the 1 written by
            // 2309.
            _scripts.Add(new ScriptMV { ID = 2336, SQL = @"UPDATE configuracao_filial SET permitir_fechamento_cego_pdv = 0;" });
            // Defines '107.2' and names its parent as the quoted string '107', unlike '108.5',
            // which has a NULL parent.
            _scripts.Add(new ScriptMV { ID = 2337, SQL = @"insert into permissao_acesso
                       (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('107.2', 'AppRelFiscalResumoImpostos', 'Resumo de Impostos', 1, 10, '107', 2)" });
            // Grants '107.2' to profile 1.
            _scripts.Add(new ScriptMV { ID = 2338, SQL = @"insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '107.2', NULL)" });
            // Adds enviar_balanca as a nullable bit on produto.
            _scripts.Add(new ScriptMV { ID = 2339, SQL = @"ALTER TABLE produto add enviar_balanca bit null" });
            // Sets enviar_balanca on a product when its unit of measure has casas_decimais = 3;
            // SQL Server converts the string 'true' to bit 1. Products with any other unit keep
            // NULL, not 0.
            _scripts.Add(new ScriptMV { ID = 2340, SQL = @"update produto set enviar_balanca = 'true' where id_unidade_medida in (select id_unidade_medida from unidade_medida where casas_decimais = 3)" });
            // Drops the foreign key on one column whose constraint name is not known in advance.
            // The catalog query joins sys.tables and sys.columns, then left-joins to the column's
            // foreign key, and builds 'ALTER TABLE [table] DROP CONSTRAINT name' for EXEC. If the
            // column has no foreign key, fk.name is NULL and, under the default
            // CONCAT_NULL_YIELDS_NULL setting, @Command becomes NULL. If the table or column is
            // absent, no row matches and @Command keeps its declared NULL.
            _scripts.Add(new ScriptMV { ID = 2341, SQL = @"declare @table_name nvarchar(256)
                        declare @col_name nvarchar(256)
                        declare @Command  nvarchar(1000)

                        set @table_name = N'item_devolucao_venda'
                        set @col_name = N'sigla_unidade_logistica_secundaria'

                        select @Command = 'ALTER TABLE [' + @table_name + '] DROP CONSTRAINT ' + fk.name
                         from sys.tables t
                          inner join sys.columns col on col.object_id = t.object_id 
                          left outer join sys.foreign_key_columns fk_cols on fk_cols.parent_object_id = t.object_id and fk_cols.parent_column_id = col.column_id
                          left outer join sys.foreign_keys fk on fk.object_id = fk_cols.constraint_object_id
                         where t.name = @table_name  
                          and col.name = @col_name

                        EXEC (@Command);" });
            // Repeats the lookup and drop of 2341 for sigla_unidade_logistica on
            // item_devolucao_venda. The entries through 2355 differ only in the two values set at
            // the top.
            _scripts.Add(new ScriptMV { ID = 2342, SQL = @"declare @table_name nvarchar(256)
                        declare @col_name nvarchar(256)
                        declare @Command  nvarchar(1000)

                        set @table_name = N'item_devolucao_venda'
                        set @col_name = N'sigla_unidade_logistica'

                        select @Command = 'ALTER TABLE [' + @table_name + '] DROP CONSTRAINT ' + fk.name
                         from sys.tables t
                          inner join sys.columns col on col.object_id = t.object_id 
                          left outer join sys.foreign_key_columns fk_cols on fk_cols.parent_object_id = t.object_id and fk_cols.parent_column_id = col.column_id
                          left outer join sys.foreign_keys fk on fk.object_id = fk_cols.constraint_object_id
                         where t.name = @table_name  
                          and col.name = @col_name

                        EXEC (@Command);" });
            // If one column carried several foreign keys, the SELECT would assign @Command once
            // per row and keep the last value. So each run drops at most one constraint per
            // column.
            _scripts.Add(new ScriptMV { ID = 2343, SQL = @"declare @table_name nvarchar(256)
                        declare @col_name nvarchar(256)
                        declare @Command  nvarchar(1000)

                        set @table_name = N'item_documento_estoque'
                        set @col_name = N'sigla_unidade_logistica_secundaria'

                        select @Command = 'ALTER TABLE [' + @table_name + '] DROP CONSTRAINT ' + fk.name
                         from sys.tables t
                          inner join sys.columns col on col.object_id = t.object_id 
                          left outer join sys.foreign_key_columns fk_cols on fk_cols.parent_object_id = t.object_id and fk_cols.parent_column_id = col.column_id
                          left outer join sys.foreign_keys fk on fk.object_id = fk_cols.constraint_object_id
                         where t.name = @table_name  
                          and col.name = @col_name

                        EXEC (@Command);" });
            // The built command wraps the table name in brackets but appends the constraint name
            // bare. This entry covers sigla_unidade_logistica on item_documento_estoque.
            _scripts.Add(new ScriptMV { ID = 2344, SQL = @"declare @table_name nvarchar(256)
                        declare @col_name nvarchar(256)
                        declare @Command  nvarchar(1000)

                        set @table_name = N'item_documento_estoque'
                        set @col_name = N'sigla_unidade_logistica'

                        select @Command = 'ALTER TABLE [' + @table_name + '] DROP CONSTRAINT ' + fk.name
                         from sys.tables t
                          inner join sys.columns col on col.object_id = t.object_id 
                          left outer join sys.foreign_key_columns fk_cols on fk_cols.parent_object_id = t.object_id and fk_cols.parent_column_id = col.column_id
                          left outer join sys.foreign_keys fk on fk.object_id = fk_cols.constraint_object_id
                         where t.name = @table_name  
                          and col.name = @col_name

                        EXEC (@Command);" });
            // Moves to item_documento_estoque_edicao. 2345 and 2346 cover its secundaria and
            // primaria sigla columns.
            _scripts.Add(new ScriptMV { ID = 2345, SQL = @"declare @table_name nvarchar(256)
                        declare @col_name nvarchar(256)
                        declare @Command  nvarchar(1000)

                        set @table_name = N'item_documento_estoque_edicao'
                        set @col_name = N'sigla_unidade_logistica_secundaria'

                        select @Command = 'ALTER TABLE [' + @table_name + '] DROP CONSTRAINT ' + fk.name
                         from sys.tables t
                          inner join sys.columns col on col.object_id = t.object_id 
                          left outer join sys.foreign_key_columns fk_cols on fk_cols.parent_object_id = t.object_id and fk_cols.parent_column_id = col.column_id
                          left outer join sys.foreign_keys fk on fk.object_id = fk_cols.constraint_object_id
                         where t.name = @table_name  
                          and col.name = @col_name

                        EXEC (@Command);" });
            // Handles the primaria column of the editing stock table. The column list differs per
            // table, which is why each table names its own pair of columns.
            _scripts.Add(new ScriptMV { ID = 2346, SQL = @"declare @table_name nvarchar(256)
                        declare @col_name nvarchar(256)
                        declare @Command  nvarchar(1000)

                        set @table_name = N'item_documento_estoque_edicao'
                        set @col_name = N'sigla_unidade_logistica_primaria'

                        select @Command = 'ALTER TABLE [' + @table_name + '] DROP CONSTRAINT ' + fk.name
                         from sys.tables t
                          inner join sys.columns col on col.object_id = t.object_id 
                          left outer join sys.foreign_key_columns fk_cols on fk_cols.parent_object_id = t.object_id and fk_cols.parent_column_id = col.column_id
                          left outer join sys.foreign_keys fk on fk.object_id = fk_cols.constraint_object_id
                         where t.name = @table_name  
                          and col.name = @col_name

                        EXEC (@Command);" });
            // Targets item_nota_fiscal. 2347 and 2348 cover its primaria and secundaria sigla
            // columns.
            _scripts.Add(new ScriptMV { ID = 2347, SQL = @"declare @table_name nvarchar(256)
                        declare @col_name nvarchar(256)
                        declare @Command  nvarchar(1000)

                        set @table_name = N'item_nota_fiscal'
                        set @col_name = N'sigla_unidade_logistica_primaria'

                        select @Command = 'ALTER TABLE [' + @table_name + '] DROP CONSTRAINT ' + fk.name
                         from sys.tables t
                          inner join sys.columns col on col.object_id = t.object_id 
                          left outer join sys.foreign_key_columns fk_cols on fk_cols.parent_object_id = t.object_id and fk_cols.parent_column_id = col.column_id
                          left outer join sys.foreign_keys fk on fk.object_id = fk_cols.constraint_object_id
                         where t.name = @table_name  
                          and col.name = @col_name

                        EXEC (@Command);" });
            // Handles the secundaria column on item_nota_fiscal, in the same form as 2347.
            _scripts.Add(new ScriptMV { ID = 2348, SQL = @"declare @table_name nvarchar(256)
                        declare @col_name nvarchar(256)
                        declare @Command  nvarchar(1000)

                        set @table_name = N'item_nota_fiscal'
                        set @col_name = N'sigla_unidade_logistica_secundaria'

                        select @Command = 'ALTER TABLE [' + @table_name + '] DROP CONSTRAINT ' + fk.name
                         from sys.tables t
                          inner join sys.columns col on col.object_id = t.object_id 
                          left outer join sys.foreign_key_columns fk_cols on fk_cols.parent_object_id = t.object_id and fk_cols.parent_column_id = col.column_id
                          left outer join sys.foreign_keys fk on fk.object_id = fk_cols.constraint_object_id
                         where t.name = @table_name  
                          and col.name = @col_name

                        EXEC (@Command);" });
            // Targets item_nota_fiscal_edicao. 2349 and 2350 mirror the pair dropped on
            // item_nota_fiscal.
            _scripts.Add(new ScriptMV { ID = 2349, SQL = @"declare @table_name nvarchar(256)
                        declare @col_name nvarchar(256)
                        declare @Command  nvarchar(1000)

                        set @table_name = N'item_nota_fiscal_edicao'
                        set @col_name = N'sigla_unidade_logistica_secundaria'

                        select @Command = 'ALTER TABLE [' + @table_name + '] DROP CONSTRAINT ' + fk.name
                         from sys.tables t
                          inner join sys.columns col on col.object_id = t.object_id 
                          left outer join sys.foreign_key_columns fk_cols on fk_cols.parent_object_id = t.object_id and fk_cols.parent_column_id = col.column_id
                          left outer join sys.foreign_keys fk on fk.object_id = fk_cols.constraint_object_id
                         where t.name = @table_name  
                          and col.name = @col_name

                        EXEC (@Command);" });
            // Handles the primaria column of item_nota_fiscal_edicao.
            _scripts.Add(new ScriptMV { ID = 2350, SQL = @"declare @table_name nvarchar(256)
                        declare @col_name nvarchar(256)
                        declare @Command  nvarchar(1000)

                        set @table_name = N'item_nota_fiscal_edicao'
                        set @col_name = N'sigla_unidade_logistica_primaria'

                        select @Command = 'ALTER TABLE [' + @table_name + '] DROP CONSTRAINT ' + fk.name
                         from sys.tables t
                          inner join sys.columns col on col.object_id = t.object_id 
                          left outer join sys.foreign_key_columns fk_cols on fk_cols.parent_object_id = t.object_id and fk_cols.parent_column_id = col.column_id
                          left outer join sys.foreign_keys fk on fk.object_id = fk_cols.constraint_object_id
                         where t.name = @table_name  
                          and col.name = @col_name

                        EXEC (@Command);" });
            // Targets item_operacao_pdv. 2351 and 2352 cover its secundaria and primaria columns.
            _scripts.Add(new ScriptMV { ID = 2351, SQL = @"declare @table_name nvarchar(256)
                        declare @col_name nvarchar(256)
                        declare @Command  nvarchar(1000)

                        set @table_name = N'item_operacao_pdv'
                        set @col_name = N'sigla_unidade_logistica_secundaria'

                        select @Command = 'ALTER TABLE [' + @table_name + '] DROP CONSTRAINT ' + fk.name
                         from sys.tables t
                          inner join sys.columns col on col.object_id = t.object_id 
                          left outer join sys.foreign_key_columns fk_cols on fk_cols.parent_object_id = t.object_id and fk_cols.parent_column_id = col.column_id
                          left outer join sys.foreign_keys fk on fk.object_id = fk_cols.constraint_object_id
                         where t.name = @table_name  
                          and col.name = @col_name

                        EXEC (@Command);" });
            // Handles the primaria column of item_operacao_pdv.
            _scripts.Add(new ScriptMV { ID = 2352, SQL = @"declare @table_name nvarchar(256)
                        declare @col_name nvarchar(256)
                        declare @Command  nvarchar(1000)

                        set @table_name = N'item_operacao_pdv'
                        set @col_name = N'sigla_unidade_logistica_primaria'

                        select @Command = 'ALTER TABLE [' + @table_name + '] DROP CONSTRAINT ' + fk.name
                         from sys.tables t
                          inner join sys.columns col on col.object_id = t.object_id 
                          left outer join sys.foreign_key_columns fk_cols on fk_cols.parent_object_id = t.object_id and fk_cols.parent_column_id = col.column_id
                          left outer join sys.foreign_keys fk on fk.object_id = fk_cols.constraint_object_id
                         where t.name = @table_name  
                          and col.name = @col_name

                        EXEC (@Command);" });
            // Targets item_pre_venda. 2353 and 2354 cover the secundaria and unsuffixed sigla
            // columns.
            _scripts.Add(new ScriptMV { ID = 2353, SQL = @"declare @table_name nvarchar(256)
                        declare @col_name nvarchar(256)
                        declare @Command  nvarchar(1000)

                        set @table_name = N'item_pre_venda'
                        set @col_name = N'sigla_unidade_logistica_secundaria'

                        select @Command = 'ALTER TABLE [' + @table_name + '] DROP CONSTRAINT ' + fk.name
                         from sys.tables t
                          inner join sys.columns col on col.object_id = t.object_id 
                          left outer join sys.foreign_key_columns fk_cols on fk_cols.parent_object_id = t.object_id and fk_cols.parent_column_id = col.column_id
                          left outer join sys.foreign_keys fk on fk.object_id = fk_cols.constraint_object_id
                         where t.name = @table_name  
                          and col.name = @col_name

                        EXEC (@Command);" });
            // Handles the unsuffixed sigla_unidade_logistica column on item_pre_venda.
            _scripts.Add(new ScriptMV { ID = 2354, SQL = @"declare @table_name nvarchar(256)
                        declare @col_name nvarchar(256)
                        declare @Command  nvarchar(1000)

                        set @table_name = N'item_pre_venda'
                        set @col_name = N'sigla_unidade_logistica'

                        select @Command = 'ALTER TABLE [' + @table_name + '] DROP CONSTRAINT ' + fk.name
                         from sys.tables t
                          inner join sys.columns col on col.object_id = t.object_id 
                          left outer join sys.foreign_key_columns fk_cols on fk_cols.parent_object_id = t.object_id and fk_cols.parent_column_id = col.column_id
                          left outer join sys.foreign_keys fk on fk.object_id = fk_cols.constraint_object_id
                         where t.name = @table_name  
                          and col.name = @col_name

                        EXEC (@Command);" });
            // Last of the fifteen lookup-and-drop entries, for the single sigla column on
            // produto_sinonimo.
            _scripts.Add(new ScriptMV { ID = 2355, SQL = @"declare @table_name nvarchar(256)
                        declare @col_name nvarchar(256)
                        declare @Command  nvarchar(1000)

                        set @table_name = N'produto_sinonimo'
                        set @col_name = N'sigla_unidade_logistica'

                        select @Command = 'ALTER TABLE [' + @table_name + '] DROP CONSTRAINT ' + fk.name
                         from sys.tables t
                          inner join sys.columns col on col.object_id = t.object_id 
                          left outer join sys.foreign_key_columns fk_cols on fk_cols.parent_object_id = t.object_id and fk_cols.parent_column_id = col.column_id
                          left outer join sys.foreign_keys fk on fk.object_id = fk_cols.constraint_object_id
                         where t.name = @table_name  
                          and col.name = @col_name

                        EXEC (@Command);" });
            // Creates the first version of objeto_ordem_servico_observacoes, which has no order
            // id. 2363 drops it and 2364 recreates it with id_ordem_servico, so any rows written
            // in between are discarded.
            _scripts.Add(new ScriptMV { ID = 2356, SQL = @"create table objeto_ordem_servico_observacoes
                        (
	                        id_objeto_ordem_servico_observacoes int identity(1,1) not null,
                            id_objeto int,
                            descricao_item_observacao varchar(200),
	                        descricao_observacao_ordem varchar(255),
	                        Primary key (id_objeto_ordem_servico_observacoes)
                        )" });
            // Registers five tables, ids 36 to 40, in sincro_pdv_mapa_tabelas, and then their
            // columns in sincro_pdv_mapa_colunas. The inserts list no column names, so each VALUES
            // tuple is matched to the table's columns by position. The table rows are placed
            // before the column rows that share their id_tabela.
            _scripts.Add(new ScriptMV { ID = 2357, SQL = @"INSERT INTO sincro_pdv_mapa_tabelas VALUES (36, 'situacao_tributaria_pis', 'situacao_tributaria_pis', 36, 0, '')
                        INSERT INTO sincro_pdv_mapa_tabelas VALUES (37, 'situacao_tributaria_cofins', 'situacao_tributaria_cofins', 37, 0, '')
                        INSERT INTO sincro_pdv_mapa_tabelas VALUES (38, 'regra_tributacao', 'regra_tributacao', 38, 0, '')
                        INSERT INTO sincro_pdv_mapa_tabelas VALUES (39, 'regra_tributacao_estado', 'regra_tributacao_estado', 39, 0, '')
                        INSERT INTO sincro_pdv_mapa_tabelas VALUES (40, 'nop', 'nop', 40, 0, '')

                        INSERT INTO sincro_pdv_mapa_colunas VALUES (36, 'id_situacao_tributaria_pis', 1, 'id_situacao_tributaria_pis', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (36, 'codigo_situacao_tributaria_pis', 1, 'codigo_situacao_tributaria_pis', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (36, 'nome', 1, 'nome', NULL, NULL, NULL)

                        INSERT INTO sincro_pdv_mapa_colunas VALUES (37, 'id_situacao_tributaria_cofins', 1, 'id_situacao_tributaria_cofins', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (37, 'codigo_situacao_tributaria_cofins', 1, 'codigo_situacao_tributaria_cofins', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (37, 'nome', 1, 'nome', NULL, NULL, NULL)

                        INSERT INTO sincro_pdv_mapa_colunas VALUES (38, 'id_regra_tributacao', 1, 'id_regra_tributacao', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (38, 'nome', 1, 'nome', NULL, NULL, NULL)

                        INSERT INTO sincro_pdv_mapa_colunas VALUES (39, 'id_regra_tributacao_estado', 1, 'id_regra_tributacao_estado', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (39, 'id_regra_tributacao', 1, 'id_regra_tributacao', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (39, 'id_situacao_tributaria_icms_saida', 1, 'id_situacao_tributaria_icms_saida', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (39, 'origem_produto', 1, 'origem_produto', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (39, 'uf_filial', 1, 'uf_filial', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (39, 'uf_entidade', 1, 'uf_entidade', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (39, 'aliquota_icms_saida', 1, 'aliquota_icms_saida', NULL, NULL, NULL)

                        INSERT INTO sincro_pdv_mapa_colunas VALUES (40, 'id_nop', 1, 'id_nop', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (40, 'id_cfop', 1, 'id_cfop', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (40, 'codigo_nop', 1, 'codigo_nop', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (40, 'nome', 1, 'nome', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (40, 'ativa', 1, 'ativa', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (40, 'incide_pis', 1, 'incide_pis', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (40, 'incide_cofins', 1, 'incide_cofins', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (40, 'id_regra_tributacao', 1, 'id_regra_tributacao', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (40, 'tipo_nop', 1, 'tipo_nop', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (40, 'operacao_nop', 1, 'operacao_nop', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (40, 'id_situacao_tributaria_pis', 1, 'id_situacao_tributaria_pis', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (40, 'id_situacao_tributaria_cofins', 1, 'id_situacao_tributaria_cofins', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (40, 'aliquota_pis', 1, 'aliquota_pis', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (40, 'aliquota_cofins', 1, 'aliquota_cofins', NULL, NULL, NULL)" });
            // Redefines the product view through dynamic SQL. ALTER VIEW must be the only
            // statement in its batch, so wrapping it in EXEC lets it follow the DECLARE and SET.
            // Inside the string every single quote is doubled, so ''.'' reaches the view as '.'.
            // This version appends id_nop_venda, the column from 2279, to the select list.
            _scripts.Add(new ScriptMV { ID = 2358, SQL = @"DECLARE @sql AS nvarchar(4000); 
                        SET @sql = 'ALTER VIEW [dbo].[view_dravator_produto] AS 
                        SELECT CASE WHEN (t1.cest IS NOT NULL AND LEN(t1.cest) > 0) THEN t1.cest ELSE (SELECT TOP 1 cest FROM ncm_cest WHERE ncm = REPLACE(t1.id_ncm, ''.'', '''')) end as cest,
                        t1.id_produto, t1.nome, t1.situacao, t1.id_unidade_medida, t1.tipo_variacao, t1.referencia_interna_produto, t1.preco_custo, 
                        t1.preco_aquisicao, t1.preco_venda, t1.preco_venda_atacado, t1.id_hierarquia_produto, 
                        CAST(dbo.ListarIcmsSaidaProduto(t1.id_produto, 0) AS SMALLINT) AS id_situacao_tributaria_icms, 1 AS arredondamento_truncamento, 
                        CASE WHEN EXISTS(SELECT t0.id_produto FROM produto_insumo AS t0(NOLOCK) WHERE t0.id_produto = t1.id_produto) THEN 1 ELSE 2 END AS producao_propria_terceiros, 
                        dbo.ListarIcmsSaidaProduto(t1.id_produto, 1) AS aliquota_saida_icms, t2.nome AS nome_marca_produto, '''' AS hash_md5, 
                        t1.id_ncm, t1.tipo_item, t1.tributacao_pis_diferenciada, t1.id_situacao_tributaria_pis, t1.aliquota_pis, t1.tributacao_cofins_diferenciada,
                        t1.id_situacao_tributaria_cofins, t1.aliquota_cofins, t1.id_situacao_tributaria_ipi, t1.aliquota_ipi, t1.perc_red_bc_icms, t1.dias_validade,
                        t1.valor_energetico, t1.valor_energetico_percentual, t1.quantidade_carboidratos, t1.quantidade_carboidratos_percentual, t1.quantidade_proteinas, t1.quantidade_proteinas_percentual,
                        t1.quantidade_gorduras_totais, t1.quantidade_gorduras_totais_percentual, t1.quantidade_gorduras_saturadas, t1.quantidade_gorduras_saturadas_percentual,
                        t1.quantidade_gorduras_trans, t1.quantidade_gorduras_trans_percentual, t1.quantidade_fibra_alimentar, t1.quantidade_fibra_alimentar_percentual,
                        t1.quantidade_sodio, t1.quantidade_sodio_percentual, t1.receita, t1.id_nop_venda
                        FROM dbo.produto AS t1 WITH (NOLOCK) 
                        INNER JOIN dbo.marca_produto AS t2 WITH (NOLOCK) ON t1.id_marca_produto = t2.id_marca_produto'
                        EXEC (@sql)" });
            // Maps the view's new id_nop_venda column under id_tabela 10, using the same name the
            // view exposes.
            _scripts.Add(new ScriptMV { ID = 2359, SQL = @"INSERT INTO sincro_pdv_mapa_colunas VALUES (10, 'id_nop_venda', 1, 'id_nop_venda', NULL, NULL, NULL)" });
            // Repeats the definition with origem_produto added. cest comes from the product when
            // it is non-empty; otherwise the view takes TOP 1 cest from ncm_cest where ncm equals
            // id_ncm with its dots removed, so '1234.56.78' is looked up as '12345678'.
            // producao_propria_terceiros is 1 when the product has a produto_insumo row and 2
            // otherwise. The inner join to marca_produto leaves out products with no matching
            // brand.
            _scripts.Add(new ScriptMV { ID = 2360, SQL = @"DECLARE @sql AS nvarchar(4000); 
                        SET @sql = 'ALTER VIEW [dbo].[view_dravator_produto] AS 
                        SELECT CASE WHEN (t1.cest IS NOT NULL AND LEN(t1.cest) > 0) THEN t1.cest ELSE (SELECT TOP 1 cest FROM ncm_cest WHERE ncm = REPLACE(t1.id_ncm, ''.'', '''')) end as cest,
                        t1.id_produto, t1.nome, t1.situacao, t1.id_unidade_medida, t1.tipo_variacao, t1.referencia_interna_produto, t1.preco_custo, 
                        t1.preco_aquisicao, t1.preco_venda, t1.preco_venda_atacado, t1.id_hierarquia_produto, 
                        CAST(dbo.ListarIcmsSaidaProduto(t1.id_produto, 0) AS SMALLINT) AS id_situacao_tributaria_icms, 1 AS arredondamento_truncamento, 
                        CASE WHEN EXISTS(SELECT t0.id_produto FROM produto_insumo AS t0(NOLOCK) WHERE t0.id_produto = t1.id_produto) THEN 1 ELSE 2 END AS producao_propria_terceiros, 
                        dbo.ListarIcmsSaidaProduto(t1.id_produto, 1) AS aliquota_saida_icms, t2.nome AS nome_marca_produto, '''' AS hash_md5, 
                        t1.id_ncm, t1.tipo_item, t1.tributacao_pis_diferenciada, t1.id_situacao_tributaria_pis, t1.aliquota_pis, t1.tributacao_cofins_diferenciada,
                        t1.id_situacao_tributaria_cofins, t1.aliquota_cofins, t1.id_situacao_tributaria_ipi, t1.aliquota_ipi, t1.perc_red_bc_icms, t1.dias_validade,
                        t1.valor_energetico, t1.valor_energetico_percentual, t1.quantidade_carboidratos, t1.quantidade_carboidratos_percentual, t1.quantidade_proteinas, t1.quantidade_proteinas_percentual,
                        t1.quantidade_gorduras_totais, t1.quantidade_gorduras_totais_percentual, t1.quantidade_gorduras_saturadas, t1.quantidade_gorduras_saturadas_percentual,
                        t1.quantidade_gorduras_trans, t1.quantidade_gorduras_trans_percentual, t1.quantidade_fibra_alimentar, t1.quantidade_fibra_alimentar_percentual,
                        t1.quantidade_sodio, t1.quantidade_sodio_percentual, t1.receita, t1.id_nop_venda, t1.origem_produto
                        FROM dbo.produto AS t1 WITH (NOLOCK) 
                        INNER JOIN dbo.marca_produto AS t2 WITH (NOLOCK) ON t1.id_marca_produto = t2.id_marca_produto'
                        EXEC (@sql)" });
            // Maps origem_produto under id_tabela 10 to match the view column added in 2360.
            _scripts.Add(new ScriptMV { ID = 2361, SQL = @"INSERT INTO sincro_pdv_mapa_colunas VALUES (10, 'origem_produto', 1, 'origem_produto', NULL, NULL, NULL)" });
            // Maps id_nop_venda_geral from 2311 under id_tabela 29.
            _scripts.Add(new ScriptMV { ID = 2362, SQL = @"INSERT INTO sincro_pdv_mapa_colunas VALUES (29, 'id_nop_venda_geral', 1, 'id_nop_venda_geral', NULL, NULL, NULL)" });
            // Drops the table created in 2356, together with any data it holds, so that 2364 can
            // recreate it with a different column set.
            _scripts.Add(new ScriptMV { ID = 2363, SQL = @"DROP TABLE objeto_ordem_servico_observacoes" });
            // Recreates the table with NOT NULL id_ordem_servico and id_objeto. 2365 ties this
            // pair to objeto_ordem_servico.
            _scripts.Add(new ScriptMV { ID = 2364, SQL = @"create table objeto_ordem_servico_observacoes
                        (
	                        id_objeto_ordem_servico_observacoes int identity(1,1) not null,
                            id_ordem_servico int not null,
                            id_objeto int not null,
                            descricao_item_observacao varchar(200),
	                        descricao_observacao_ordem varchar(255),
	                        Primary key (id_objeto_ordem_servico_observacoes)
                        )" });
            // Adds a composite foreign key: the pair (id_ordem_servico, id_objeto) must together
            // match a row of objeto_ordem_servico. SQL Server requires that pair to be a primary
            // key or a unique constraint on that table.
            _scripts.Add(new ScriptMV { ID = 2365, SQL = @"ALTER TABLE objeto_ordem_servico_observacoes ADD CONSTRAINT fk_obs_objeto_ordem FOREIGN KEY (id_ordem_servico, id_objeto) REFERENCES objeto_ordem_servico (id_ordem_servico, id_objeto)" });
            // Adds the inativa flag to filial.
            _scripts.Add(new ScriptMV { ID = 2366, SQL = @"ALTER TABLE filial ADD inativa bit" });
            // Marks every branch as active (inativa = 0) right after 2366 adds the column.
            _scripts.Add(new ScriptMV { ID = 2367, SQL = @"UPDATE filial SET inativa = 0" });
            // Seeds document model '04' with possui_itens 0 and permite_emissao 0. 2396 later sets
            // possui_itens to 1 on this row, finding it by sigla 'NFPr'.
            _scripts.Add(new ScriptMV { ID = 2368, SQL = @"INSERT INTO modelo_documento_fiscal (codigo_modelo_documento_fiscal ,nome,sigla,possui_itens,permite_emissao)
                        VALUES ('04','Nota Fiscal de Produtor','NFPr',0,0)" });
            // Seeds model '97' with both possui_itens and permite_emissao set to 1.
            _scripts.Add(new ScriptMV { ID = 2369, SQL = @"INSERT INTO modelo_documento_fiscal (codigo_modelo_documento_fiscal, nome, sigla,possui_itens, permite_emissao)
                        VALUES ('97','Nota Fiscal de Serviço - Registro','NFSR', 1, 1)" });
            // Defines '86.2' with a NULL parent and sequencia 1, like its siblings under '86'.
            _scripts.Add(new ScriptMV { ID = 2370, SQL = @"insert into permissao_acesso
                       (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('86.2', 'FncIncluirPacote', 'Incluir Pacote', 1, 14, NULL, 1)" });
            // Grants '86.2' to profile 1.
            _scripts.Add(new ScriptMV { ID = 2371, SQL = @"insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '86.2', NULL)" });
            // Defines '86.3' in application 14.
            _scripts.Add(new ScriptMV { ID = 2372, SQL = @"insert into permissao_acesso
                       (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('86.3', 'FncComprarPacote', 'Comprar Pacote', 1, 14, NULL, 1)" });
            // Grants '86.3' to profile 1.
            _scripts.Add(new ScriptMV { ID = 2373, SQL = @"insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '86.3', NULL)" });
            // Defines '86.4' in application 14.
            _scripts.Add(new ScriptMV { ID = 2374, SQL = @"insert into permissao_acesso
                       (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('86.4', 'FncPacotesClientes', 'Pacotes Clientes', 1, 14, NULL, 1)" });
            // Grants '86.4' to profile 1.
            _scripts.Add(new ScriptMV { ID = 2375, SQL = @"insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '86.4', NULL)" });
            // Defines '1.8' with tipo_permissao 2 and parent '1', and 2377 grants it. 2378 and
            // 2379 then delete the grant and the definition, in that order, so after these four
            // entries no '1.8' row remains.
            _scripts.Add(new ScriptMV { ID = 2376, SQL = @"insert into permissao_acesso (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('1.8', 'FncInformacoesComerciais', 'Informações Comerciais', 2, 1, '1', 8)" });
            // Grants '1.8' to profile 1. 2378 removes this grant again.
            _scripts.Add(new ScriptMV { ID = 2377, SQL = @"insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '1.8', NULL)" });
            // Deletes every profile's grant of '1.8', not only profile 1's. It runs before the
            // definition is deleted in 2379.
            _scripts.Add(new ScriptMV { ID = 2378, SQL = @"delete from permissao_acesso_perfil_usuario where id_permissao_acesso = '1.8'" });
            // Deletes the '1.8' definition once no grant row refers to it.
            _scripts.Add(new ScriptMV { ID = 2379, SQL = @"delete from permissao_acesso where id_permissao_acesso = '1.8';" });
            // Grants '107.1' to profile 1.
            _scripts.Add(new ScriptMV { ID = 2380, SQL = @"insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '107.1', NULL)" });
            // Defines '111.4' under parent '111' with sequencia 4.
            _scripts.Add(new ScriptMV { ID = 2381, SQL = @"insert into permissao_acesso
                       (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('111.4', 'AppRelSaldoEstoqueCritico', 'Saldos de Estoque Crítico', 1, 10, '111', 4)" });
            // Grants '111.4' to profile 1.
            _scripts.Add(new ScriptMV { ID = 2382, SQL = @"insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '111.4', NULL)" });
            // Adds a 200-character codigo_importacao to two payable tables, twice the length of
            // the produto_fornecedor column in 2220.
            _scripts.Add(new ScriptMV { ID = 2383, SQL = @"ALTER TABLE documento_pagar ADD codigo_importacao varchar(200);
                        ALTER TABLE lancamento_documento_pagar ADD codigo_importacao varchar(200);" });
            // Adds tamanho_nome_produto to the label configuration table.
            _scripts.Add(new ScriptMV { ID = 2384, SQL = @"ALTER TABLE etiquetas_termicas ADD tamanho_nome_produto smallint;" });
            // Sets tamanho_nome_produto to 20 on every label configuration.
            _scripts.Add(new ScriptMV { ID = 2385, SQL = @"UPDATE etiquetas_termicas SET tamanho_nome_produto = 20;" });
            // Adds NOP columns for outgoing and incoming remessa to each branch. Unlike the nine
            // columns of 2311–2328, 2329 does not fill these.
            _scripts.Add(new ScriptMV { ID = 2386, SQL = @"ALTER TABLE configuracao_filial ADD id_nop_saida_remessa smallint;
                        ALTER TABLE configuracao_filial ADD id_nop_entrada_remessa smallint;" });
            // Constrains the incoming remessa NOP to nop(id_nop) with WITH CHECK. It passes
            // because the column is still NULL everywhere.
            _scripts.Add(new ScriptMV { ID = 2387, SQL = @"ALTER TABLE configuracao_filial with check ADD CONSTRAINT fk_id_nop_entrada_remessa
                        FOREIGN KEY (id_nop_entrada_remessa)
                        REFERENCES nop(id_nop);" });
            // Constrains the outgoing remessa NOP in the same way.
            _scripts.Add(new ScriptMV { ID = 2388, SQL = @"ALTER TABLE configuracao_filial with check ADD CONSTRAINT fk_id_nop_saida_remessa
                        FOREIGN KEY (id_nop_saida_remessa)
                        REFERENCES nop(id_nop);" });
            // Adds a default carrier column to entidade.
            _scripts.Add(new ScriptMV { ID = 2389, SQL = @"ALTER TABLE entidade ADD id_transportadora_padrao smallint" });
            // A self-referencing key: id_transportadora_padrao points back into
            // entidade(id_entidade), so a default carrier must itself be an entidade row.
            _scripts.Add(new ScriptMV { ID = 2390, SQL = @"ALTER TABLE entidade ADD CONSTRAINT fk_entidade_transportadora_padrao
                        FOREIGN KEY (id_transportadora_padrao) REFERENCES entidade(id_entidade)" });
            // Inserts by position with no column list, so the four values rely on the table's
            // physical column order. The value is stored as the text 'false'.
            _scripts.Add(new ScriptMV { ID = 2391, SQL = @"INSERT INTO parametro VALUES ('somar_custos_primeira_parcela_pedido', 8, 'Somar os custos de impostos do pedido na primeira parcela', 'false')" });
            // Defines top-level '87' in application 8 with sequencia 15.
            _scripts.Add(new ScriptMV { ID = 2392, SQL = @"insert into permissao_acesso
                       (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('87', 'AppGerenciamentoOperacoesPdv', 'Gerenciamento de operações do pdv', 1, 8, NULL, 15)" });
            // Grants '87' to profile 1.
            _scripts.Add(new ScriptMV { ID = 2393, SQL = @"insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '87', NULL)" });
            _scripts.Add(new ScriptMV { ID = 2394, SQL = @"insert into permissao_acesso
                       (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('69.2.2.3', 'FncTransferirLancamentosBancarios', 'Transferir lancamentos bancários', 2, 5, '69.2', 3)" });
            _scripts.Add(new ScriptMV { ID = 2395, SQL = @"insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '69.2.2.3', NULL)" });
            // Sets possui_itens to 1 for the 'NFPr' model inserted in 2368, changing the 0 it was
            // given there.
            _scripts.Add(new ScriptMV { ID = 2396, SQL = @"update modelo_documento_fiscal set possui_itens = 1 where sigla = 'NFPr'" });
            // Defines '10.12' under '10' with sequencia 11.
            _scripts.Add(new ScriptMV { ID = 2397, SQL = @"insert into permissao_acesso
                       (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('10.12', 'FncVisualizarProduto', 'Visualizar produto', 1, 2, '10', 11)" });
            // Grants '10.12' to profile 1.
            _scripts.Add(new ScriptMV { ID = 2398, SQL = @"insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '10.12', NULL)" });
            // Adds id_produto_faturamento to servico.
            _scripts.Add(new ScriptMV { ID = 2399, SQL = @"alter table servico add id_produto_faturamento int;" });
            // Links each service to the product used to bill it. 2401 adds a parameter that names
            // a default billing product.
            _scripts.Add(new ScriptMV { ID = 2400, SQL = @"alter table servico with check add constraint fk_produto_faturamento
                        foreign key(id_produto_faturamento)
                        references produto(id_produto)" });
            // Seeds id_produto_padrao_faturamento in group 9. Its description requires that
            // product's item type to be set to services.
            _scripts.Add(new ScriptMV { ID = 2401, SQL = @"INSERT INTO parametro (chave, id_parametro_grupo, descricao, valor) 
                        VALUES ('id_produto_padrao_faturamento', 9, 'Id do produto padrão a ser utilizado para faturamento dos serviços da ordem de serviços no Faturamento ou PDV. OBS: este produto deve ter o tipo de item configurado para Serviços no cadastro do produto', '')" });
            // NOT NULL with DEFAULT 1 fills every existing nop row with 1 as the column is added,
            // so this column needs no separate backfill entry.
            _scripts.Add(new ScriptMV { ID = 2402, SQL = @"ALTER TABLE nop add movimenta_estoque bit not null default 1" });
            // Inserts PIS codes 70 and 73 in one multi-row VALUES, with each id equal to its code.
            _scripts.Add(new ScriptMV { ID = 2403, SQL = @"INSERT INTO situacao_tributaria_pis (id_situacao_tributaria_pis, codigo_situacao_tributaria_pis, nome)
                        VALUES (70, '70', 'Operação de Aquisição sem Direito a Crédito'), (73, '73', 'Operação de Aquisição a Alíquota Zero');" });
            // Inserts the same two codes and names for COFINS.
            _scripts.Add(new ScriptMV { ID = 2404, SQL = @"INSERT INTO situacao_tributaria_cofins (id_situacao_tributaria_cofins, codigo_situacao_tributaria_cofins, nome)
                        VALUES (70, '70', 'Operação de Aquisição sem Direito a Crédito'), (73, '73', 'Operação de Aquisição a Alíquota Zero');" });
            // Adds a delivery status to order grade rows.
            _scripts.Add(new ScriptMV { ID = 2405, SQL = @"alter table grade_pedido_venda add situacao_entrega smallint" });
            // Adds a delivery status to the order header. Both columns start NULL.
            _scripts.Add(new ScriptMV { ID = 2406, SQL = @"alter table pedido_venda add situacao_entrega smallint" });
            // Defines '14.12' under '14' with sequencia 12.
            _scripts.Add(new ScriptMV { ID = 2407, SQL = @"insert into permissao_acesso
                       (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('14.12', 'FncPedidoEntrega', 'Entregar pedido de venda', 1, 3, '14', 12)" });
            // Grants '14.12' to profile 1.
            _scripts.Add(new ScriptMV { ID = 2408, SQL = @"insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '14.12', NULL)" });
            // Adds entry and exit invoice links and an inativo flag to serial numbers. The keys
            // follow in 2410, and the flag is filled in 2415.
            _scripts.Add(new ScriptMV { ID = 2409, SQL = @"alter table produto_numero_serie add id_nota_fiscal_entrada int;
                        alter table produto_numero_serie add id_nota_fiscal_saida int;
                        alter table produto_numero_serie add inativo bit;" });
            // Adds two WITH CHECK keys from produto_numero_serie to nota_fiscal. They pass because
            // both columns are NULL on every row.
            _scripts.Add(new ScriptMV { ID = 2410, SQL = @"alter table produto_numero_serie with check add constraint fk_nota_fiscal_entrada
                        foreign key(id_nota_fiscal_entrada)
                        references nota_fiscal(id_nota_fiscal);

                        alter table produto_numero_serie with check add constraint fk_nota_fiscal_saida
                        foreign key(id_nota_fiscal_saida)
                        references nota_fiscal(id_nota_fiscal);" });
            // Adds the per-product serial-number control flag. No backfill is given here.
            _scripts.Add(new ScriptMV { ID = 2411, SQL = @"alter table produto add controlar_numero_serie bit;" });
            // Drops six tables in one entry in the order listed. SQL Server refuses to drop a
            // table that another table's foreign key still references, so referencing tables have
            // to be dropped before the tables they point to.
            _scripts.Add(new ScriptMV { ID = 2412, SQL = @"drop table SELRENEX_Referenciada;
                        drop table SELRENEX_FormaPagamento;
                        drop table SELRENEX_Duplicata;
                        drop table SELRENEX_AutorizadoXml;
                        drop table SELRENEX_Item;
                        drop table SELRENEX;" });
            // Adds data_hora_alteracao to filial, usuario and configuracao_filial as nullable
            // datetime.
            _scripts.Add(new ScriptMV { ID = 2413, SQL = @"ALTER TABLE filial ADD data_hora_alteracao datetime
                        ALTER TABLE usuario ADD data_hora_alteracao datetime
                        ALTER TABLE configuracao_filial ADD data_hora_alteracao datetime" });
            // Adds a registration timestamp and an id_nfe column to produto_numero_serie.
            _scripts.Add(new ScriptMV { ID = 2414, SQL = @"alter table produto_numero_serie add data_hora_cadastro datetime;
                        alter table produto_numero_serie add id_nfe int;" });
            // Splits serial numbers by stock location. Rows with no id_endereco_estoque become
            // inactive (1), rows with one become active (0), so every row ends up with a non-NULL
            // flag.
            _scripts.Add(new ScriptMV { ID = 2415, SQL = @"update produto_numero_serie set inativo = 1 where id_endereco_estoque is null;
                        update produto_numero_serie set inativo = 0 where id_endereco_estoque is not null;" });
            // Redefines the serial-number view to expose inativo. The inner join to
            // endereco_estoque leaves out serials with no stock location, which 2415 has just
            // marked inactive. The view's id_ponto_venda is the location's id_filial.
            _scripts.Add(new ScriptMV { ID = 2416, SQL = @"DECLARE @sqlNumSerieInativo AS nvarchar(4000); 
                        SET @sqlNumSerieInativo = 'alter view view_dravator_produto_numero_serie as
                        SELECT t1.id_produto, t1.id_variacao, t1.numero_serie, t2.id_filial as id_ponto_venda, t1.inativo
                        FROM produto_numero_serie t1
                        inner join endereco_estoque t2 on t2.id_endereco_estoque = t1.id_endereco_estoque'
                        EXEC(@sqlNumSerieInativo)" });
            // Adds a 30-character serial number column to NFe_item.
            _scripts.Add(new ScriptMV { ID = 2417, SQL = @"ALTER TABLE NFe_item ADD Lansazo_ProdNumeroSerie varchar(30);" });
            // Adds num_serie_multiplas_vendas to configuracao_filial. 2435 later sets it to 0 on
            // every row.
            _scripts.Add(new ScriptMV { ID = 2418, SQL = @"ALTER TABLE configuracao_filial ADD num_serie_multiplas_vendas bit;" });
            // Maps num_serie_multiplas_vendas under id_tabela 29.
            _scripts.Add(new ScriptMV { ID = 2419, SQL = @"insert into sincro_pdv_mapa_colunas
                        (id_tabela, nome_coluna_local, tipo_dados, nome_coluna_remota, valor_literal_texto, valor_literal_numerico, valor_literal_data_hora)
                        VALUES (29, 'num_serie_multiplas_vendas', 1, 'num_serie_multiplas_vendas', NULL, NULL, NULL)" });
            // A regular string with an explicit \r\n escape instead of a verbatim @ string. SQL
            // Server treats the line break and spaces as whitespace. It maps the inativo column
            // under id_tabela 23.
            _scripts.Add(new ScriptMV { ID = 2420, SQL = "insert into sincro_pdv_mapa_colunas (id_tabela, nome_coluna_local, tipo_dados, nome_coluna_remota , valor_literal_texto, valor_literal_numerico, valor_literal_data_hora)\r\n                        values (23, 'inativo', 1, 'inativo', null, null, null)" });
            // Changes data_nascimento to datetime. Existing values must convert implicitly, or the
            // ALTER fails.
            _scripts.Add(new ScriptMV { ID = 2421, SQL = @"alter table pessoa_fisica alter column data_nascimento datetime" });
            // Adds data_hora_alteracao to regra_tributacao_estado.
            _scripts.Add(new ScriptMV { ID = 2422, SQL = @"ALTER TABLE regra_tributacao_estado add data_hora_alteracao datetime" });
            // Stamps every existing row with the server's current time from getdate(), so no row
            // starts NULL.
            _scripts.Add(new ScriptMV { ID = 2423, SQL = @"UPDATE regra_tributacao_estado set data_hora_alteracao = getdate()" });
            // Seeds usar_referencia_cprod_xml in group 2 with the text 'False'.
            _scripts.Add(new ScriptMV { ID = 2424, SQL = @"INSERT INTO parametro (chave, id_parametro_grupo, descricao, valor) 
                        VALUES ('usar_referencia_cprod_xml', 2, 'Usar campo de referência do produto na tag cProd do XML de nota (NF-e, NFC-e e SAT)', 'False');" });
            // Registers table 41 for synchronization along with three columns, using positional
            // inserts.
            _scripts.Add(new ScriptMV { ID = 2425, SQL = @"INSERT INTO sincro_pdv_mapa_tabelas VALUES (41, 'parametro_grupo', 'parametro_grupo', 41, 0, '');
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (41, 'id_parametro_grupo', 1, 'id_parametro_grupo', NULL, NULL, NULL);
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (41, 'id_parametro_grupo_pai', 1, 'id_parametro_grupo_pai', NULL, NULL, NULL);
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (41, 'descricao', 1, 'descricao', NULL, NULL, NULL);" });
            // Registers table 42 and its four columns in the same way as 2425.
            _scripts.Add(new ScriptMV { ID = 2426, SQL = @"INSERT INTO sincro_pdv_mapa_tabelas VALUES (42, 'parametro', 'parametro', 42, 0, '');
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (42, 'chave', 1, 'chave', NULL, NULL, NULL);
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (42, 'id_parametro_grupo', 1, 'id_parametro_grupo', NULL, NULL, NULL);
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (42, 'descricao', 1, 'descricao', NULL, NULL, NULL);
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (42, 'valor', 1, 'valor', NULL, NULL, NULL);" });
            // Creates operacao and its eight foreign keys in one entry. The constraint
            // fk_usuario_alteracao is placed on id_usuario_vendedor, so the constraint name and
            // the column name do not correspond. All foreign key columns are nullable, and a NULL
            // skips its check.
            _scripts.Add(new ScriptMV { ID = 2427, SQL = @"CREATE TABLE operacao
                        (
	                        id_operacao int not null identity(1,1),
                            tipo tinyint,
                            id_filial smallint,
                            id_entidade int,
                            data_hora_cadastro datetime,
                            id_usuario_cadastro smallint,
                            id_usuario_vendedor smallint,
                            id_tabela_preco smallint,
                            id_modelo_documento_fiscal smallint,
                            id_serie_documento_fiscal smallint,
                            id_entidade_transportadora int,
	                        data_hora_entrada_saida datetime,    
                            placa_veiculo varchar(8),
                            uf_placa_veiculo varchar(2),
                            valor_frete decimal(15, 2),
                            valor_serguro decimal(15, 2),
                            valor_despesas_acessorias decimal(15, 2),
                            descricao_natureza_operacao varchar(60),
                            consumidor_final bit,
                            indicador_presenca smallint,
                            tipo_nota_fiscal smallint,
	                        PRIMARY KEY (id_operacao)
                        );

                        alter table operacao add constraint fk_filial
                        foreign key (id_filial) references filial (id_filial);

                        alter table operacao add constraint fk_entidade_cliente
                        foreign key (id_entidade) references entidade (id_entidade);

                        alter table operacao add constraint fk_usuario_cadastro_oper
                        foreign key (id_usuario_cadastro) references usuario (id_usuario);

                        alter table operacao add constraint fk_usuario_alteracao
                        foreign key (id_usuario_vendedor) references usuario (id_usuario);

                        alter table operacao add constraint fk_tabela_preco
                        foreign key (id_tabela_preco) references tabela_preco (id_tabela_preco);

                        alter table operacao add constraint fk_mod_doc_fiscal
                        foreign key (id_modelo_documento_fiscal) references modelo_documento_fiscal (id_modelo_documento_fiscal);

                        alter table operacao add constraint fk_serie_doc_fiscal
                        foreign key (id_serie_documento_fiscal) references serie_documento_fiscal (id_serie_documento_fiscal)

                        alter table operacao add constraint fk_entidade_transp
                        foreign key (id_entidade_transportadora) references entidade (id_entidade);
" });
            // Each referenced-document row belongs to one operacao through its NOT NULL
            // id_operacao. The varchar(44) columns hold access keys, and the ECF and COO numbers
            // are separate ints.
            _scripts.Add(new ScriptMV { ID = 2428, SQL = @"CREATE TABLE operacao_nf_referenciada
                        (
	                        id_operacao_nf_referenciada int not null identity(1,1),
                            id_operacao int not null,
                            tipo_referenciada tinyint,
                            nfe_chave_acesso varchar(44),
                            cte_chave_acesso varchar(44),
                            codigo_uf_emitente int,	
                            data_emissao datetime,
                            cpf_cnpj_emitente varchar(14),    
                            ie_emitente varchar(15),
                            modelo_documento varchar(2),
                            serie int,
                            numero_nf int,
                            numero_ecf int,
                            numero_coo int,
	                        PRIMARY KEY (id_operacao_nf_referenciada)
                        );

                        alter table operacao_nf_referenciada add constraint fk_operacao_nf_referenciada
                        foreign key (id_operacao) references operacao (id_operacao);" });
            // Stores volume data per operacao, with weights at decimal(15, 4).
            _scripts.Add(new ScriptMV { ID = 2429, SQL = @"CREATE TABLE operacao_nf_volume
                        (
	                        id_operacao_nf_volume int not null identity(1,1),
                            id_operacao int not null,
                            quantidade smallint,
                            especie varchar(60),
                            marca varchar(60),
                            numero varchar(60),
                            peso_bruto decimal(15, 4),
                            peso_liquido decimal(15, 4),
	                        PRIMARY KEY (id_operacao_nf_volume)
                        )

                        alter table operacao_nf_volume add constraint fk_operacao_nf_volume
                        foreign key (id_operacao) references operacao (id_operacao); " });
            // Creates the item table for operacao. id_produto and id_variacao together reference
            // produto_variacao, so both must match one variation row unless either is NULL, in
            // which case SQL Server skips the check. The column quntidade_comercial is replaced in
            // 2433.
            _scripts.Add(new ScriptMV { ID = 2430, SQL = @"CREATE TABLE operacao_item
                        (
	                        id_operacao_item int not null identity(1,1),
                            id_operacao int not null,
                            sequencia smallint,
                            id_produto int,
                            id_variacao smallint,
                            quntidade_comercial decimal (15, 4),
                            sigla_unidade_comercial varchar(20),
                            quantidade_tributavel decimal (15, 4),
                            sigla_unidade_tributavel varchar(20),
                            id_nop smallint,
                            id_cst_icms smallint,
                            valor_bc_icms decimal (15, 2),
                            aliquota_icms decimal(7, 4),
                            percentual_reducao_base_calculo_icms decimal(7, 4),
                            valor_icms decimal (15, 2),
                            valor_bc_icms_st decimal (15, 2),
                            aliquota_icms_st decimal (7, 4),
                            aliquota_interestadual_icms_st decimal (7, 4),
                            valor_icms_st decimal (15, 2),
                            mva decimal (7, 4),
                            id_cst_ipi smallint,
                            valor_bc_ipi decimal (15, 2),
                            aliquota_ipi decimal (7, 4),
                            valor_ipi decimal (15, 2),
                            codigo_enquadramento_ipi varchar(3),
                            id_cst_pis smallint,
                            valor_bc_pis decimal (15, 2),
                            aliquota_pis decimal (7, 4),
                            valor_pis decimal (15, 2),
                            id_cst_cofins smallint,
                            valor_bc_cofins decimal (15, 2),
                            aliquota_cofins decimal (7, 4),
                            valor_cofins decimal (15, 2),
                            valor_frete decimal (15, 2),
                            valor_seguro decimal (15, 2),
                            valor_outros decimal (15, 2),
                            informacoes_adicionais varchar(500),
                            valor_unitario_bruto_comercial decimal (17, 6),
                            valor_unitario_bruto_tributavel decimal (17, 6),
                            valor_unitario_liquido_comercial decimal (17, 6),
                            valor_unitario_liquido_tributavel decimal (17, 6),
                            valor_total_bruto_comercial decimal (15, 2),
                            valor_total_bruto_tributavel decimal (15, 2),
                            valor_total_liquido_comercial decimal (15, 2),
                            valor_total_liquido_tributavel decimal (15, 2),
                            valor_total_desconto decimal (15, 2),
                            percentual_fundo_pobreza decimal (7, 4),
                            valor_fundo_pobreza decimal (15, 2),
                            valor_bc_fundo_pobreza decimal (15, 2),
                            percentual_fundo_pobreza_st decimal (7, 4),
                            valor_fundo_pobreza_st decimal (15, 2),
                            valor_bc_fundo_pobreza_st decimal (15, 2),
                            percentual_fundo_pobreza_ret decimal (7, 4),
                            valor_fundo_pobreza_ret decimal (15, 2),
                            valor_bc_fundo_pobreza_ret decimal (15, 2),
	                        PRIMARY KEY (id_operacao_item)
                        );

                        alter table operacao_item add constraint fk_operacao_item
                        foreign key (id_operacao) references operacao (id_operacao);

                        alter table operacao_item with check add constraint fk_oper_item_produto_variacao
                        foreign key(id_produto, id_variacao) references produto_variacao(id_produto, id_variacao);

                        alter table operacao_item add constraint fk_operacao_item_nop
                        foreign key (id_nop) references nop (id_nop);

                        alter table operacao_item add constraint fk_operacao_item_cst_icms
                        foreign key (id_cst_icms) references situacao_tributaria_icms (id_situacao_tributaria_icms);

                        alter table operacao_item add constraint fk_operacao_item_cst_ipi
                        foreign key (id_cst_ipi) references situacao_tributaria_ipi (id_situacao_tributaria_ipi);

                        alter table operacao_item add constraint fk_operacao_item_cst_pis
                        foreign key (id_cst_pis) references situacao_tributaria_pis (id_situacao_tributaria_pis);

                        alter table operacao_item add constraint fk_operacao_item_cst_cofins
                        foreign key (id_cst_cofins) references situacao_tributaria_cofins (id_situacao_tributaria_cofins);" });
            // A payment belongs to one operacao and may name a card operator. 2521 later adds
            // parcela and data_vencimento.
            _scripts.Add(new ScriptMV { ID = 2431, SQL = @"CREATE TABLE operacao_pagamento
                        (
	                        id_operacao_pagamento int not null identity(1,1),
                            id_operacao int not null,
                            indicador_pagamento smallint,
                            meio_pagamento smallint,
                            valor decimal (15, 2),
                            tipo_integracao smallint,
                            id_operadora_cartao smallint,
                            codigo_autorizacao varchar(30),
	                        PRIMARY KEY (id_operacao_pagamento)
                        )

                        alter table operacao_pagamento add constraint fk_operacao_pagamento_operacao
                        foreign key (id_operacao) references operacao (id_operacao);

                        alter table operacao_pagamento add constraint fk_operacao_pagamento_oper_cartao
                        foreign key (id_operadora_cartao) references operadora_cartao (id_operadora_cartao);" });
            // Stores free text of up to 5000 characters per operacao, in as many rows as needed.
            _scripts.Add(new ScriptMV { ID = 2432, SQL = @"CREATE TABLE operacao_informacao_adicional
                        (
	                        id_operacao_informacao_adicional int not null identity(1,1),
                            id_operacao int not null,
                            texto_observacao varchar(5000),
	                        PRIMARY KEY (id_operacao_informacao_adicional)
                        )

                        alter table operacao_informacao_adicional add constraint fk_operacao_inf_adic_operacao
                        foreign key (id_operacao) references operacao (id_operacao);" });
            // Drops quntidade_comercial from 2430 and adds quantidade_comercial. Values in the
            // dropped column are not carried over, and the new column starts NULL.
            _scripts.Add(new ScriptMV { ID = 2433, SQL = @"ALTER TABLE operacao_item DROP COLUMN quntidade_comercial;
                        ALTER TABLE operacao_item ADD quantidade_comercial decimal (15, 4);" });
            // Repeats the product view definition from 2360 with data_hora_alteracao appended to
            // the select list.
            _scripts.Add(new ScriptMV { ID = 2434, SQL = @"DECLARE @sql_data_alt AS nvarchar(4000); 
                        SET @sql_data_alt = 'ALTER VIEW [dbo].[view_dravator_produto] AS 
                        SELECT CASE WHEN (t1.cest IS NOT NULL AND LEN(t1.cest) > 0) THEN t1.cest ELSE (SELECT TOP 1 cest FROM ncm_cest WHERE ncm = REPLACE(t1.id_ncm, ''.'', '''')) end as cest,
                        t1.id_produto, t1.nome, t1.situacao, t1.id_unidade_medida, t1.tipo_variacao, t1.referencia_interna_produto, t1.preco_custo, 
                        t1.preco_aquisicao, t1.preco_venda, t1.preco_venda_atacado, t1.id_hierarquia_produto, 
                        CAST(dbo.ListarIcmsSaidaProduto(t1.id_produto, 0) AS SMALLINT) AS id_situacao_tributaria_icms, 1 AS arredondamento_truncamento, 
                        CASE WHEN EXISTS(SELECT t0.id_produto FROM produto_insumo AS t0(NOLOCK) WHERE t0.id_produto = t1.id_produto) THEN 1 ELSE 2 END AS producao_propria_terceiros, 
                        dbo.ListarIcmsSaidaProduto(t1.id_produto, 1) AS aliquota_saida_icms, t2.nome AS nome_marca_produto, '''' AS hash_md5, 
                        t1.id_ncm, t1.tipo_item, t1.tributacao_pis_diferenciada, t1.id_situacao_tributaria_pis, t1.aliquota_pis, t1.tributacao_cofins_diferenciada,
                        t1.id_situacao_tributaria_cofins, t1.aliquota_cofins, t1.id_situacao_tributaria_ipi, t1.aliquota_ipi, t1.perc_red_bc_icms, t1.dias_validade,
                        t1.valor_energetico, t1.valor_energetico_percentual, t1.quantidade_carboidratos, t1.quantidade_carboidratos_percentual, t1.quantidade_proteinas, t1.quantidade_proteinas_percentual,
                        t1.quantidade_gorduras_totais, t1.quantidade_gorduras_totais_percentual, t1.quantidade_gorduras_saturadas, t1.quantidade_gorduras_saturadas_percentual,
                        t1.quantidade_gorduras_trans, t1.quantidade_gorduras_trans_percentual, t1.quantidade_fibra_alimentar, t1.quantidade_fibra_alimentar_percentual,
                        t1.quantidade_sodio, t1.quantidade_sodio_percentual, t1.receita, t1.id_nop_venda, t1.origem_produto, t1.data_hora_alteracao 
                        FROM dbo.produto AS t1 WITH (NOLOCK) 
                        INNER JOIN dbo.marca_produto AS t2 WITH (NOLOCK) ON t1.id_marca_produto = t2.id_marca_produto'
                        EXEC (@sql_data_alt)" });
            // Sets num_serie_multiplas_vendas to 0 on every branch.
            _scripts.Add(new ScriptMV { ID = 2435, SQL = @"UPDATE configuracao_filial SET num_serie_multiplas_vendas = 0;" });
            // Creates lot and expiry records. Only id_produto, id_filial and
            // id_nota_fiscal_entrada get foreign keys, in 2437–2439, and id_nfe gets none.
            _scripts.Add(new ScriptMV { ID = 2436, SQL = @"CREATE TABLE produto_lote_validade
                        (
	                        id_produto_lote_validade int identity(1,1) not null,
	                        id_produto int,
	                        id_filial smallint,
	                        id_nota_fiscal_entrada int,
	                        id_nfe int,
	                        numero_lote varchar(100),
	                        data_entrada datetime,
	                        data_validade datetime,
	                        quantidade decimal(15,4),
	                        PRIMARY KEY (id_produto_lote_validade)
                        );" });
            // Adds a WITH CHECK key to produto. It passes on the empty new table.
            _scripts.Add(new ScriptMV { ID = 2437, SQL = @"alter table produto_lote_validade with check add constraint fk_lote_produto
                        foreign key(id_produto)
                        references produto(id_produto)" });
            // Adds a WITH CHECK key to filial.
            _scripts.Add(new ScriptMV { ID = 2438, SQL = @"alter table produto_lote_validade with check add constraint fk_lote_filial
                        foreign key(id_filial)
                        references filial(id_filial)" });
            // Adds a WITH CHECK key to nota_fiscal for the entry invoice.
            _scripts.Add(new ScriptMV { ID = 2439, SQL = @"alter table produto_lote_validade with check add constraint fk_lote_nota_entrada
                        foreign key(id_nota_fiscal_entrada)
                        references nota_fiscal(id_nota_fiscal);" });
            // Adds the per-product lot and expiry control flag.
            _scripts.Add(new ScriptMV { ID = 2440, SQL = "alter table produto add controlar_lote_validade bit;" });
            // Sets the flag to 0 for every product, so lot control starts switched off.
            _scripts.Add(new ScriptMV { ID = 2441, SQL = "update produto set controlar_lote_validade = 0;" });
            // controlar_entrega_itens is NOT NULL DEFAULT 0, so every existing order gets 0 when
            // the column is added.
            _scripts.Add(new ScriptMV { ID = 2442, SQL = "alter table pedido_venda add controlar_entrega_itens bit not null default 0" });
            // Adds a lot number to item_operacao_pdv and its companion table, at the same
            // varchar(100) as produto_lote_validade.numero_lote.
            _scripts.Add(new ScriptMV { ID = 2443, SQL = @"alter table dravator_item_operacao_pdv add numero_lote_validade varchar(100);
                        alter table item_operacao_pdv add numero_lote_validade varchar(100);" });
            // Adds a nullable cancelled flag to operacao_item.
            _scripts.Add(new ScriptMV { ID = 2444, SQL = "ALTER TABLE operacao_item ADD cancelado bit NULL;" });
            // '10.13' and its children '10.13.1' and '10.13.2' form a three-level chain. Each
            // child names '10.13' as its parent, and each row is granted to profile 1 in the entry
            // right after it.
            _scripts.Add(new ScriptMV { ID = 2445, SQL = @"insert into permissao_acesso
                       (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('10.13', 'FncLoteValidadeProduto', 'Incluir/Visualizar lote validade', 2, 2, '10', 12)" });
            // Grants '10.13' to profile 1.
            _scripts.Add(new ScriptMV { ID = 2446, SQL = @"insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '10.13', NULL)" });
            // Defines '10.13.1' under '10.13'.
            _scripts.Add(new ScriptMV { ID = 2447, SQL = @"insert into permissao_acesso
                       (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('10.13.1', 'FncAlterarLoteValidadeProduto', 'Alterar lote validade', 2, 2, '10.13', 1)" });
            // Grants '10.13.1' to profile 1.
            _scripts.Add(new ScriptMV { ID = 2448, SQL = @"insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '10.13.1', NULL)" });
            // Defines '10.13.2' under '10.13' with sequencia 2.
            _scripts.Add(new ScriptMV { ID = 2449, SQL = @"insert into permissao_acesso
                       (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('10.13.2', 'FncExcluirLoteValidadeProduto', 'Excluir lote validade', 2, 2, '10.13', 2)" });
            // Grants '10.13.2' to profile 1.
            _scripts.Add(new ScriptMV { ID = 2450, SQL = @"insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso, id_valor_permissao_acesso) values (1, '10.13.2', NULL)" });
            // Adds the finished-goods stock control flag to produto.
            _scripts.Add(new ScriptMV { ID = 2451, SQL = @"ALTER TABLE produto ADD controlar_estoque_produto_acabado bit;" });
            // Sets the finished-goods flag to 0 on every product.
            _scripts.Add(new ScriptMV { ID = 2452, SQL = @"UPDATE produto SET controlar_estoque_produto_acabado = 0;" });
            // Adds a 100-character codigo_receita_uf to each branch.
            _scripts.Add(new ScriptMV { ID = 2453, SQL = @"ALTER TABLE configuracao_filial ADD codigo_receita_uf varchar(100)" });
            // Adds a 512-character observation to PDV items.
            _scripts.Add(new ScriptMV { ID = 2454, SQL = @"ALTER TABLE item_operacao_pdv ADD observacao varchar(512)" });
            // Adds valor_bc_icms_st_compra. 2460 drops it again, and 2461 replaces it with five
            // more detailed columns.
            _scripts.Add(new ScriptMV { ID = 2455, SQL = @"alter table produto add valor_bc_icms_st_compra decimal(15,2)" });
            // Adds six effective-ICMS columns to item_nota_fiscal. 2457 adds four matching columns
            // to nfe_item.
            _scripts.Add(new ScriptMV { ID = 2456, SQL = @"ALTER TABLE item_nota_fiscal add valor_bc_icms_st_retido decimal(15,2)
                        ALTER TABLE item_nota_fiscal add valor_icms_st_retido decimal(15,2)
                        ALTER TABLE item_nota_fiscal add perc_red_bc_icms_efetivo decimal(7,4)
                        ALTER TABLE item_nota_fiscal add valor_bc_icms_efetivo decimal(15,2)
                        ALTER TABLE item_nota_fiscal add perc_icms_efetivo decimal(7,4)
                        ALTER TABLE item_nota_fiscal add valor_icms_efetivo decimal(15,2)" });
            // Adds the nfe_item counterparts of the effective base, reduction and ICMS values,
            // with the same precisions.
            _scripts.Add(new ScriptMV { ID = 2457, SQL = @"ALTER TABLE nfe_item add Prod_PercRedBCEfet decimal(7,4)
                        ALTER TABLE nfe_item add Prod_ValorBCEfet decimal(15,2)
                        ALTER TABLE nfe_item add Prod_PercIcmsEfet decimal(7,4)
                        ALTER TABLE nfe_item add Prod_ValorIcmsEfet decimal(15,2)" });
            // Updates quantidade_preco_atacado on every product row.
            _scripts.Add(new ScriptMV { ID = 2458, SQL = @"UPDATE produto SET quantidade_preco_atacado = 0;" });
            // Adds quantidade_preco_atacado at decimal(15,4). The product view exposes it from
            // 2463 on.
            _scripts.Add(new ScriptMV { ID = 2459, SQL = @"ALTER TABLE produto ADD quantidade_preco_atacado decimal(15,4);" });
            // Drops the column added in 2455, together with any data it held.
            _scripts.Add(new ScriptMV { ID = 2460, SQL = "alter table produto drop column valor_bc_icms_st_compra" });
            // Adds five purchase ICMS ST columns: unit values at decimal(20,6), totals at
            // decimal(15,2) and quantity at decimal(20,3).
            _scripts.Add(new ScriptMV { ID = 2461, SQL = @"ALTER TABLE produto ADD valor_unitario_bc_icms_st_compra decimal(20,6)
                        ALTER TABLE produto ADD valor_total_bc_icms_st_compra decimal(15,2)
                        ALTER TABLE produto ADD quantidade_icms_st_compra decimal(20,3)
                        ALTER TABLE produto ADD valor_unitario_icms_st_compra decimal(20,6)
                        ALTER TABLE produto ADD valor_total_icms_st_compra decimal(15,2)" });
            // Adds an int tempo_espera_contingencia to each branch. 2465 maps it under id_tabela
            // 29.
            _scripts.Add(new ScriptMV { ID = 2462, SQL = @"alter table configuracao_filial add tempo_espera_contingencia int" });
            // Adds quantidade_preco_atacado to the view. It has to come after 2459, because a view
            // cannot name a column that does not exist.
            _scripts.Add(new ScriptMV { ID = 2463, SQL = @"DECLARE @sql_quant_atacado AS nvarchar(4000); 
                        SET @sql_quant_atacado = 'ALTER VIEW [dbo].[view_dravator_produto] AS 
                        SELECT CASE WHEN (t1.cest IS NOT NULL AND LEN(t1.cest) > 0) THEN t1.cest ELSE (SELECT TOP 1 cest FROM ncm_cest WHERE ncm = REPLACE(t1.id_ncm, ''.'', '''')) end as cest,
                        t1.id_produto, t1.nome, t1.situacao, t1.id_unidade_medida, t1.tipo_variacao, t1.referencia_interna_produto, t1.preco_custo, 
                        t1.preco_aquisicao, t1.preco_venda, t1.preco_venda_atacado, t1.id_hierarquia_produto, 
                        CAST(dbo.ListarIcmsSaidaProduto(t1.id_produto, 0) AS SMALLINT) AS id_situacao_tributaria_icms, 1 AS arredondamento_truncamento, 
                        CASE WHEN EXISTS(SELECT t0.id_produto FROM produto_insumo AS t0(NOLOCK) WHERE t0.id_produto = t1.id_produto) THEN 1 ELSE 2 END AS producao_propria_terceiros, 
                        dbo.ListarIcmsSaidaProduto(t1.id_produto, 1) AS aliquota_saida_icms, t2.nome AS nome_marca_produto, '''' AS hash_md5, 
                        t1.id_ncm, t1.tipo_item, t1.tributacao_pis_diferenciada, t1.id_situacao_tributaria_pis, t1.aliquota_pis, t1.tributacao_cofins_diferenciada,
                        t1.id_situacao_tributaria_cofins, t1.aliquota_cofins, t1.id_situacao_tributaria_ipi, t1.aliquota_ipi, t1.perc_red_bc_icms, t1.dias_validade,
                        t1.valor_energetico, t1.valor_energetico_percentual, t1.quantidade_carboidratos, t1.quantidade_carboidratos_percentual, t1.quantidade_proteinas, t1.quantidade_proteinas_percentual,
                        t1.quantidade_gorduras_totais, t1.quantidade_gorduras_totais_percentual, t1.quantidade_gorduras_saturadas, t1.quantidade_gorduras_saturadas_percentual,
                        t1.quantidade_gorduras_trans, t1.quantidade_gorduras_trans_percentual, t1.quantidade_fibra_alimentar, t1.quantidade_fibra_alimentar_percentual,
                        t1.quantidade_sodio, t1.quantidade_sodio_percentual, t1.receita, t1.id_nop_venda, t1.origem_produto, t1.data_hora_alteracao, t1.quantidade_preco_atacado 
                        FROM dbo.produto AS t1 WITH (NOLOCK) 
                        INNER JOIN dbo.marca_produto AS t2 WITH (NOLOCK) ON t1.id_marca_produto = t2.id_marca_produto'
                        EXEC (@sql_quant_atacado)" });
            // Sets quantidade_preco_atacado to 0 on every product after the column from 2459
            // exists.
            _scripts.Add(new ScriptMV { ID = 2464, SQL = @"UPDATE produto SET quantidade_preco_atacado = 0;" });
            // Maps tempo_espera_contingencia from 2462 under id_tabela 29.
            _scripts.Add(new ScriptMV { ID = 2465, SQL = @"insert into sincro_pdv_mapa_colunas
                        (id_tabela, nome_coluna_local, tipo_dados, nome_coluna_remota, valor_literal_texto, valor_literal_numerico, valor_literal_data_hora)
                        VALUES (29, 'tempo_espera_contingencia', 1, 'tempo_espera_contingencia', NULL, NULL, NULL)" });
            // Maps quantidade_preco_atacado under id_tabela 10, matching the view column from
            // 2463.
            _scripts.Add(new ScriptMV { ID = 2466, SQL = @"insert into sincro_pdv_mapa_colunas
                        (id_tabela, nome_coluna_local, tipo_dados, nome_coluna_remota, valor_literal_texto, valor_literal_numerico, valor_literal_data_hora)
                        VALUES (10, 'quantidade_preco_atacado', 1, 'quantidade_preco_atacado', NULL, NULL, NULL)" });
            // Entries 2468 to 2472 map the five purchase ICMS ST columns of 2461 under id_tabela
            // 10, one per entry.
            _scripts.Add(new ScriptMV { ID = 2468, SQL = @"insert into sincro_pdv_mapa_colunas
                        (id_tabela, nome_coluna_local, tipo_dados, nome_coluna_remota, valor_literal_texto, valor_literal_numerico, valor_literal_data_hora)
                        VALUES (10, 'valor_unitario_bc_icms_st_compra', 1, 'valor_unitario_bc_icms_st_compra', NULL, NULL, NULL)" });
            // Maps the total ICMS ST purchase base.
            _scripts.Add(new ScriptMV { ID = 2469, SQL = @"insert into sincro_pdv_mapa_colunas
                        (id_tabela, nome_coluna_local, tipo_dados, nome_coluna_remota, valor_literal_texto, valor_literal_numerico, valor_literal_data_hora)
                        VALUES (10, 'valor_total_bc_icms_st_compra', 1, 'valor_total_bc_icms_st_compra', NULL, NULL, NULL)" });
            // Maps the ICMS ST purchase quantity.
            _scripts.Add(new ScriptMV { ID = 2470, SQL = @"insert into sincro_pdv_mapa_colunas
                        (id_tabela, nome_coluna_local, tipo_dados, nome_coluna_remota, valor_literal_texto, valor_literal_numerico, valor_literal_data_hora)
                        VALUES (10, 'quantidade_icms_st_compra', 1, 'quantidade_icms_st_compra', NULL, NULL, NULL)" });
            // Maps the unit ICMS ST purchase value.
            _scripts.Add(new ScriptMV { ID = 2471, SQL = @"insert into sincro_pdv_mapa_colunas
                        (id_tabela, nome_coluna_local, tipo_dados, nome_coluna_remota, valor_literal_texto, valor_literal_numerico, valor_literal_data_hora)
                        VALUES (10, 'valor_unitario_icms_st_compra', 1, 'valor_unitario_icms_st_compra', NULL, NULL, NULL)" });
            // Maps the total ICMS ST purchase value, the last of the five.
            _scripts.Add(new ScriptMV { ID = 2472, SQL = @"insert into sincro_pdv_mapa_colunas
                        (id_tabela, nome_coluna_local, tipo_dados, nome_coluna_remota, valor_literal_texto, valor_literal_numerico, valor_literal_data_hora)
                        VALUES (10, 'valor_total_icms_st_compra', 1, 'valor_total_icms_st_compra', NULL, NULL, NULL)" });
            // Appends the five purchase ICMS ST columns of 2461 to the view's select list.
            _scripts.Add(new ScriptMV { ID = 2473, SQL = @"DECLARE @sql_icms_st_compra AS nvarchar(4000); 
                        SET @sql_icms_st_compra = 'ALTER VIEW [dbo].[view_dravator_produto] AS 
                        SELECT CASE WHEN (t1.cest IS NOT NULL AND LEN(t1.cest) > 0) THEN t1.cest ELSE (SELECT TOP 1 cest FROM ncm_cest WHERE ncm = REPLACE(t1.id_ncm, ''.'', '''')) end as cest,
                        t1.id_produto, t1.nome, t1.situacao, t1.id_unidade_medida, t1.tipo_variacao, t1.referencia_interna_produto, t1.preco_custo, 
                        t1.preco_aquisicao, t1.preco_venda, t1.preco_venda_atacado, t1.id_hierarquia_produto, 
                        CAST(dbo.ListarIcmsSaidaProduto(t1.id_produto, 0) AS SMALLINT) AS id_situacao_tributaria_icms, 1 AS arredondamento_truncamento, 
                        CASE WHEN EXISTS(SELECT t0.id_produto FROM produto_insumo AS t0(NOLOCK) WHERE t0.id_produto = t1.id_produto) THEN 1 ELSE 2 END AS producao_propria_terceiros, 
                        dbo.ListarIcmsSaidaProduto(t1.id_produto, 1) AS aliquota_saida_icms, t2.nome AS nome_marca_produto, '''' AS hash_md5, 
                        t1.id_ncm, t1.tipo_item, t1.tributacao_pis_diferenciada, t1.id_situacao_tributaria_pis, t1.aliquota_pis, t1.tributacao_cofins_diferenciada,
                        t1.id_situacao_tributaria_cofins, t1.aliquota_cofins, t1.id_situacao_tributaria_ipi, t1.aliquota_ipi, t1.perc_red_bc_icms, t1.dias_validade,
                        t1.valor_energetico, t1.valor_energetico_percentual, t1.quantidade_carboidratos, t1.quantidade_carboidratos_percentual, t1.quantidade_proteinas, t1.quantidade_proteinas_percentual,
                        t1.quantidade_gorduras_totais, t1.quantidade_gorduras_totais_percentual, t1.quantidade_gorduras_saturadas, t1.quantidade_gorduras_saturadas_percentual,
                        t1.quantidade_gorduras_trans, t1.quantidade_gorduras_trans_percentual, t1.quantidade_fibra_alimentar, t1.quantidade_fibra_alimentar_percentual,
                        t1.quantidade_sodio, t1.quantidade_sodio_percentual, t1.receita, t1.id_nop_venda, t1.origem_produto, t1.data_hora_alteracao, t1.quantidade_preco_atacado, t1.valor_unitario_bc_icms_st_compra,
                        t1.valor_total_bc_icms_st_compra, t1.quantidade_icms_st_compra, t1.valor_unitario_icms_st_compra, t1.valor_total_icms_st_compra
                        FROM dbo.produto AS t1 WITH (NOLOCK) 
                        INNER JOIN dbo.marca_produto AS t2 WITH (NOLOCK) ON t1.id_marca_produto = t2.id_marca_produto'
                        EXEC (@sql_icms_st_compra)" });
            // Inserts data_validacao_icms_st_compra in group 2 by position, with its value held as
            // text.
            _scripts.Add(new ScriptMV { ID = 2474, SQL = @"INSERT INTO parametro VALUES ('data_validacao_icms_st_compra', 2, 'Data de início da validação para o ICMS ST de compra', '01/06/2019')" });
            // A regular string with \r\n escapes that adds lot numbers to both stock document item
            // tables.
            _scripts.Add(new ScriptMV { ID = 2475, SQL = "alter table item_documento_estoque_edicao add numero_lote_validade varchar(100);\r\n                        alter table item_documento_estoque add numero_lote_validade varchar(100);" });
            // Adds a principal flag to impressoras.
            _scripts.Add(new ScriptMV { ID = 2476, SQL = @"alter table impressoras add principal bit;" });
            // Sets principal to 0 on every printer, so no printer starts as principal.
            _scripts.Add(new ScriptMV { ID = 2477, SQL = @"update impressoras set principal = 0;" });
            // Adds a per-contact e-mail flag.
            _scripts.Add(new ScriptMV { ID = 2478, SQL = @"alter table entidade_contato add enviar_email_documentos bit;" });
            // Sets the e-mail flag to 0 for every contact.
            _scripts.Add(new ScriptMV { ID = 2479, SQL = @"update entidade_contato set enviar_email_documentos = 0;" });
            // A regular string with \r\n escapes, holding three ALTER statements that add
            // 1000-character default observation texts to each branch.
            _scripts.Add(new ScriptMV { ID = 2480, SQL = "ALTER TABLE configuracao_filial ADD observacao_padrao_pedido varchar(1000);\r\n                        ALTER TABLE configuracao_filial ADD observacao_consignacao varchar(1000);\r\n                        ALTER TABLE configuracao_filial ADD observacao_ordem_servico varchar(1000);" });
            // Adds a lot number to order items, the same size as elsewhere.
            _scripts.Add(new ScriptMV { ID = 2481, SQL = @"ALTER TABLE item_pedido_venda ADD numero_lote_validade varchar(100);" });
            // Adds a branch-level service fee percent at decimal(7,4), so up to 999.9999.
            _scripts.Add(new ScriptMV { ID = 2482, SQL = @"ALTER TABLE configuracao_filial ADD percentual_taxa_servico decimal(7, 4);" });
            // Adds the fee percent to pre_venda.
            _scripts.Add(new ScriptMV { ID = 2483, SQL = @"ALTER TABLE pre_venda ADD percentual_taxa_servico decimal(7, 4);" });
            // Adds the computed fee value to pre_venda at decimal(12,2).
            _scripts.Add(new ScriptMV { ID = 2484, SQL = @"ALTER TABLE pre_venda ADD valor_taxa_servico decimal(12, 2);" });
            // Adds the substitute ICMS purchase total at decimal(15,2) and the unit value at
            // decimal(20,6), following the pattern of 2461.
            _scripts.Add(new ScriptMV { ID = 2485, SQL = @"ALTER TABLE produto ADD valor_total_icms_substituto_compra decimal(15,2)
                        ALTER TABLE produto ADD valor_unitario_icms_substituto_compra decimal(20,6)" });
            // Adds valor_icms_substituto to item_nota_fiscal.
            _scripts.Add(new ScriptMV { ID = 2486, SQL = @"ALTER TABLE item_nota_fiscal ADD valor_icms_substituto decimal(15,2);" });
            _scripts.Add(new ScriptMV { ID = 2487, SQL = @"ALTER TABLE item_nota_fiscal ADD valor_icms_substituto decimal(15,2);" });
            // Adds the nfe_item counterpart of the substitute ICMS value.
            _scripts.Add(new ScriptMV { ID = 2488, SQL = @"ALTER TABLE nfe_item ADD Prod_IcmsValorSubstituto decimal(15,2)" });
            // Latest view redefinition in this list, ending with the two substitute ICMS columns
            // from 2485. Each redefinition replaces the whole view, so every column from earlier
            // versions is repeated. The text lives in nvarchar(4000), and SET silently cuts off
            // anything past 4000 characters, so each added column lengthens a string with a fixed
            // limit.
            _scripts.Add(new ScriptMV { ID = 2489, SQL = @"DECLARE @sql_icms_st_compra AS nvarchar(4000); 
                        SET @sql_icms_st_compra = 'ALTER VIEW [dbo].[view_dravator_produto] AS 
                        SELECT CASE WHEN (t1.cest IS NOT NULL AND LEN(t1.cest) > 0) THEN t1.cest ELSE (SELECT TOP 1 cest FROM ncm_cest WHERE ncm = REPLACE(t1.id_ncm, ''.'', '''')) end as cest,
                        t1.id_produto, t1.nome, t1.situacao, t1.id_unidade_medida, t1.tipo_variacao, t1.referencia_interna_produto, t1.preco_custo, 
                        t1.preco_aquisicao, t1.preco_venda, t1.preco_venda_atacado, t1.id_hierarquia_produto, 
                        CAST(dbo.ListarIcmsSaidaProduto(t1.id_produto, 0) AS SMALLINT) AS id_situacao_tributaria_icms, 1 AS arredondamento_truncamento, 
                        CASE WHEN EXISTS(SELECT t0.id_produto FROM produto_insumo AS t0(NOLOCK) WHERE t0.id_produto = t1.id_produto) THEN 1 ELSE 2 END AS producao_propria_terceiros, 
                        dbo.ListarIcmsSaidaProduto(t1.id_produto, 1) AS aliquota_saida_icms, t2.nome AS nome_marca_produto, '''' AS hash_md5, 
                        t1.id_ncm, t1.tipo_item, t1.tributacao_pis_diferenciada, t1.id_situacao_tributaria_pis, t1.aliquota_pis, t1.tributacao_cofins_diferenciada,
                        t1.id_situacao_tributaria_cofins, t1.aliquota_cofins, t1.id_situacao_tributaria_ipi, t1.aliquota_ipi, t1.perc_red_bc_icms, t1.dias_validade,
                        t1.valor_energetico, t1.valor_energetico_percentual, t1.quantidade_carboidratos, t1.quantidade_carboidratos_percentual, t1.quantidade_proteinas, t1.quantidade_proteinas_percentual,
                        t1.quantidade_gorduras_totais, t1.quantidade_gorduras_totais_percentual, t1.quantidade_gorduras_saturadas, t1.quantidade_gorduras_saturadas_percentual,
                        t1.quantidade_gorduras_trans, t1.quantidade_gorduras_trans_percentual, t1.quantidade_fibra_alimentar, t1.quantidade_fibra_alimentar_percentual,
                        t1.quantidade_sodio, t1.quantidade_sodio_percentual, t1.receita, t1.id_nop_venda, t1.origem_produto, t1.data_hora_alteracao, t1.quantidade_preco_atacado, t1.valor_unitario_bc_icms_st_compra,
                        t1.valor_total_bc_icms_st_compra, t1.quantidade_icms_st_compra, t1.valor_unitario_icms_st_compra, t1.valor_total_icms_st_compra, t1.valor_total_icms_substituto_compra, t1.valor_unitario_icms_substituto_compra 
                        FROM dbo.produto AS t1 WITH (NOLOCK) 
                        INNER JOIN dbo.marca_produto AS t2 WITH (NOLOCK) ON t1.id_marca_produto = t2.id_marca_produto'
                        EXEC (@sql_icms_st_compra)" });
            // Maps both substitute ICMS columns under id_tabela 10, by position, within one entry.
            _scripts.Add(new ScriptMV { ID = 2490, SQL = @"INSERT INTO sincro_pdv_mapa_colunas VALUES (10, 'valor_total_icms_substituto_compra', 1, 'valor_total_icms_substituto_compra', NULL, NULL, NULL)
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (10, 'valor_unitario_icms_substituto_compra', 1, 'valor_unitario_icms_substituto_compra', NULL, NULL, NULL)" });
            // Adds imprimir_parcelamento to serie_documento_fiscal.
            _scripts.Add(new ScriptMV { ID = 2491, SQL = @"ALTER TABLE serie_documento_fiscal add imprimir_parcelamento bit" });
            // Sets imprimir_parcelamento to 0 on every series.
            _scripts.Add(new ScriptMV { ID = 2492, SQL = @"UPDATE serie_documento_fiscal SET imprimir_parcelamento = 0" });
            // Adds a manufacturing date and a 30-character codigo_agregacao to lot records.
            _scripts.Add(new ScriptMV { ID = 2493, SQL = @"ALTER TABLE produto_lote_validade ADD data_fabricacao datetime;
                        ALTER TABLE produto_lote_validade ADD codigo_agregacao varchar(30);" });
            // Writes an explicit value to codigo_agregacao on every lot row, replacing NULL.
            _scripts.Add(new ScriptMV { ID = 2494, SQL = @"UPDATE produto_lote_validade SET codigo_agregacao = '';" });
            // Adds four card operator settings in one entry, all nullable.
            _scripts.Add(new ScriptMV { ID = 2495, SQL = @"ALTER TABLE operadora_cartao add ativa bit;
                        ALTER TABLE operadora_cartao add padrao bit;                       
                        ALTER TABLE operadora_cartao add antecipar_credito bit;
                        ALTER TABLE operadora_cartao add dias_credito_valor smallint;" });
            // Fills the new card operator columns on every row with one UPDATE each: active 1,
            // padrao 0, antecipar_credito 0 and dias_credito_valor 0.
            _scripts.Add(new ScriptMV { ID = 2496, SQL = @"UPDATE operadora_cartao SET ativa = 1;
                        UPDATE operadora_cartao SET padrao = 0;                       
                        UPDATE operadora_cartao SET antecipar_credito = 0;
                        UPDATE operadora_cartao SET dias_credito_valor = 0;" });
            // Maps the four card operator columns under id_tabela 3, the same id whose condicoes
            // 2229 cleared.
            _scripts.Add(new ScriptMV { ID = 2497, SQL = @"insert into sincro_pdv_mapa_colunas
                        (id_tabela, nome_coluna_local, tipo_dados, nome_coluna_remota, valor_literal_texto, valor_literal_numerico, valor_literal_data_hora)
                        VALUES (3, 'ativa', 1, 'ativa', NULL, NULL, NULL);

                        insert into sincro_pdv_mapa_colunas
                        (id_tabela, nome_coluna_local, tipo_dados, nome_coluna_remota, valor_literal_texto, valor_literal_numerico, valor_literal_data_hora)
                        VALUES (3, 'padrao', 1, 'padrao', NULL, NULL, NULL);

                        insert into sincro_pdv_mapa_colunas
                        (id_tabela, nome_coluna_local, tipo_dados, nome_coluna_remota, valor_literal_texto, valor_literal_numerico, valor_literal_data_hora)
                        VALUES (3, 'antecipar_credito', 1, 'antecipar_credito', NULL, NULL, NULL);

                        insert into sincro_pdv_mapa_colunas
                        (id_tabela, nome_coluna_local, tipo_dados, nome_coluna_remota, valor_literal_texto, valor_literal_numerico, valor_literal_data_hora)
                        VALUES (3, 'dias_credito_valor', 1, 'dias_credito_valor', NULL, NULL, NULL);" });
            // Adds tipo_tabela_preco as tinyint, so values range from 0 to 255.
            _scripts.Add(new ScriptMV { ID = 2498, SQL = @"ALTER TABLE tabela_preco ADD tipo_tabela_preco tinyint" });
            // Maps tipo_acrescimo onto the new tipo_tabela_preco: 0 becomes 1 and 1 becomes 2.
            // Rows with any other tipo_acrescimo, or NULL, keep tipo_tabela_preco NULL.
            _scripts.Add(new ScriptMV { ID = 2499, SQL = @"update tabela_preco set tipo_tabela_preco = 1 where tipo_acrescimo = 0;
                        update tabela_preco set tipo_tabela_preco = 2 where tipo_acrescimo = 1;" });
            // Writes codigo_agregacao on every lot row, as 2494 does.
            _scripts.Add(new ScriptMV { ID = 2500, SQL = @"UPDATE produto_lote_validade SET codigo_agregacao = '';" });
            // Maps tipo_tabela_preco under id_tabela 24.
            _scripts.Add(new ScriptMV { ID = 2501, SQL = @"insert into sincro_pdv_mapa_colunas
                        (id_tabela, nome_coluna_local, tipo_dados, nome_coluna_remota, valor_literal_texto, valor_literal_numerico, valor_literal_data_hora)
                        VALUES (24, 'tipo_tabela_preco', 1, 'tipo_tabela_preco', NULL, NULL, NULL);" });
            // Seeds two group-8 parameters for sales orders in one entry. The first starts as
            // 'false'.
            _scripts.Add(new ScriptMV { ID = 2502, SQL = @"INSERT INTO parametro (chave, id_parametro_grupo, descricao, valor) 
                        VALUES ('liberar_pedido_apos_cadastro', 8, 'Marcar o Pedido de Venda como Liberado automaticamente após encerrar o cadastro ou edição', 'false');

                        INSERT INTO parametro (chave, id_parametro_grupo, descricao, valor) 
                        VALUES ('cliente_padrao_pedido', 8, 'Id do cliente padrão para Pedido de Venda', '');" });
            // Widens the unit sigla to 20 characters on unidade_medida and on the nfe_item copy.
            // Widening a varchar keeps existing data.
            _scripts.Add(new ScriptMV { ID = 2503, SQL = @"alter table unidade_medida alter column sigla varchar(20);
                        alter table nfe_item alter column Lansazo_Sigla_Unidade_Medida_Primaria varchar(20);" });
            // Adds id_promocao to operacao_item.
            _scripts.Add(new ScriptMV { ID = 2504, SQL = @"alter table operacao_item add id_promocao smallint;" });
            // Links operacao_item.id_promocao to promocao. No WITH CHECK is given, and the column
            // is NULL on every row.
            _scripts.Add(new ScriptMV { ID = 2505, SQL = @"alter table operacao_item add constraint fk_operacao_item_promocao
                        foreign key(id_promocao)
                        references promocao(id_promocao)" });
            // Registers produto_kit as sync table 44, before its five columns are mapped in 2507.
            _scripts.Add(new ScriptMV { ID = 2506, SQL = @"INSERT INTO sincro_pdv_mapa_tabelas VALUES (44, 'produto_kit', 'produto_kit', 44, 0, '');" });
            // Maps five produto_kit columns under id_tabela 44, by position.
            _scripts.Add(new ScriptMV { ID = 2507, SQL = @"INSERT INTO sincro_pdv_mapa_colunas VALUES (44, 'id_produto_kit', 1, 'id_produto_kit', NULL, NULL, NULL);
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (44, 'id_produto', 1, 'id_produto', NULL, NULL, NULL);
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (44, 'id_produto_item_kit', 1, 'id_produto_item_kit', NULL, NULL, NULL);
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (44, 'id_variacao_item_kit', 1, 'id_variacao_item_kit', NULL, NULL, NULL);
                        INSERT INTO sincro_pdv_mapa_colunas VALUES (44, 'quantidade', 1, 'quantidade', NULL, NULL, NULL);" });
            // Creates ativacao with an identity key and a 100-character codigo_ativacao.
            _scripts.Add(new ScriptMV { ID = 2508, SQL = @"CREATE TABLE ativacao
                        (
	                        id_ativacao int identity(1,1) not null,
	                        codigo_ativacao varchar(100)
	                        PRIMARY KEY (id_ativacao)
                        );" });
            // Widens parametro.descricao to 1000 characters before 2510 inserts a description
            // longer than the earlier ones.
            _scripts.Add(new ScriptMV { ID = 2509, SQL = @"alter table parametro alter column descricao varchar(1000);" });
            // Seeds tecla_atalho_filtrar with 'Control+F'. The description caps a combination at
            // two keys joined by '+'.
            _scripts.Add(new ScriptMV { ID = 2510, SQL = @"INSERT INTO parametro (chave, id_parametro_grupo, descricao, valor) 
                        VALUES ('tecla_atalho_filtrar', 1, 'Combinação de teclas de atalho para botão de aplicar filtros. Utilizar no máximo 2 teclas. Informar o comando correto de cada tecla. Separar comandos com + (ex Control+F) - Se uma combinação já estiver em uso em uma tela as 2 funções serão executadas', 'Control+F');" });
            // Stores referenced documents for an invoice still being edited, keyed through the
            // varchar(20) chave_nota_fiscal to nota_fiscal_edicao. That column must be a primary
            // key or unique there for SQL Server to create this foreign key.
            _scripts.Add(new ScriptMV { ID = 2511, SQL = @"CREATE TABLE nota_fiscal_referenciada_edicao (
                        id_nota_fiscal_referenciada_edicao int not null identity (1,1),
                        chave_nota_fiscal varchar(20) not null,
                        chave_acesso varchar(44),
                        cpf_cnpj_emitente varchar(14),
                        ie_emitente varchar(20),
                        codigo_uf_emitente int,
                        data_emissao datetime,
                        modelo_referenciado smallint not null,
                        serie int, 
                        numero int, 
                        ecf_numero_sequencial int,
                        ecf_coo int,
                        primary key (id_nota_fiscal_referenciada_edicao),
                        constraint fk_nf_edicao_ref_nf foreign key (chave_nota_fiscal) references nota_fiscal_edicao(chave_nota_fiscal)
                        )" });
            // Counterpart for issued invoices, linked by a NOT NULL int id_nota_fiscal.
            // modelo_referenciado is required in both tables.
            _scripts.Add(new ScriptMV { ID = 2512, SQL = @"CREATE TABLE nota_fiscal_referenciada (
                        id_nota_fiscal_referenciada int not null identity (1,1),
                        id_nota_fiscal int not null,
                        chave_acesso varchar(44),
                        cpf_cnpj_emitente varchar(14),
                        ie_emitente varchar(20),
                        codigo_uf_emitente int,
                        data_emissao datetime,
                        modelo_referenciado smallint not null,
                        serie int, 
                        numero int, 
                        ecf_numero_sequencial int,
                        ecf_coo int,
                        primary key (id_nota_fiscal_referenciada),
                        constraint fk_nf_ref_nota_fiscal foreign key (id_nota_fiscal) references nota_fiscal(id_nota_fiscal)
                        )" });
            // Sets altera_valor_documento to 0 for the financial entry type with id 1 only.
            _scripts.Add(new ScriptMV { ID = 2513, SQL = @"update tipo_lancamento_financeiro set altera_valor_documento = 0  where id_tipo_lancamento_financeiro = 1" });
            // Adds a nullable calcular_valor_unitario flag to three item tables in one entry.
            _scripts.Add(new ScriptMV { ID = 2514, SQL = @"ALTER TABLE item_nota_fiscal_edicao ADD calcular_valor_unitario bit;
                        ALTER TABLE item_nota_fiscal ADD calcular_valor_unitario bit;
                        ALTER TABLE item_operacao_pdv ADD calcular_valor_unitario bit;" });
            // Creates configuracao_multiloja with an identity key and no foreign key on id_filial.
            _scripts.Add(new ScriptMV { ID = 2515, SQL = @"CREATE TABLE configuracao_multiloja (
                        id_configuracao_multiloja int not null identity (1,1),
                        id_filial int, 
                        tipo_banco_dados smallint,
                        primary key (id_configuracao_multiloja))" });
            // Defines nine permission rows in one entry: three printing children of '14.4', the
            // '88' group with two children, and top-level '89', '90' and '91'. The top-level
            // inserts leave id_permissao_acesso_pai out of the column list, so it takes the
            // column's default.
            _scripts.Add(new ScriptMV { ID = 2516, SQL = @"insert into permissao_acesso (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('14.4.1', 'FncImprimirPedidoComValores', 'Impressão de pedidos COM valores', 2, 3, '14.4', 1);

                        insert into permissao_acesso (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('14.4.2', 'FncImprimirPedidoSemValores', 'Impressão de pedidos SEM valores', 2, 3, '14.4', 2);

                        insert into permissao_acesso (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('14.4.3', 'FncImprimirPedidoSeparacao', 'Impressão de separação de pedidos', 2, 3, '14.4', 3);

                        insert into permissao_acesso (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, sequencia)
                        values ('88', 'AppInfoComplementarNotaFiscal', 'Informações complementares da nota fiscal', 1, 4, 88);

                        insert into permissao_acesso (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('88.1', 'FncIncluirAlterarInfoComplementarNotaFiscal', 'Incluir ou Alterar informações complementares da nota fiscal', 2, 4, '88', 1);

                        insert into permissao_acesso (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, id_permissao_acesso_pai, sequencia)
                        values ('88.2', 'FncExcluirInfoComplementarNotaFiscal', 'Excluir informações complementares da nota fiscal', 2, 4, '88', 2);

                        insert into permissao_acesso (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, sequencia)
                        values ('89', 'AppEmissaoNotaFiscalAvulsa', 'Emissão de nota fiscal avulsa', 1, 4, 89);

                        insert into permissao_acesso (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, sequencia)
                        values ('90', 'AppParametroSistema', 'Parãmetros do sistema', 1, 7, 90);

                        insert into permissao_acesso (id_permissao_acesso, rotulo, nome, tipo_permissao, id_aplicativo, sequencia)
                        values ('91', 'AppImpressoras', 'Impressoras', 1, 7, 91);" });
            // Grants all nine ids in a single INSERT … SELECT from permissao_acesso, so only ids
            // present there receive a grant row. id_valor_permissao_acesso is omitted and takes
            // its default.
            _scripts.Add(new ScriptMV { ID = 2517, SQL = @"insert into permissao_acesso_perfil_usuario (id_perfil_usuario, id_permissao_acesso)
                        select 1, id_permissao_acesso from permissao_acesso where id_permissao_acesso in ('14.4.1', '14.4.2', '14.4.3', '88', '88.1', '88.2', '89', '90', '91')" });
            // Adds the branch where a credit voucher was issued, with a key to filial, in one
            // entry.
            _scripts.Add(new ScriptMV { ID = 2518, SQL = @"ALTER TABLE vale_credito ADD id_filial_cadastro smallint;
                        ALTER TABLE vale_credito ADD CONSTRAINT fk_vale_credito_filial_compra 
                        FOREIGN KEY (id_filial_cadastro) REFERENCES filial(id_filial);" });
            // Assigns branch 1 to every existing voucher.
            _scripts.Add(new ScriptMV { ID = 2519, SQL = "update vale_credito set id_filial_cadastro = 1" });
            // Issues an ADD for id_filial_cadastro declared as smallint NOT NULL.
            _scripts.Add(new ScriptMV { ID = 2520, SQL = "ALTER TABLE vale_credito ADD id_filial_cadastro smallint not null;" });
            // Adds parcela and data_vencimento to operacao_pagamento in one ALTER TABLE ADD with a
            // comma-separated column list.
            _scripts.Add(new ScriptMV { ID = 2521, SQL = "ALTER TABLE operacao_pagamento ADD parcela smallint not null, data_vencimento datetime not null;" });

            // Returns the inherited list itself, now holding this version's entries in the order
            // they were added.
            return _scripts;
        }
    }
}
