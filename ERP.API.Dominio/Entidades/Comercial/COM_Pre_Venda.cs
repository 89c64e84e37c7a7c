using ERP.API.Dominio.Entidades.Pessoas;
using ERP.API.Dominio.Entidades.Sistema;
using static ERP.API.Dominio.Enumerados;
using System;
using System.Collections.Generic;
using System.Linq;
namespace ERP.API.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Pre-sale header with its items. Members are virtual so NHibernate can proxy them.
    /// Registration and cancellation users are SIS_Usuario references, while the alteration user is
    /// a bare short id. The service fee percent and value are nullable, so a null fee is distinct
    /// from a fee of zero. Nsu and Id_Tabela_Preco are nullable in the same way.
    /// </summary>
    public class COM_Pre_Venda : IEntidade
    {
        public COM_Pre_Venda()
        {
            // Starts with an empty list so AdicionarItemPreVenda works on a new instance.
            this.ItensPreVenda = new List<COM_Item_Pre_Venda>();

        }
        /// <summary>
        /// Identificador de pré-venda.
        /// Tabela no banco: com_pre_venda
        /// Campo na tabela: id_pre_venda
        /// Chave Primária = True
        /// Auto-Incremento = True
        /// </summary>
        public virtual int Id_Pre_Venda { get; set; }

        /// <summary>
        /// Lista de itens de pré-venda.
        /// One-To-Many: Uma pre-venda possui varios itens de pré-venda
        /// Indrecionador para COM_Item_Pre_Venda
        /// </summary>
        public virtual IList<COM_Item_Pre_Venda> ItensPreVenda { get; set; }
        /// <summary>
        /// Filial caso a filial a mesma que está logada exibir, do contrário não exibir.
        /// Tabela no banco: com_pre_venda
        /// Campo na tabela: id_filial
        /// Chave Primária = True        
        /// </summary>
        public virtual FIL_Filial Filial { get; set; }
        /// <summary>
        /// Usuário que cadastro a pre - venda.
        /// Tabela no banco: com_pre_venda
        /// Campo na tabela: id_usuario_cadastro
        /// Chave Primária = True         
        /// Not-Null= True
        /// </summary>
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        /// <summary>
        /// Data e hora de cadastro da pre - venda.
        /// Tabela no banco: com_pre_venda
        /// Campo na tabela: Data_Hora_Cadastro
        /// Not-Null= True
        /// </summary>
        public virtual DateTime Data_Hora_Cadastro { get; set; }
        /// <summary>
        /// Id do usuario que alterou a pre - venda.
        /// Tabela no banco: com_pre_venda
        /// Campo na tabela: id_usuario_alteracao
        /// </summary>
        public virtual short? Id_Usuario_Alteracao { get; set; }
        /// <summary>
        /// Data e hora que foi alterado a pre - venda.
        /// Tabela no banco: com_pre_venda
        /// Campo na tabela: Data_Hora_Alteracao
        /// </summary>
        public virtual DateTime? Data_Hora_Alteracao { get; set; }
        /// <summary>
        /// Situação da pré venda.
        /// Tabela no banco: com_pre_venda
        /// Campo na tabela: Situacao
        /// </summary>
        public virtual SituacaoPreVenda Situacao { get; set; }
        /// <summary>
        /// NSU do PDV
        /// Tabela no banco: com_pre_venda
        /// Campo na tabela: Nsu
        /// </summary>
        public virtual int? Nsu { get; set; }

        /// <summary>
        /// Campo para identificar o atendimento.
        /// Tabela no banco: com_pre_venda
        /// Campo na tabela: codigo_localizador
        /// Not null = True
        /// </summary>
        public virtual string Codigo_Localizador { get; set; }

        /// <summary>
        /// Entidade para identificar o cliente.
        /// Tabela no banco: com_pre_venda
        /// Campo na tabela: id_entidade_cliente
        /// Not null = False
        /// </summary>
        public virtual PES_Pessoa Pessoa_Cliente { get; set; }

        /// <summary>
        /// Usuario para identificar os usuario que cancelaram a pre - venda.
        /// Tabela no banco: com_pre_venda
        /// Campo na tabela: id_usuario_cancelamento
        /// Not null = False
        /// </summary>
        public virtual SIS_Usuario Usuario_Cancelamento { get; set; }

        /// <summary>
        ///Usuario para identificar as data do cancelamento.
        /// Tabela no banco: com_pre_venda
        /// Campo na tabela: data_hora_cancelamento
        /// Not null = False
        /// </summary>
        public virtual DateTime? Data_Hora_Cancelamento { get; set; }

        /// <summary>
        ///Usuario para identificar a data de conclusão da pre - venda.
        /// Tabela no banco: com_pre_venda
        /// Campo na tabela: data_hora_conclusao
        /// Not null = False
        /// </summary>
        
        public virtual DateTime? Data_Hora_Conclusao { get; set; }

        /// <summary>
        ///Propriedade para guardar o CPF do cliente da venda em orçamento.
        /// Tabela no banco: com_pre_venda
        /// Campo na tabela: cpf_cnpj_entidade_cliente
        /// Not null = False
        /// </summary>
        public virtual string Cpf_Cnpj_Entidade_Cliente { get; set; }

        /// <summary>
        ///Propriedade que guarda a situação de replicação do multiloja.
        /// Tabela no banco: com_pre_venda
        /// Campo na tabela: situação_replicacao_multiloja
        /// Not null = False
        /// </summary>
        public virtual short Situacao_Replicacao_Multiloja { get; set; }

        /// <summary>
        ///Propriedade que guarda o Id. da Tabela de Preço Atendimento.
        /// Tabela no banco: com_pre_venda
        /// Campo na tabela: id_tabela_preco
        /// Not null = False
        /// </summary>
        public virtual short? Id_Tabela_Preco { get; set; }

        /// <summary>
        ///Propriedade que guarda a data final da entrega da pre venda.
        /// Tabela no banco: com_pre_venda
        /// Campo na tabela: data_final_entrega
        /// Not null = False
        /// </summary>
        public virtual DateTime? Data_Final_Entrega { get; set; }

        /// <summary>
        ///Propriedade que guarda o nome da mesa da pre venda.
        /// Tabela no banco: com_pre_venda
        /// Campo na tabela: nome_lugar
        /// Not null = False
        /// </summary>
        public virtual string Nome_Lugar { get; set; }

        /// <summary>
        ///Propriedade que guarda a situação da entrega da pre venda.
        /// Tabela no banco: com_pre_venda
        /// Campo na tabela: entregue
        /// Not null = True
        /// </summary>
        public virtual bool Entregue { get; set; }

        /// <summary>
        ///Propriedade que guarda a porcentagem da taxa de serviço da pre venda.
        /// Tabela no banco: com_pre_venda
        /// Campo na tabela: percentual_taxa_servico
        /// Not null = False
        /// </summary>
        public virtual decimal? Percentual_Taxa_Servico { get; set; }

        /// <summary>
        ///Propriedade que guarda a valor da taxa de serviço da pre venda.
        /// Tabela no banco: com_pre_venda
        /// Campo na tabela: valor_taxa_servico
        /// Not null = False
        /// </summary>
        public virtual decimal? Valor_Taxa_Servico { get; set; }

        /// <summary>
        /// Adds an item and ties it to this pre-sale. Adding the same item twice leaves a single
        /// entry.
        /// </summary>
        public virtual void AdicionarItemPreVenda(COM_Item_Pre_Venda item)
        {
            // Membership is checked with Contains, which uses the item's Equals. An item already
            // present is ignored and keeps its current Pre_Venda.
            if (this.ItensPreVenda.Contains(item))
            {
                return;
            }
            else
            {
                // The back-reference is set first, so the item already points to this pre-sale
                // when it enters the list.
                item.Pre_Venda = this;
                this.ItensPreVenda.Add(item);
            }

        }


    }
}
