#region usings

using System;
using Lansazo.Dominio.Entidades.Comercial;
using Lansazo.Dominio.Entidades.Financeiro;
using Lansazo.Dominio.Entidades.Pessoas;
using static Lansazo.Dominio.Entidades.Enumerados;
using Lansazo.Framework.Util;

#endregion

namespace Lansazo.Dominio.Entidades.Fiscal
{
    /// <summary>
    /// A fiscal operation (NOP). Several Nop_Contrapartida_* properties point to other FIS_Nop
    /// instances, and nothing here stops one from pointing to itself or forming a loop. Code that
    /// follows them recursively needs to track visited nodes.
    /// </summary>
    public class FIS_Nop : IEntidade
    {
        /// <summary>
        /// Codigo intero da Entidade
        /// (PK) (NOT NULL identity(1,1))
        /// </summary>
        public virtual short Id_Nop { get; set; }

        /// <summary>
        /// Cà³digo da entidade
        /// (FK) (NOT NULL)
        /// </summary>
        public virtual FIS_Cfop Cfop { get; set; }

        /// <summary>
        /// Cà³digo da entidade
        /// (FK) (NOT NULL)
        /// </summary>
        public virtual FIS_Regra_Tributacao Regra_Tributacao { get; set; }

        /// <summary>
        /// Cà³digo da Codigo External para distribuicao
        /// Aceita 255 caracteres
        /// (NOT NULL)
        /// </summary>
        public virtual string Codigo_Nop { get; set; }

        /// <summary>
        /// Descricao do cà³digo de entidade
        /// Aceita 255 caracteres
        /// (NOT NULL)
        /// </summary>
        public virtual string Nome { get; set; }

        public virtual string Nome_Detalhado
        {
            get
            {
                // Codigo_Nop "5102" with Nome "Venda" gives "5102 - Venda". A null part formats as
                // empty, so a null Codigo_Nop gives " - Venda".
                return string.Format("{0} - {1}",Codigo_Nop , Nome);
            }
        }

        /// <summary>
        /// Flag de Ativação
        /// </summary>
        public virtual bool Ativa { get; set; }

        /// <summary>
        /// Para identificar se eh o custo Medio, Custo Medio Setor, Ultimo Custo ou Ultimo Preco de Aquisicao.
        /// (Preencher somente se for uma Operacao de Estoque)
        /// </summary>
        public virtual short? Tipo_Valoracao { get; set; }

        /// <summary>
        ///  Informar caso esteja usando o custo unico por setor para valorar a operacao
        /// (Preencher somente se for uma Operacao de Estoque)
        /// </summary>
        public virtual short? Id_Cme { get; set; }

        /// <summary>
        /// Usado para informar se eh uma operacao de estoque ou nao.
        /// </summary>
        public virtual bool Movimenta_Estoque { get; set; }

        /// <summary>
        /// Informar em conformidade com a Tabela TIPO DE OPERACAO
        /// </summary>
        public virtual short? Id_Situacao_Tributaria_Icms { get; set; }

        /// <summary>
        /// Indica se Incide Pis.
        /// </summary>
        public virtual bool Incide_Pis { get; set; }

        /// <summary>
        /// Indica se Incide Cofins.
        /// </summary>
        public virtual bool Incide_Cofins { get; set; }

        /// <summary>
        /// Indica se Incide Ipi.
        /// </summary>
        public virtual bool Incide_Ipi { get; set; }

        /// <summary>
        /// Informa o Tipo de Operacao.
        /// Tipo Saida ou Entrada
        /// </summary>
        public virtual TipoOperacaoNotaFiscal Tipo_Nop { get; set; }

        /// <summary>
        /// Nop Contra Partida para Operacoes Externas
        /// </summary>
        public virtual FIS_Nop Nop_Contrapartida_Externa { get; set; }

        /// <summary>
        /// Nop Contra Partida para Operacoes de Venda
        /// </summary>
        public virtual FIS_Nop Nop_Contrapartida_Venda { get; set; }

        /// <summary>
        /// Nop Contra Partida para Operacoes de Devolucao
        /// </summary>
        public virtual FIS_Nop Nop_Contrapartida_Devolucao { get; set; }

        /// <summary>
        /// Plano Financeiro para essa Operacao Fiscal
        /// </summary>
        public virtual FIN_Plano_De_Contas Plano_De_Contas { get; set; }

        /// <summary>
        /// Situacao Tributária do Pis
        /// </summary>
        public virtual FIS_Situacao_Tributaria_Pis Situacao_Tributaria_Pis { get; set; }

        /// <summary>
        /// Situacao Tributária do Cofins
        /// </summary>
        public virtual FIS_Situacao_Tributaria_Cofins Situacao_Tributaria_Cofins { get; set; }

        /// <summary>
        /// Situacao Tributária do IPI
        /// </summary>
        public virtual FIS_Situacao_Tributaria_Ipi Situacao_Tributaria_Ipi { get; set; }

        /// <summary>
        /// Aliquota do Pis
        /// </summary>
        public virtual decimal Aliquota_Pis { get; set; }

        /// <summary>
        /// Aliquota do Cofins
        /// </summary>
        public virtual decimal Aliquota_Cofins { get; set; }

        /// <summary>
        /// Aliquota do Ipi
        /// </summary>
        public virtual decimal Aliquota_Ipi { get; set; }

        /// <summary>
        /// Código da Natureza de Receita do PIS
        /// </summary>
        public virtual string Cod_Nat_Receita_Pis { get; set; }

        /// <summary>
        /// Código da Natureza de Receita do Cofins
        /// </summary>
        public virtual string Cod_Nat_Receita_Cofins { get; set; }

        /// <summary>
        /// Código de enquadramento do IPI
        /// </summary>
        public virtual string Cod_Enquadramento_Ipi { get; set; }

        /// <summary>
        /// Nop de Contrapartida para Consumidor Final
        /// </summary>
        public virtual FIS_Nop Nop_Contrapartida_Consumidor_Final { get; set; }

        /// <summary>
        /// Nop de Contrapartida para Cliente com Regime Normal.
        /// </summary>
        public virtual FIS_Nop Nop_Contrapartida_Cliente_Regime_Normal { get; set; }

        /// <summary>
        /// Nop de Contrapartida para Cliente Não Contribuinte.
        /// </summary>
        public virtual FIS_Nop Nop_Contrapartida_Cliente_Nao_Contribuinte { get; set; }

        public virtual short Casas_Decimais_valor_Unitario { get; set; }

        /// <summary>
        /// Código do Benefícios Fiscal
        /// </summary>
        public virtual string Codigo_Beneficio_Fiscal { get; set; }

        /// <summary>
        /// Percentual de diferimento
        /// </summary>
        public virtual decimal Percentual_Diferimento { get; set; }

        /// <summary>
        /// CFOP que será usado na contra partida na importacao do XML gerado pelo sistema
        /// </summary>
        public virtual FIS_Cfop Cfop_Contrapartida_Importacao_Xml { get; set; }

        /// <summary>
        /// Indica se utiliza CST Será utilizado CST, aliquotas e reducao da NOP.
        /// </summary>
        public virtual bool Usar_Cst_Nop_Importacao_Xml { get; set; }

        /// <summary>
        /// These Zerar_* and Usar_Cst_*_Importacao_Xml flags are independent booleans, one per tax.
        /// Nothing in this class ties them to Usar_Cst_Nop_Importacao_Xml.
        /// </summary>
        public virtual bool Zerar_Icms_Importacao_Xml { get; set; }

        public virtual bool Zerar_Icms_St_Importacao_Xml { get; set; }

        public virtual bool Zerar_Ipi_Importacao_Xml { get; set; }

        public virtual bool Zerar_Pis_Importacao_Xml { get; set; }

        public virtual bool Zerar_Cofins_Importacao_Xml { get; set; }

        public virtual bool Usar_Cst_Ipi_Nop_Importacao_Xml { get; set; }

        public virtual bool Usar_Cst_Pis_Nop_Importacao_Xml { get; set; }

        public virtual bool Usar_Cst_Cofins_Nop_Importacao_Xml { get; set; }

        /// <summary>
        /// Nop de Contrapartida para Operacoes de Exportacao
        /// </summary>
        public virtual FIS_Nop Nop_Contrapartida_Exportacao { get; set; }

        /// <summary>
        /// Nop de Contrapartida para Operacoes de Venda futura.
        /// </summary>
        public virtual FIS_Nop Nop_Contrapartida_Venda_Futura { get; set; }

        /// <summary>
        /// Indica se incide icms na base do ipi.
        /// </summary>
        public virtual bool Incidir_Icms_No_Ipi { get; set; }

        public override string ToString()
            {
            // A null or empty Codigo_Nop falls back to the base ToString, so lists never show a
            // blank entry.
            if(!string.IsNullOrEmpty(Codigo_Nop))
                return this.Codigo_Nop;
            return base.ToString();
            }

        /// <summary>
        /// Natureza da Nop Para o Contador
        /// </summary>
        public virtual Enumerados.OperacaoNop Operacao_Nop { get; set; }

        /// <summary>
        /// Verificar se a nop é entrada ou saída.
        /// </summary>
        public virtual Enumerados.TipoOperacaoNop OperacaoNopEntradaSaida
        {
            get
            {
                // Saida is the default. Any code not starting with "1" or "2", including an empty
                // one, counts as an exit.
                var retorno = Enumerados.TipoOperacaoNop.Saida;
                // The direction comes only from the first character of Codigo_Nop, never from
                // Tipo_Nop. "1102" gives Entrada and "5102" gives Saida. A null Codigo_Nop throws
                // NullReferenceException.
                if(this.Codigo_Nop.StartsWith("1") || this.Codigo_Nop.StartsWith("2"))
                     retorno = Enumerados.TipoOperacaoNop.Entrada;
                return retorno;
            }
        }
    }
}
