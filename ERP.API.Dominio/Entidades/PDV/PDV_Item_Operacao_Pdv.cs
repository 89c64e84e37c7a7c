using System;

namespace ERP.API.Dominio.Entidades.PDV
{

    /// <summary>
    /// Entidade da tabela PDV_Item_Operacao_Pdv
    /// </summary>
    public class PDV_Item_Operacao_Pdv : IEntidade
    {
        #region Construtores

        /// <summary>
        /// Construtor vazio.
        /// </summary>
        public PDV_Item_Operacao_Pdv()
        {

        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Item_Operacao_Pdv. (chave primária)
        /// </summary>
        public virtual int Id_Item_Operacao_Pdv { get; set; }
        
        /// <summary>
        /// Obtém ou define Operacao.
        /// </summary>
        public virtual PDV_Operacao_Pdv Operacao { get; set; }
        
        /// <summary>
        /// Obtém ou define Produto.
        /// </summary>
        public virtual ERP.API.Dominio.Entidades.Logistica.LGT_Produto Produto { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Variacao.
        /// </summary>
        public virtual Int16 Id_Variacao { get; set; }
        
        /// <summary>
        /// Obtém ou define Codigo_Barras.
        /// </summary>
        public virtual String Codigo_Barras { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Situacao_Tributaria_Icms.
        /// </summary>
        public virtual Int16 Id_Situacao_Tributaria_Icms { get; set; }

        /// <summary>
        /// Obtém ou define Sigla_Unidade_Logistica_Secundaria.
        /// </summary>
        public virtual String Sigla_Unidade_Logistica_Secundaria { get; set; }

        /// <summary>
        /// Obtém ou define Quantidade_Secundaria.
        /// </summary>
        public virtual decimal Quantidade_Secundaria { get; set; }
        
        /// <summary>
        /// Obtém ou define Sigla_Unidade_Logistica_Primaria.
        /// </summary>
        public virtual String Sigla_Unidade_Logistica_Primaria { get; set; }
        
        /// <summary>
        /// Obtém ou define Quantidade_Primaria.
        /// </summary>
        public virtual decimal Quantidade_Primaria { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor_Unitario_Bruto.
        /// </summary>
        public virtual decimal Valor_Unitario_Bruto { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor_Unitario_Liquido.
        /// </summary>
        public virtual decimal Valor_Unitario_Liquido { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor_Total_Liquido.
        /// </summary>
        public virtual decimal Valor_Total_Liquido { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Usuario_Vendedor.
        /// </summary>
        public virtual Int16? Id_Usuario_Vendedor { get; set; }
        
        /// <summary>
        /// Obtém ou define Cancelado.
        /// </summary>
        public virtual Boolean Cancelado { get; set; }
        
        /// <summary>
        /// Obtém ou define String_Ecf.
        /// </summary>
        public virtual String String_Ecf { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor_Desconto.
        /// </summary>
        public virtual decimal Valor_Desconto { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor_Acrescimo.
        /// </summary>
        public virtual decimal Valor_Acrescimo { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Usuario_Desconto.
        /// </summary>
        public virtual Int16? Id_Usuario_Desconto { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Motivo_Desconto.
        /// </summary>
        public virtual Int16? Id_Motivo_Desconto { get; set; }
        
        /// <summary>
        /// Obtém ou define Aliquota_Icms.
        /// </summary>
        public virtual decimal Aliquota_Icms { get; set; }
        
        /// <summary>
        /// Obtém ou define Preco_Custo.
        /// </summary>
        public virtual decimal Preco_Custo { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Produto_Original.
        /// </summary>
        public virtual Int32 Id_Produto_Original { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Variacao_Original.
        /// </summary>
        public virtual Int16 Id_Variacao_Original { get; set; }
        
        /// <summary>
        /// Obtém ou define Item.
        /// </summary>
        public virtual Int16 Item { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor_Ajuste.
        /// </summary>
        public virtual decimal Valor_Ajuste { get; set; }
        
        /// <summary>
        /// Obtém ou define Codigo_Totalizador_Imposto_Ecf.
        /// </summary>
        public virtual String Codigo_Totalizador_Imposto_Ecf { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Item_Pre_Venda.
        /// </summary>
        public virtual Int32? Id_Item_Pre_Venda { get; set; }
        
        /// <summary>
        /// Obtém ou define Numero_Dav.
        /// </summary>
        public virtual Int32? Numero_Dav { get; set; }
        
        /// <summary>
        /// Obtém ou define Numero_Serie.
        /// </summary>
        public virtual String Numero_Serie { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Promocao.
        /// </summary>
        public virtual Int16? Id_Promocao { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Nop.
        /// </summary>
        public virtual Int16? Id_Nop { get; set; }
        
        /// <summary>
        /// Obtém ou define Numero_Lote_Validade.
        /// </summary>
        public virtual String Numero_Lote_Validade { get; set; }
        
        /// <summary>
        /// Obtém ou define Observacao.
        /// </summary>
        public virtual String Observacao { get; set; }
        
        /// <summary>
        /// Obtém ou define Calcular_Valor_Unitario.
        /// </summary>
        public virtual Boolean Calcular_Valor_Unitario { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor_Total_Bruto.
        /// </summary>
        public virtual decimal Valor_Total_Bruto { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor_Unitario_Tributavel.
        /// </summary>
        public virtual decimal Valor_Unitario_Tributavel { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor_Total_Tributavel.
        /// </summary>
        public virtual decimal Valor_Total_Tributavel { get; set; }
        
        /// <summary>
        /// Obtém ou define Percentual_Desconto.
        /// </summary>
        public virtual decimal Percentual_Desconto { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Endereco_Estoque.
        /// </summary>
        public virtual int Id_Endereco_Estoque { get; set; }
        
        #endregion
    }
}
