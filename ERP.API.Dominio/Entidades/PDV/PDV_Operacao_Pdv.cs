using System;
using System.Collections.Generic;
using System.Linq;
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Pessoas;

namespace ERP.API.Dominio.Entidades.PDV
{
    /// <summary>
    /// Entidade da tabela PDV_Operacao_Pdv
    /// </summary>
    public class PDV_Operacao_Pdv : IEntidade
    {
        #region Propriedades

        /// <summary>
        /// The item list is created here so ValorTotalLiquido can be read on a new, unsaved
        /// operation without a null check.
        /// </summary>
        public PDV_Operacao_Pdv()
        {
            // The setter is public, so this list can be swapped out later. If it is set to null,
            // ValorTotalLiquido throws.
            this.ItensOperacao = new List<PDV_Item_Operacao_Pdv>();
        }

        /// <summary>
        /// Itens da operação
        /// </summary>
        public virtual IList<PDV_Item_Operacao_Pdv> ItensOperacao { get; set; }

        /// <summary>
        /// Obtém ou define Id_Operacao.(chave primária)
        /// </summary>
        public virtual Int32 Id_Operacao { get; set; }

        /// <summary>
        /// Obtém ou define Id_Operacao_Referenciada.
        /// </summary>
        public virtual Int32 Id_Operacao_Referenciada { get; set; }

        /// <summary>
        /// Obtém ou define Id_Usuario.
        /// </summary>
        public virtual SIS_Usuario Usuario { get; set; }

        /// <summary>
        /// Obtém ou define Id_Filial.
        /// </summary>
        public virtual FIL_Filial Filial { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_ecf.
        /// </summary>
        public virtual Int16? Id_Ecf { get; set; }

        /// <summary>
        /// Obtém ou define Nota fiscal.
        /// </summary>
        public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }

        /// <summary>
        /// Obtém ou define Data_Movimento.
        /// </summary>
        public virtual DateTime Data_Movimento { get; set; }
        
        /// <summary>
        /// Obtém ou define Sequencia.
        /// </summary>
        public virtual Int16 Sequencia { get; set; }
        
        /// <summary>
        /// Obtém ou define Data_Hora_Inicio.
        /// </summary>
        public virtual DateTime Data_Hora_Inicio { get; set; }
        
        /// <summary>
        /// Obtém ou define Data_Hora_Termino.
        /// </summary>
        public virtual DateTime? Data_Hora_Termino { get; set; }
        
        /// <summary>
        /// Obtém ou define Coo.
        /// </summary>
        public virtual Int32 Coo { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor_Ajuste.
        /// </summary>
        public virtual decimal Valor_Ajuste { get; set; }
        
        /// <summary>
        /// Obtém ou define Operacao.
        /// </summary>
        public virtual Int16 Operacao { get; set; }

        /// <summary>
        /// Obtém ou define Cancelado.
        /// </summary>
        public virtual Int16 Cancelado { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Usuario_Cancelamento.
        /// </summary>
        public virtual SIS_Usuario Usuario_Cancelamento { get; set; }
        
        /// <summary>
        /// Obtém ou define Data_Hora_Cancelamento.
        /// </summary>
        public virtual DateTime? Data_Hora_Cancelamento { get; set; }
        
        /// <summary>
        /// Obtém ou define Motivo_Cancelamento.
        /// </summary>
        public virtual String Motivo_Cancelamento { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Usuario_Lancamento.
        /// </summary>
        public virtual Int16? Id_Usuario_Lancamento { get; set; }
        
        /// <summary>
        /// Obtém ou define Data_Hora_Lancamento.
        /// </summary>
        public virtual DateTime? Data_Hora_Lancamento { get; set; }
        
        /// <summary>
        /// Obtém ou define Motivo_Lancamento.
        /// </summary>
        public virtual String Motivo_Lancamento { get; set; }
        
        /// <summary>
        /// Obtém ou define Efetivacao_Estoque.
        /// </summary>
        public virtual Boolean Efetivacao_Estoque { get; set; }
        
        /// <summary>
        /// Obtém ou define Efetivacao_Financeiro.
        /// </summary>
        public virtual Boolean Efetivacao_Financeiro { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Usuario_Desconto.
        /// </summary>
        public virtual Int16? Id_Usuario_Desconto { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Motivo_Desconto.
        /// </summary>
        public virtual Int16? Id_Motivo_Desconto { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor_Desconto_Subtotal.
        /// </summary>
        public virtual decimal Valor_Desconto_Subtotal { get; set; }
        
        /// <summary>
        /// Obtém ou define Situacao_Replicacao.
        /// </summary>
        public virtual Int16 Situacao_Replicacao { get; set; }
        
        /// <summary>
        /// Obtém ou define Situacao_Processamento.
        /// </summary>
        public virtual Int16 Situacao_Processamento { get; set; }
        
        /// <summary>
        /// Obtém ou define Tipo_Preco_Venda.
        /// </summary>
        public virtual Int16 Tipo_Preco_Venda { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Usuario_Alternacao_Preco_Venda.
        /// </summary>
        public virtual Int16? Id_Usuario_Alternacao_Preco_Venda { get; set; }
        
        /// <summary>
        /// Obtém ou define Cpf_Cliente.
        /// </summary>
        public virtual String Cpf_Cliente { get; set; }
        
        /// <summary>
        /// Obtém ou define Cnpj_Cliente.
        /// </summary>
        public virtual String Cnpj_Cliente { get; set; }
        
        /// <summary>
        /// Obtém ou define Nome_Cliente.
        /// </summary>
        public virtual String Nome_Cliente { get; set; }
        
        /// <summary>
        /// Obtém ou define Endereco_Cliente.
        /// </summary>
        public virtual String Endereco_Cliente { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Entidade_Guia.
        /// </summary>
        public virtual Int32? Id_Entidade_Guia { get; set; }
        
        /// <summary>
        /// Obtém ou define Numero_Fabricacao_Ecf.
        /// </summary>
        public virtual String Numero_Fabricacao_Ecf { get; set; }
        
        /// <summary>
        /// Obtém ou define Mf_Adicional.
        /// </summary>
        public virtual String Mf_Adicional { get; set; }
        
        /// <summary>
        /// Obtém ou define Tipo_Ecf.
        /// </summary>
        public virtual String Tipo_Ecf { get; set; }
        
        /// <summary>
        /// Obtém ou define Marca_Ecf.
        /// </summary>
        public virtual String Marca_Ecf { get; set; }
        
        /// <summary>
        /// Obtém ou define Ccf.
        /// </summary>
        public virtual Int32? Ccf { get; set; }
        
        /// <summary>
        /// Obtém ou define Data_Hora_Inicio_Ecf.
        /// </summary>
        public virtual DateTime? Data_Hora_Inicio_Ecf { get; set; }
        
        /// <summary>
        /// Obtém ou define Numero_Proprietario_Ecf.
        /// </summary>
        public virtual Int16? Numero_Proprietario_Ecf { get; set; }
        
        /// <summary>
        /// Obtém ou define Modelo_Ecf.
        /// </summary>
        public virtual String Modelo_Ecf { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Tabela_Preco.
        /// </summary>
        public virtual Int16? Id_Tabela_Preco { get; set; }
        
        /// <summary>
        /// Obtém ou define Situacao_Replicacao_Multiloja.
        /// </summary>
        public virtual Int16 Situacao_Replicacao_Multiloja { get; set; }
        
        /// <summary>
        /// Obtém ou define Numero_Sequencial_Ecf.
        /// </summary>
        public virtual Int16 Numero_Sequencial_Ecf { get; set; }
        
        /// <summary>
        /// Obtém ou define Data_Hora_Software_Ecf.
        /// </summary>
        public virtual DateTime Data_Hora_Software_Ecf { get; set; }
        
        /// <summary>
        /// Obtém ou define Versao_Software_Ecf.
        /// </summary>
        public virtual String Versao_Software_Ecf { get; set; }
        
        /// <summary>
        /// Obtém ou define Cliente.
        /// </summary>
        public virtual PES_Pessoa Cliente { get; set; }
        
        /// <summary>
        /// Obtém ou define Chave_Nfce.
        /// </summary>
        public virtual String Chave_Nfce { get; set; }
        
        /// <summary>
        /// Obtém ou define Modelo_Nf.
        /// </summary>
        public virtual String Modelo_Nf { get; set; }
        
        /// <summary>
        /// Obtém ou define Usuario_Vendedor.
        /// </summary>
        public virtual SIS_Usuario Usuario_Vendedor { get; set; }

        /// <summary>
        /// Cupom Vinculado a fidelidade.
        /// </summary>
        public virtual Int16 TipoFidelidade { get; set; }

        /// <summary>
        /// This is a stored amount with no rule applied in this class. It is not tied to
        /// TipoFidelidade and is not included in ValorTotalLiquido.
        /// </summary>
        public virtual Decimal ValorUsadoFidelidade { get; set; }

        /// <summary>
        /// Obtém ou define Valor_Frete.
        /// </summary>
        public virtual Decimal Valor_Frete { get; set; }


        /// <summary>
        /// This is a stored amount only. It is not derived from the finalizadores or the items, and
        /// ValorTotalLiquido does not subtract it.
        /// </summary>
        public virtual Decimal Valor_Troco { get; set; }
		
		/// <summary>
		/// Obtém ou define local estoque.
		/// </summary>
		public virtual short Id_Local_Estoque { get; set; }
        #endregion

        #region Calculados

        /// <summary>
        /// This total is computed from the items and has no setter. It ignores the operation's own
        /// Valor_Ajuste, Valor_Desconto_Subtotal and Valor_Frete. Example: items of 10.00, 5.50
        /// (cancelled) and 4.50 give 14.50. An empty list gives 0, because Sum over an empty
        /// decimal sequence returns zero.
        /// </summary>
        public virtual decimal ValorTotalLiquido
        {
            // The total is recalculated on every read with nothing cached, so any change to the
            // items or their Cancelado flags shows up at once.
            get
            {
                // Items use a Boolean Cancelado, while the operation's own Cancelado is an Int16.
                // A cancelled operation therefore still reports the sum of its non-cancelled
                // items.
                return ItensOperacao.Where(x=>x.Cancelado == false).Sum(x => x.Valor_Total_Liquido);
            }

        }

        #endregion

    }
}
