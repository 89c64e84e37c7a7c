/*
 * Holds one company's configuration as a flat set of virtual properties with no behaviour of its
 * own. The properties are virtual so proxy-based mappers such as NHibernate can override them.
 * Most members are nullable Int16 or int ids that point at other records. They fall into groups:
 * stock movement, invoicing operations, financial document types, a Unife connection, receivables
 * charges, accounting accounts and EAN defaults. A null id is a different state from zero, so
 * readers must check HasValue before using one.
 */
using System;
using ERP.API.Dominio.Entidades;

namespace ERP.API.Dominio.Entidades.Pessoas
{
    public class PES_Configuracao_Empresa : IEntidade
    {
        public virtual Int16 Id_Empresa { get; set; }
        public virtual Nullable<Int16> Id_Cme_Venda { get; set; }
        public virtual Nullable<Int16> Id_Cme_Devolucao { get; set; }
        public virtual Nullable<Int16> Id_Cme_Entrada_Reserva_Estoque { get; set; }
        public virtual Nullable<Int16> Id_Cme_Saida_Para_Reserva_Estoque { get; set; }
        /// <summary>
        /// Decimal rather than integer, so the limit can hold fractional quantities.
        /// </summary>
        public virtual Nullable<Decimal> Qtd_Maxima_Movim_Estoque { get; set; }

        public virtual Nullable<Int16> Id_Nop_Faturamento_Icms_Normal { get; set; }
        public virtual Nullable<Int16> Id_Nop_Faturamento_Icms_St { get; set; }
        public virtual Nullable<Int16> Id_Nop_Faturamento_Pdv_Icms_Normal { get; set; }
        public virtual Nullable<Int16> Id_Nop_Faturamento_Pdv_Icms_St { get; set; }

        public virtual Nullable<Int16> Id_Tipo_Documento_Financeiro_Faturamento_Pedido_Venda { get; set; }
        public virtual Nullable<Int16> Id_Tipo_Documento_Financeiro_Cheque { get; set; }
        public virtual Nullable<Int16> Id_Tipo_Documento_Financeiro_Pendencia { get; set; }
        public virtual Nullable<Int16> Id_Tipo_Documento_Financeiro_Cartao_Credito { get; set; }

        /// <summary>
        /// Connection details for Unife: host, database name, user, password and a nullable int
        /// port.
        /// </summary>
        public virtual String Ip_Host_Unife { get; set; }
        public virtual String Database_Unife { get; set; }
        public virtual String Usuario_Unife { get; set; }
        public virtual String Senha_Unife { get; set; }
        public virtual Nullable<Int32> Porta_Unife { get; set; }

        public virtual Nullable<Int16> Id_Tipo_Documento_Financeiro_Comissao { get; set; }
        public virtual Nullable<Int16> Id_Nop_Devolucao_Venda { get; set; }
        public virtual Nullable<Int16> Id_Nop_Devolucao_Compra { get; set; }
        public virtual Nullable<Int16> Id_Potencial_Entidade_Padrao { get; set; }
        /// <summary>
        /// Nullable decimals, so an unset rate is null rather than 0. The type does not fix whether
        /// 2% is held as 2 or 0.02.
        /// </summary>
        public virtual Nullable<decimal> Percentual_Juros_Receber { get; set; }
        public virtual Nullable<decimal> Percentual_Multa_Receber { get; set; }
        /// <summary>
        /// Nullable&lt;bool&gt; has three states, so null must be handled apart from false.
        /// </summary>
        public virtual Nullable<bool> Considerar_Sabado_Encargos_Receber { get; set; }
        public virtual Nullable<bool> Considerar_Domingo_Encargos_Receber { get; set; }
        public virtual Nullable<bool> Considerar_Feriado_Encargos_Receber { get; set; }
        public virtual Nullable<bool> Registrar_Contas_Pagar_Compromisso { get; set; }
        public virtual Nullable<bool> Registrar_Contas_Pagar_Autorizado { get; set; }
        public virtual Nullable<short> Id_Nop_Venda_Ecf { get; set; }

        public virtual Nullable<Int16> Id_Tipo_Lancamento_Juro { get; set; }
        public virtual Nullable<Int16> Id_Tipo_Lancamento_Multa { get; set; }
        /// <summary>
        /// Unlike the Nop ids, these two identifiers are strings, so they can keep leading zeros or
        /// non-digit characters.
        /// </summary>
        public virtual String IdCfopFaturamentoPdvIcmsNormal { get; set; }
        public virtual String IdCfopFaturamentoPdvIcmsST { get; set; }

        public virtual Nullable<Int16> Id_Nop_Ordem_Servico_Dentro_Uf { get; set; }
        public virtual Nullable<Int16> Id_Nop_Ordem_Servico_Fora_Uf { get; set; }
        public virtual Nullable<Int16> Id_Nop_Consignacao_Entrada { get; set; }
        public virtual Nullable<Int16> Id_Nop_Consignacao_Saida { get; set; }

        public virtual Nullable<int> Id_Conta_Contabil_Pendencia { get; set; }
        public virtual Nullable<int> Id_Conta_Contabil_Cheque { get; set; }
        public virtual Nullable<int> Id_Conta_Contabil_Cartao_Credito { get; set; }
        /// <summary>
        /// A plain bool, so it is false on a new instance until set.
        /// </summary>
        public virtual bool Integrar_Cartao_Credito_Pdv_No_Financeiro { get; set; }

        /// <summary>
        /// A non-nullable flag; the two code parts beside it are strings and keep any leading
        /// zeros.
        /// </summary>
        public virtual bool Usar_Ean_Padrao { get; set; }
        public virtual string Cod_Pais_Ean_Padrao { get; set; }
        public virtual string Cod_Empresa_Ean_Padrao { get; set; }

    }
}
