/*
 * Holds one product line of a comanda: the comanda it belongs to, the product variation, barcode,
 * quantity, unit price, gross total, discount, net total, stock address, note and seller. It
 * carries no logic, and nothing here derives Valor_Total or Valor_Total_Liquido from the other
 * amounts.
 */
using ERP.API.Dominio.Entidades.Comercial;
using ERP.API.Dominio.Entidades.Logistica;
using ERP.API.Dominio.Entidades.Pessoas;

namespace ERP.API.Dominio.Mapeamento.Comercial
{
    public class COM_Comanda_Produto : IEntidade 
    {
        /// <summary>
        /// Every member is virtual so that NHibernate can proxy the entity for lazy loading.
        /// </summary>
        public virtual int Id_Comanda_Produto { get; set; }
        public virtual COM_Comanda Comanda { get; set; }
        public virtual LGT_Produto_Variacao Produto_Variacao { get; set; }
        public virtual string Codigo_Barras { get; set; }
        public virtual decimal Quantidade { get; set; }
        public virtual decimal Valor_Unitario { get; set; }
        public virtual decimal Valor_Total { get; set; }
        public virtual decimal Valor_Desconto_Total { get; set; }
        public virtual decimal Valor_Total_Liquido { get; set; }
        public virtual LGT_Endereco_Estoque Endereco_Estoque { get; set; }
        public virtual string Observacao { get; set; }
        public virtual PES_Pessoa Entidade_Vendedor { get; set; }

    }
}
