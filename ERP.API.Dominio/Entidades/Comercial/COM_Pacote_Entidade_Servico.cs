/*
 * Tracks one service inside a person's package: quantity bought, quantity left, unit price and
 * total. A comanda payment line can point at it through its Pacote_Entidade_Servico property.
 */
using ERP.API.Dominio.Entidades.OrdemServico;

namespace ERP.API.Dominio.Entidades.Comercial
{
    public class COM_Pacote_Entidade_Servico : IEntidade
    {
        public virtual int Id_Pacote_Entidade_Servico { get; set; }

        public virtual COM_Pacote_Entidade Pacote_Entidade { get; set; }

        public virtual ORS_Servico Servico { get; set; }

        public virtual decimal Quantidade_Adquirida { get; set; }

        public virtual decimal Quantidade_Saldo { get; set; }

        public virtual decimal Valor_Unitario { get; set; }

        public virtual decimal Valor_Total { get; set; }
    }
}
