using static ERP.API.Dominio.Enumerados;

namespace ERP.API.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Item of a COM_Pre_Venda. Id_Variacao is a plain short held next to the Produto_Variacao
    /// reference and is 0 when unset. Quantities are decimal, so fractional amounts such as 0.75
    /// are allowed. Id_Motivo_Desconto and Id_Promocao are nullable, so a null (no discount reason,
    /// no promotion) is distinct from id 0. Members are virtual for NHibernate proxies.
    /// </summary>
    public class COM_Item_Pre_Venda : IEntidade
    {
        public virtual int Id_Item_Pre_Venda { get; set; }

        /// <summary>
        /// Owning pre-sale, which COM_Pre_Venda.AdicionarItemPreVenda sets when the item is added.
        /// </summary>
        public virtual COM_Pre_Venda Pre_Venda { get; set; }
        
        /// <summary>
        /// Referencia ao cadastro Cad_DetProd
        /// </summary>
        public virtual ERP.API.Dominio.Entidades.Logistica.LGT_Produto_Variacao Produto_Variacao { get; set; }
        
        /// <summary>
        /// Se não for informada a variação é indicativo que é produto ORIGINAL.
        /// </summary>
        public virtual short Id_Variacao { get; set; }
        
        /// <summary>
        /// Campo Opcional. Código de 13 dígitos lido no código de barras por exemplo
        /// </summary>
        public virtual string Codigo_Sinonimo { get; set; }
        
        /// <summary>
        /// Campo opcional. Unidade Secundária do item vendido
        /// </summary>
        public virtual string Sigla_Unidade_Logistica_Secundaria { get; set; }
        
        /// <summary>
        /// Preenchido apenas quando diferente da Sigla unidade primária
        /// Quantidade manual vendida do produto ÔVariavelÕ
        /// </summary>
        public virtual decimal Quantidade_Secundaria { get; set; }
        
        /// <summary>
        /// Unidade Primária do item vendido
        /// </summary>
        public virtual string Sigla_Unidade_Logistica { get; set; }

        /// <summary>
        /// Quantidade calculada automaticamente 
        /// </summary>
        public virtual decimal Quantidade_Primaria { get; set; }

        /// <summary>
        /// Valor unitário bruto na unidade principal do produto
        /// </summary>
        public virtual decimal Valor_Unitario_Bruto { get; set; }

        /// <summary>
        /// Valor unitário liquido na unidade principal do produto (Valor Unitario - Desconto)
        /// </summary>
        public virtual decimal Valor_Unitario_Liquido { get; set; }

        /// <summary>
        /// Valor total do item
        /// </summary>
        public virtual decimal Valor_Total_Liquido { get; set; }

        /// <summary>
        /// Usuário vendedor do item
        /// </summary>
        public virtual SIS_Usuario Usuario_Vendedor { get; set; }

        /// <summary>
        /// Códido do desconto aplicado no item
        /// </summary>
        public virtual short? Id_Motivo_Desconto { get; set; }

        /// <summary>
        /// Usuário que aplicou o desconto no item
        /// </summary>
        public virtual SIS_Usuario Usuario_Desconto { get; set; }

        /// <summary>
        /// Preenhcido apenas para itens que controla número de série
        /// </summary>
        public virtual string Numero_Serie { get; set; }

        /// <summary>
        /// Preenchido se o item foi vendido por Promoção Especial (Referência a tabela Cad_Acometida)
        /// </summary>
        public virtual short? Id_Promocao { get; set; }

        /// <summary>
        /// Mantido apenas por compatibilidade
        /// </summary>
        public virtual bool Cancelado { get; set; }

        /// <summary>
        /// Mantido apenas por compatibilidade
        /// </summary>
        public virtual string Data_Controle_Restaurante { get; set; }

        /// <summary>
        /// Mantido apenas por compatibilidade
        /// </summary>
        public virtual string Nome_Completo_Item { get; set; }

        /// <summary>
        /// Mantido apenas por compatibilidade
        /// </summary>
        public virtual bool Imprimir { get; set; }

        /// <summary>
        /// Mantido apenas por compatibilidade
        /// </summary>
        public virtual bool Entregue { get; set; }

        /// <summary>
        /// Mantido apenas por compatibilidade
        /// </summary>
        public virtual SituacaoItemComanda Situacao { get; set; }
    }
}
