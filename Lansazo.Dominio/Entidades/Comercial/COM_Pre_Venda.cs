/*
 * Holds one Pre_Venda record with its client, branch, audit users and times, and a list of
 * COM_Item_Pre_Venda. AdicionarItemPreVenda links an item both ways by setting the item's
 * Pre_Venda and adding it to the list. Adding straight to ItensPreVenda leaves that back-reference
 * unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Pre_Venda : IEntidade
    {
        public COM_Pre_Venda()
        {
            ItensPreVenda = new List<COM_Item_Pre_Venda>();
        }

        public virtual int Id_Pre_Venda { get; set; }
        public virtual IList<COM_Item_Pre_Venda> ItensPreVenda { get; set; }
        public virtual PES_Filial Filial { get; set; }
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        public virtual DateTime Data_Hora_Cadastro { get; set; }
        /// <summary>
        /// Id_Usuario_Alteracao is a bare short id, while Usuario_Cadastro and Usuario_Cancelamento
        /// are SIS_Usuario references.
        /// </summary>
        public virtual short? Id_Usuario_Alteracao { get; set; }
        public virtual DateTime? Data_Hora_Alteracao { get; set; }
        public virtual short Situacao { get; set; }
        public virtual int? Nsu { get; set; }
        public virtual string Codigo_Localizador { get; set; }
        public virtual PES_Entidade Entidade_Cliente { get; set; }
        public virtual SIS_Usuario Usuario_Cancelamento { get; set; }
        public virtual DateTime? Data_Hora_Cancelamento { get; set; }
        public virtual DateTime? Data_Hora_Conclusao { get; set; }
        public virtual string Cpf_Cnpj_Entidade_Cliente { get; set; }
        public virtual short Situacao_Replicacao_Multiloja { get; set; }
        public virtual short? Id_Tabela_Preco { get; set; }
        public virtual DateTime? Data_Final_Entrega { get; set; }
        public virtual int? Id_Mesa { get; set; }
        public virtual decimal? Percentual_Taxa_Servico { get; set; }
        public virtual decimal? Valor_Taxa_Servico { get; set; }
        public virtual string Observacoes { get; set; }
        public virtual string Nome_Lugar { get; set; }
        public virtual bool Entregue { get; set; }

        public virtual void AdicionarItemPreVenda(COM_Item_Pre_Venda item)
        {
            // Contains relies on COM_Item_Pre_Venda's Equals, so an item already in the list is
            // left as is, including its Pre_Venda, and a repeated call adds no duplicate.
            if (!ItensPreVenda.Contains(item))
            {
                // The back-reference is set before the item joins the list, so both sides agree
                // once it is added.
                item.Pre_Venda = this;
                ItensPreVenda.Add(item);
            }
        }
    }
}
