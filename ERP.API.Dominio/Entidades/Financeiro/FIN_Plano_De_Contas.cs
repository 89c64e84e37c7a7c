/*
 * Describes one account in a chart of accounts; Conta_Pai refers to another instance of this
 * class, so accounts can be nested into a hierarchy, with Sequencia and flags such as
 * Aceita_Lancamento and Inativa kept per account.
 */
namespace ERP.API.Dominio.Entidades.Financeiro
{
    public class FIN_Plano_De_Contas : IEntidade
    {
        public virtual int Id_Conta { get; set; }
        public virtual string Descricao { get; set; }
        public virtual string Classificacao_Contabil { get; set; }
        public virtual string Observacao { get; set; }
        public virtual bool Aceita_Lancamento { get; set; }
        public virtual bool Tipo_Debito { get; set; }
        public virtual FIN_Plano_De_Contas Conta_Pai { get; set; }
        public virtual short Sequencia { get; set; }
        public virtual byte Tipo_Conta_Dre { get; set; }
        public virtual bool Inativa { get; set; }
    }
}
