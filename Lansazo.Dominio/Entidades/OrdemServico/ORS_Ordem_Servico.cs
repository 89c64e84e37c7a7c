/*
 * Models a service order as the aggregate that owns its objects, services, product items and
 * payments. It also carries customer contact data, status codes, audit users and timestamps, and
 * links to fiscal and stock documents. Read-only properties derive a money total from the child
 * lines, descriptive names for the numeric status and operation codes, and a display label for the
 * customer. Status and operation are stored as Int16 and turned into enum values only when their
 * names are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lansazo.Framework.Util;

using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.PDV;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Fiscal;
using Lansazo.Dominio.Entidades.Comercial;
using Lansazo.Dominio.Entidades.Sistema;
using EnumHelper = ERP.API.Framework.Util.EnumHelper;

namespace Lansazo.Dominio.Entidades.OrdemServico
{
    public class ORS_Ordem_Servico : IEntidade
    {
        /// <summary>
        /// Without these lines the lists would start null and ValorTotalOrdem would throw on a new
        /// order. A setter can still replace them, including with null.
        /// </summary>
        public ORS_Ordem_Servico()
	    {
            ObjetosOrdemServico = new List<ORS_Objeto_Ordem_Servico>();
            ServicosOrdemServico = new List<ORS_Servico_Ordem_Servico>();
            ItensOrdemServico = new List<ORS_Item_Ordem_Servico>();
            PagamentosOrdemServico = new List<ORS_Pagamento_Ordem_Servico>();
	    }

        public virtual IList<ORS_Objeto_Ordem_Servico> ObjetosOrdemServico { get; set; }
        public virtual IList<ORS_Servico_Ordem_Servico> ServicosOrdemServico { get; set; }
        public virtual IList<ORS_Item_Ordem_Servico> ItensOrdemServico { get; set; }
        public virtual IList<ORS_Pagamento_Ordem_Servico> PagamentosOrdemServico { get; set; }
        public virtual Int32 Id_Ordem_Servico { get;  set; }
        public virtual PES_Entidade Entidade_Cliente { get; set; }
        /// <summary>
        /// Contact fields are kept on the order itself, separately from Entidade_Cliente. Nothing
        /// in this class fills them from the entity or keeps them in sync.
        /// </summary>
        public virtual String Nome_Cliente { get;  set; }
        public virtual String Fone_Ddd_Cliente { get;  set; }
        public virtual String Fone_Numero_Cliente { get;  set; }
        public virtual String Celular_Ddd_Cliente { get;  set; }
        public virtual String Celular_Numero_Cliente { get;  set; }
        public virtual String Email_Cliente { get;  set; }
        public virtual ORS_Categoria_Ordem_Servico Categoria_Ordem_Servico { get; set; }
        public virtual Int16 Situacao { get; set; }
        public virtual Int16 Prioridade { get;  set; }
        public virtual Boolean Aguardando_Material { get;  set; }
        public virtual Boolean Aguardando_Aprovacao_Orcamento { get;  set; }
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        /// <summary>
        /// The Cadastro and Previsao timestamps are not nullable and read as DateTime.MinValue if
        /// never set. The other lifecycle timestamps are nullable and stay null until set.
        /// </summary>
        public virtual DateTime Data_Hora_Cadastro { get; set; }
        public virtual DateTime? Data_Hora_Emissao { get; set; }
        public virtual DateTime Data_Hora_Previsao { get;  set; }
        public virtual SIS_Usuario Usuario_Alteracao { get; set; }
        public virtual DateTime? Data_Hora_Alteracao { get;  set; }
        public virtual SIS_Usuario Usuario_Finalizacao { get; set; }
        public virtual DateTime? Data_Hora_Finalizacao { get;  set; }
        public virtual SIS_Usuario Usuario_Cancelamento { get; set; }
        public virtual DateTime? Data_Hora_Cancelamento { get;  set; }
        public virtual Boolean? Situacao_Entrega { get; set; }
        public virtual DateTime? Data_Hora_Entrega { get; set; }
        public virtual Boolean? Tem_Doc_Receber { get; set; }
        public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }
        public virtual Int16? Id_Local_Estoque { get; set; }
        public virtual Int32? Id_Grs_Nfse { get; set; }
        public virtual PES_Filial Filial { get; set; }
        public virtual Int32 Nsu { get; set; }
        public virtual FIS_Nota_Fiscal_Servico Nota_Servico { get; set; }
        public virtual LGT_Documento_Estoque Documento_Estoque { get; set; }
        public virtual String Observacao { get; set; }
        public virtual Int16 Tipo_Operacao { get; set; }
        public virtual Decimal Valor_Desconto_Geral { get; set; }
        public virtual Boolean Cliente_Consumidor_Final { get; set; }
        public virtual SIS_Usuario Usuario_Vendedor { get; set; }
        public virtual SIS_Usuario Usuario_Tecnico_Geral { get; set; }
        public virtual SIS_Usuario Usuario_Englobamento { get; set; }
        public virtual DateTime? Data_Hora_Englobamento { get; set; }
        public virtual ORS_Ordem_Servico Ordem_Servico_Englobamento { get; set; }
        public virtual DateTime? Data_Hora_Faturamento_Produto { get; set; }
        public virtual SIS_Usuario Usuario_Faturamento_Produto { get; set; }
        public virtual DateTime? Data_Hora_Faturamento_Servico { get; set; }
        public virtual SIS_Usuario Usuario_Faturamento_Servico { get; set; }
        public virtual COM_Tabela_Preco Tabela_Preco { get; set; }
        public virtual String Observacao_Interna { get; set; }
        

        /// <summary>
        /// Sums Valor_Total over the product items and over the services, and empty lists give 0.
        /// Items of 10.00 and 5.50 plus one service of 20.00 give 35.50. Valor_Desconto_Geral is
        /// not subtracted here.
        /// </summary>
        public virtual decimal ValorTotalOrdem
        {
            get 
            {
                return this.ItensOrdemServico.Sum(x => x.Valor_Total) + this.ServicosOrdemServico.Sum(x => x.Valor_Total);
            }
        }

        public virtual string NomeSituacaoDetalhado
        {
            get
            {
                // The cast does not check that Situacao matches a defined member, so an unknown
                // code still reaches RetornaDescricaoEnum.
                return EnumHelper.RetornaDescricaoEnum((Enumerados.TipoSituacaoOrdemServico)Situacao);
            }
        }

        public virtual String NomeOperacaoDetalhado
        {
            get
            {
                return EnumHelper.RetornaDescricaoEnum((Enumerados.TipoOperacaoOrdemServico)Tipo_Operacao);
            }
        }

        /// <summary>
        /// Formats as "Id - Nome": client id 42 named Loja Centro gives "42 - Loja Centro". With no
        /// client it returns an empty string, not null.
        /// </summary>
        public virtual string NomeIdEntidade
        {
            get
            {
                string x = string.Empty;
                if (Entidade_Cliente != null)
                {
                    x = String.Format("{0} - {1}", this.Entidade_Cliente.Id_Entidade, this.Entidade_Cliente.Nome);
                }
                return x;
            }
        }
        
    }
}
