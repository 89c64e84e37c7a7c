/*
 * Declares the NHibernate mapping of COM_Loja_Virtual onto the loja_virtual table. It sets up a
 * native-generated key, many-to-one links to Filial and Tabela_Preco, required Descricao and
 * Url_Loja_Virtual strings capped at 200, three images stored as binary blobs, and plain columns
 * for colours, integration type and a timestamp. The constructor only declares the mapping and
 * does no work of its own.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;
using NHibernate.Type;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Loja_VirtualMap : ClassMap<COM_Loja_Virtual>
    {
        public COM_Loja_VirtualMap()
        {
            this.Table("loja_virtual");
            // Native lets NHibernate choose identity, sequence or hi/lo from the database dialect,
            // so the key is filled in on insert, not by the caller.
            this.Id(x => x.Id_Loja_Virtual, "id_loja_virtual").GeneratedBy.Native();
            this.References(x => x.Filial, "id_filial");
            // The foreign key column is id_tabela_preco_loja_virtual rather than a name taken from
            // the property. Neither this reference nor Filial is marked Not.Nullable, so both may
            // be null.
            this.References(x => x.Tabela_Preco, "id_tabela_preco_loja_virtual");
            this.Map(x => x.Descricao, "descricao").Not.Nullable().Length(200);
            this.Map(x => x.Url_Loja_Virtual, "url_loja_virtual").Not.Nullable().Length(200);
            this.Map(x => x.Usuario_Loja_Virtual, "usuario_loja_virtual").Length(100);
            this.Map(x => x.Senha_Loja_Virtual, "senha_loja_virtual").Length(200);
            this.Map(x => x.Consumer_Key, "consumer_key").Length(200);
            this.Map(x => x.Consumer_Secret, "consumer_secret").Length(200);
            this.Map(x => x.Imagem_Logo_Topo, "imagem_logo_topo").CustomType<BinaryBlobType>();
            this.Map(x => x.Imagem_Banner_Topo, "imagem_banner_topo").CustomType<BinaryBlobType>();
            this.Map(x => x.Imagem_Fundo, "imagem_fundo").CustomType<BinaryBlobType>();
            // These ids are plain columns, not References, so NHibernate loads no entity and
            // enforces no foreign key for them, separate from the blob columns above.
            this.Map(x => x.Id_Imagem_Logo, "id_imagem_logo").Nullable();
            this.Map(x => x.Id_Imagem_Banner_Topo, "id_imagem_banner_topo").Nullable();
            this.Map(x => x.Id_Imagem_Fundo, "id_imagem_fundo").Nullable();
            this.Map(x => x.Cor_Cabecalho, "cor_cabecalho");
            this.Map(x => x.Cor_Fundo, "cor_fundo");
            this.Map(x => x.Cor_Rodape, "cor_rodape");
            this.Map(x => x.Cor_Titulo_Cabecalho, "cor_titulo_cabecalho");
            this.Map(x => x.Cor_Contadores_Carrinho, "cor_contadores_carrinho");
            this.Map(x => x.Cor_Botoes_Loja, "cor_botoes_loja");
            this.Map(x => x.Tipo_Integracao, "tipo_integracao");
            this.Map(x => x.Gumga_Token, "gumga_token");
            this.Map(x => x.Data_Ultima_Atualizacao_Pedido, "data_ultima_atualizacao_pedido");
            this.Map(x => x.Tipo_Preco_Venda, "tipo_preco_venda");
        }
    }
}
