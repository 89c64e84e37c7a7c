/*
 * Chart-of-accounts entry. It holds a description, an accounting classification and codes, and
 * flags for accepting postings, debit type and inactivity. An optional parent account links
 * entries into a tree. It also carries Tipo_Conta_Dre, Categoria_Dre and enum-typed nature,
 * indicator and plan type.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Util;

namespace Lansazo.Dominio.Entidades.Financeiro
{
    public class FIN_Plano_De_Contas : IEntidade
    {
        public virtual int Id_Conta { get; set; }
        public virtual string Descricao { get; set; }
        public virtual string Classificacao_Contabil { get; set; }
        public virtual string Observacao { get; set; }
        public virtual bool Aceita_Lancamento { get; set; }
        public virtual bool Tipo_Debito { get; set; }
        /// <summary>
        /// Self-reference; following Conta_Pai walks up the account tree.
        /// </summary>
        public virtual FIN_Plano_De_Contas Conta_Pai { get; set; }
        public virtual short Sequencia { get; set; }
        public virtual byte Tipo_Conta_Dre { get; set; }
        public virtual bool Inativa { get; set; }
        public virtual DateTime? Data_Hora_Cadastro { get; set; }
        /// <summary>
        /// Nullable enums, unlike Tipo_Plano_Conta, so an account can have no nature or indicator.
        /// </summary>
        public virtual Enumerados.TipoNaturezaConta? Tipo_Natureza_Conta { get; set; }
        public virtual Enumerados.IndicadorConta? Indicador_Conta { get; set; }
        public virtual short Nivel { get; set; }
        public virtual string Codigo_Conta { get; set; }
        public virtual string Codigo_Conta_Referenciado_RFB { get; set; }
        public virtual string CNPJ_Estabelecimento { get; set; }
        public virtual Enumerados.TipoPlanoConta Tipo_Plano_Conta { get; set; }
        public virtual FIN_Categoria_Dre Categoria_Dre { get; set; }
        public virtual short Tipo_Ocorrencia { get; set; }
        /// <summary>
        /// Built on every read. E.g. Classificacao_Contabil "1.1" and Descricao "Cash" give "1.1 -
        /// Cash"; a null part becomes empty text, giving " - Cash".
        /// </summary>
        public virtual string NomeContaCompleto => $"{Classificacao_Contabil} - {Descricao}";

    }
}
