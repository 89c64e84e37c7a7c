/*
 * Models a point-of-sale operation record that owns its item lines and carries user, branch,
 * customer, fiscal document and ECF device data, as well as discount, loyalty, credit-voucher,
 * replication and cancellation values. The constructor starts ItensOperacao empty so
 * ValorTotalLiquido can be read on a new operation. Several string properties carry StringLength
 * attributes from DataAnnotations; these are metadata read by validation code, and assigning a
 * longer string is not blocked. Many user and reference ids are stored as nullable numbers instead
 * of object references, next to other members that are full references.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Linq;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Entidades.PDV
{
    public class PDV_Operacao_Pdv : IEntidade
    {
        public PDV_Operacao_Pdv()
        {
            // If a caller later sets ItensOperacao to null, ValorTotalLiquido throws when read.
            ItensOperacao = new List<PDV_Item_Operacao_Pdv>();
        }

        public virtual System.Collections.Generic.IList<Lansazo.Dominio.Entidades.PDV.PDV_Item_Operacao_Pdv> ItensOperacao { get; set; }
        public virtual System.Int32 Id_Operacao { get;  set; }
    	/// <summary>
    	/// A plain number, not a reference to another PDV_Operacao_Pdv, so an unset value reads as
    	/// 0.
    	/// </summary>
    	public virtual System.Int32 Id_Operacao_Referenciada { get;  set; }
        public virtual SIS_Usuario Usuario { get; set; }
        public virtual PES_Filial Filial { get; set; }
        public virtual System.Nullable<System.Int16> Id_Ecf { get;  set; }
        public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }
        public virtual System.DateTime Data_Movimento { get; set; }
        public virtual System.Int16 Sequencia { get;  set; }
        public virtual System.DateTime Data_Hora_Inicio { get;  set; }
        public virtual System.Nullable<System.DateTime> Data_Hora_Termino { get;  set; }
        public virtual System.Int32 Coo { get;  set; }
        public virtual System.Decimal Valor_Ajuste { get;  set; }
        /// <summary>
        /// Operacao and Cancelado are numeric codes, while Operacao_Concluida is a true/false flag.
        /// ValorTotalLiquido reads none of them.
        /// </summary>
        public virtual System.Int16 Operacao { get; set; }
        public virtual System.Boolean Operacao_Concluida { get; set; }
        public virtual System.Int16 Cancelado { get; set; }
        public virtual SIS_Usuario Usuario_Cancelamento { get; set; }
        public virtual System.Nullable<System.DateTime> Data_Hora_Cancelamento { get;  set; }
        public virtual System.String Motivo_Cancelamento { get;  set; }
        public virtual System.Nullable<System.Int16> Id_Usuario_Lancamento { get;  set; }
        public virtual System.Nullable<System.DateTime> Data_Hora_Lancamento { get;  set; }
        public virtual System.String Motivo_Lancamento { get;  set; }
        public virtual System.Boolean Efetivacao_Estoque { get; set; }
        public virtual System.Boolean Efetivacao_Financeiro { get; set; } 
    	public virtual System.Nullable<System.Int16> Id_Usuario_Desconto { get;  set; }
    	public virtual System.Nullable<System.Int16> Id_Motivo_Desconto { get;  set; }
    	public virtual System.Decimal Valor_Desconto_Subtotal { get;  set; }
    	public virtual System.Int16 Situacao_Replicacao { get;  set; }
        public virtual System.Int16 Situacao_Processamento { get;  set; }
    	public virtual System.Int16 Tipo_Preco_Venda { get;  set; }
    	public virtual System.Nullable<System.Int16> Id_Usuario_Alternacao_Preco_Venda { get;  set; }
        /// <summary>
        /// The limits are 11 characters for Cpf_Cliente and 14 for Cnpj_Cliente, so a CPF passes
        /// validation only as bare digits.
        /// </summary>
        [StringLength(11)]
    	public virtual System.String Cpf_Cliente { get;  set; }
        [StringLength(14)]
    	public virtual System.String Cnpj_Cliente { get;  set; }
        [StringLength(60)]
    	public virtual System.String Nome_Cliente { get;  set; }
        [StringLength(150)]
    	public virtual System.String Endereco_Cliente { get;  set; }
    	public virtual System.Nullable<System.Int32> Id_Entidade_Guia { get;  set; }
        [StringLength(20)]
    	public virtual System.String Numero_Fabricacao_Ecf { get;  set; }
        [StringLength(1)]
        public virtual System.String Mf_Adicional { get;  set; }
        [StringLength(7)]
        public virtual System.String Tipo_Ecf { get;  set; }
        [StringLength(20)]
        public virtual System.String Marca_Ecf { get;  set; }
        public virtual System.Nullable<System.Int32> Ccf { get;  set; }
    	public virtual System.Nullable<System.DateTime> Data_Hora_Inicio_Ecf { get;  set; }
    	public virtual System.Nullable<System.Int16> Numero_Proprietario_Ecf { get;  set; }
        [StringLength(20)]
    	public virtual System.String Modelo_Ecf { get;  set; }
        public virtual System.Nullable<System.Int16> Id_Tabela_Preco { get;  set; }
        public virtual System.Int16 Situacao_Replicacao_Multiloja { get; set; }
        public virtual System.Int16 Numero_Sequencial_Ecf { get; set; }
        /// <summary>
        /// Not nullable, so an operation without ECF data reads DateTime.MinValue here, while
        /// Data_Hora_Inicio_Ecf may be null.
        /// </summary>
        public virtual System.DateTime Data_Hora_Software_Ecf { get; set; }
        [StringLength(10)]
        public virtual System.String Versao_Software_Ecf { get; set; }
        public virtual PES_Entidade Cliente { get; set; }
        /// <summary>
        /// At most 44 characters, while Modelo_Nf below allows 3.
        /// </summary>
        [StringLength(44)]
        public virtual System.String Chave_Nfce { get; set; }
        [StringLength(3)]
        public virtual System.String Modelo_Nf { get; set; }
        public virtual SIS_Usuario Usuario_Vendedor { get; set; }
        public virtual System.Int16 TipoFidelidade { get; set; }
        public virtual System.Decimal ValorUsadoFidelidade { get; set; }
        public virtual System.Decimal Valor_Frete { get; set; }
        public virtual System.Decimal Valor_Troco { get; set; }
        public virtual System.Int16 Id_Local_Estoque { get; set; }
        public virtual System.Boolean Operacao_Apuracao { get; set; }
        /// <summary>
        /// Id_Vale_Credito_Desc_Subtotal is a non-nullable Int32 while Id_Vale_Credito_Compra is
        /// nullable, so a missing voucher reads as 0 in the first and null in the second.
        /// </summary>
        public virtual System.Int32 Id_Vale_Credito_Desc_Subtotal { get; set; }
        public virtual System.Decimal Valor_Vale_Credito_Desc_Subtotal { get; set; }
        public virtual System.String Email_Cliente { get; set; }
        public virtual System.Boolean Emissao_Pedido_Venda { get; set; }
        public virtual System.Int32? Id_Vale_Credito_Compra { get; set; }
        public virtual System.String Observacoes { get; set; }
        public virtual PES_Entidade Entidade_Dependente { get; set; }
        public virtual System.String Codigo_Localizador_PreVenda { get; set; }
        public virtual System.Boolean Operacao_Em_Espera { get; set; }
        public virtual FIS_Nota_Fiscal Nota_Fiscal_Apos_Operacao { get; set; }
        public virtual System.Boolean Integrado_Scanntech { get; set; }
        public virtual System.Decimal Valor_Desconto_Subtotal_Scanntech { get; set; }

        /// <summary>
        /// Sums Valor_Total_Liquido over items whose Cancelado flag is false. The operation's own
        /// Cancelado, Valor_Frete and Valor_Troco are not applied. Items of 10, 15 (cancelled) and
        /// 5 give 15, and no items give 0.
        /// </summary>
        public virtual decimal ValorTotalLiquido 
        { 
            get { return this.ItensOperacao.Where(x=>!x.Cancelado).Sum(x=>x.Valor_Total_Liquido); }
        }
        
    }
}
