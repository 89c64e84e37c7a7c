/*
 * Defines a service package and its sale to an entity. COM_Pacote holds the header, and
 * COM_Pacote_Servico lists its services with quantity and prices. COM_Pacote_Entidade ties a
 * package to a PES_Entidade at a branch with a status, and its COM_Pacote_Entidade_Servico and
 * COM_Pacote_Entidade_Forma_Pgto rows point back to it. Every member is a stored value; nothing
 * here computes totals or balances.
 */
using System;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.OrdemServico;
using Lansazo.Dominio.Entidades.PDV;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Pacote : IEntidade
    {
        public virtual int Id_Pacote { get; set; }
        public virtual string Codigo_Pacote { get; set; }
        public virtual string Nome_Pacote { get; set; }
        public virtual PES_Filial Filial { get; set; }
        public virtual DateTime Data_Hora_Cadastro { get; set; }
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        public virtual bool Ativo { get; set; }
        /// <summary>
        /// Stored total; nothing here recomputes it from the COM_Pacote_Servico rows, so callers
        /// must keep it in step.
        /// </summary>
        public virtual decimal Valor_Total { get; set; }
    }

    public class COM_Pacote_Entidade : IEntidade
    {
        public virtual int Id_Pacote_Entidade { get; set; }
        /// <summary>
        /// The assignment carries its own Filial, which is not checked against Pacote.Filial.
        /// </summary>
        public virtual PES_Filial Filial { get; set; }
        public virtual PES_Entidade Entidade { get; set; }
        public virtual COM_Pacote Pacote { get; set; }
        public virtual DateTime Data_Hora_Cadastro { get; set; }
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        public virtual Enumerados.SituacaoPacoteEntidade Situacao { get; set; }
    }

    public class COM_Pacote_Entidade_Forma_Pgto : IEntidade
    {
        public virtual int Id_Pacote_Entidade_Forma_Pgto { get; set; }
        public virtual COM_Pacote_Entidade Pacote_Entidade { get; set; }
        public virtual PDV_Finalizador_Pdv Finalizador_Pdv { get; set; }
        public virtual PDV_Operadora_Cartao Operadora_Cartao { get; set; }
        public virtual decimal Valor { get; set; }
        public virtual string Documento { get; set; }
        /// <summary>
        /// Parcela is a short, so installment numbers above 32767 do not fit.
        /// </summary>
        public virtual short Parcela { get; set; }
        public virtual DateTime? Data_Vencimento { get; set; }
    }

    public class COM_Pacote_Entidade_Servico : IEntidade
    {
        public virtual int Id_Pacote_Entidade_Servico { get; set; }
        public virtual COM_Pacote_Entidade Pacote_Entidade { get; set; }
        public virtual ORS_Servico Servico { get; set; }
        public virtual decimal Quantidade_Adquirida { get; set; }
        /// <summary>
        /// Quantidade_Saldo is a separate stored value; nothing in this class ties it to
        /// Quantidade_Adquirida or decreases it.
        /// </summary>
        public virtual decimal Quantidade_Saldo { get; set; }
        public virtual decimal Valor_Unitario { get; set; }
        public virtual decimal Valor_Total { get; set; }
    }

    public class COM_Pacote_Servico : IEntidade
    {
        public virtual int Id_Pacote_Servico { get; set; }
        public virtual ORS_Servico Servico { get; set; }
        public virtual COM_Pacote Pacote { get; set; }
        public virtual decimal Quantidade { get; set; }
        public virtual decimal Valor_Unitario { get; set; }
        /// <summary>
        /// Valor_Total is stored next to Quantidade and Valor_Unitario, not computed from them.
        /// </summary>
        public virtual decimal Valor_Total { get; set; }
    }
}
