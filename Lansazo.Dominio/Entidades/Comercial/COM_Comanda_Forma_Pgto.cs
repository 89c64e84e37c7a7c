/*
 * Holds one payment posted on a COM_Comanda: the user who posted it, the PDV_Finalizador_Pdv, and
 * references to a COM_Pacote_Entidade_Servico, a PES_Vale_Credito and a PDV_Operadora_Cartao, with
 * value, document, installment number and nullable due date. It has no behavior, so the code that
 * builds it decides which references are filled.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.PDV;
using Lansazo.Dominio.Entidades.Financeiro;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Comanda_Forma_Pgto : IEntidade
    {
        public virtual Int32 Id_Comanda_Forma_Pagamento { get; set; }
        public virtual COM_Comanda Comanda { get; set; }
        public virtual SIS_Usuario Usuario_Lancamento { get; set; }
        public virtual PDV_Finalizador_Pdv Finalizador { get; set; }
        public virtual COM_Pacote_Entidade_Servico Pacote_Entidade_Servico { get; set; }
        public virtual PES_Vale_Credito Vale_Credito { get; set; }
        public virtual PDV_Operadora_Cartao Operadora_Cartao { get; set; }
        public virtual Decimal Valor { get; set; }
        public virtual String Documento { get; set; }
        public virtual Int16 Parcela { get; set; }
        public virtual DateTime? Data_Vencimento { get; set; }
    }
}
