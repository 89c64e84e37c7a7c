/*
 * Configuration of an online store bound to a branch and a price table. It holds access URL and
 * credentials, an API consumer key and secret, appearance settings and the integration type with
 * its token. Images appear both as raw byte arrays and as separate long ids, and colours are
 * stored as plain strings.
 */
using System;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Loja_Virtual : IEntidade
    {
        public virtual int Id_Loja_Virtual { get; set; }
        public virtual PES_Filial Filial { get; set; }
        public virtual String Descricao { get; set; }
        public virtual COM_Tabela_Preco Tabela_Preco { get; set; }
        public virtual String Url_Loja_Virtual { get; set; }
        public virtual String Usuario_Loja_Virtual { get; set; }
        public virtual String Senha_Loja_Virtual { get; set; }
        public virtual String Consumer_Key { get; set; }
        public virtual String Consumer_Secret { get; set; }
        public virtual Byte[] Imagem_Logo_Topo { get; set; }
        public virtual Byte[] Imagem_Banner_Topo { get; set; }
        public virtual Byte[] Imagem_Fundo { get; set; }
        public virtual long Id_Imagem_Logo { get; set; }
        public virtual long Id_Imagem_Banner_Topo { get; set; }
        public virtual long Id_Imagem_Fundo { get; set; }
        public virtual String Cor_Cabecalho { get; set; }
        public virtual String Cor_Fundo { get; set; }
        public virtual String Cor_Rodape { get; set; }
        public virtual String Cor_Titulo_Cabecalho { get; set; }
        public virtual String Cor_Contadores_Carrinho { get; set; }
        public virtual String Cor_Botoes_Loja { get; set; }
        /// <summary>
        /// Tipo_Integracao selects the integration kind from the TipoIntegracaoLojaVirtual
        /// enumeration.
        /// </summary>
        public virtual Enumerados.TipoIntegracaoLojaVirtual Tipo_Integracao { get; set; }
        public virtual String Gumga_Token { get; set; }
        /// <summary>
        /// Nullable; null means no last order update time is stored.
        /// </summary>
        public virtual DateTime? Data_Ultima_Atualizacao_Pedido { get; set; }
        /// <summary>
        /// Nullable short; null when no sale price type is set.
        /// </summary>
        public virtual Int16? Tipo_Preco_Venda { get; set; }
    }
}
