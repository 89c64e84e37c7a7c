/*
 * Has the same shape as GER_Etiquetas_Termicas_Ordem_Servico but for Pedido fields: a link to the
 * base label layout, a short maximum text length, and Var_ and Nome_Label_ pairs. It also does not
 * implement IEntidade.
 */
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Logistica;

using Lansazo.Dominio.Entidades.GER;


namespace Lansazo.Dominio.Entidades.Geral
{
    public class GER_Etiquetas_Termicas_Pedido
    {

        public virtual int Id_Etiqueta_Pedido { get; set; }

        public virtual GER_Etiquetas_Termicas Etiqueta { get; set; }

        public virtual short Tamanho_Maximo_Texto { get; set; }

        //VARIÁVEIS INFORMAÇÕES BASICAS
        public virtual bool Var_Nsu { get; set; }
        public virtual string Nome_Label_Nsu { get; set; }

        public virtual bool Var_Vendedor { get; set; }
        public virtual string Nome_Label_Vendedor { get; set; }

        /// <summary>
        /// Captions do not always repeat the switch name: Var_Nome_Cliente pairs with
        /// Nome_Label_Cliente, and Var_Endereco_Cliente pairs with Nome_Label_Endereco.
        /// </summary>
        public virtual bool Var_Nome_Cliente { get; set; }
        public virtual string Nome_Label_Cliente { get; set; }

        public virtual bool Var_Endereco_Cliente { get; set; }
        public virtual string Nome_Label_Endereco { get; set; }

        /// <summary>
        /// The freight, carrier and item-count pairs appear only in this class, not in the
        /// Ordem_Servico version.
        /// </summary>
        public virtual bool Var_Tipo_Frete { get; set; }
        public virtual string Nome_Label_Tipo_Frete { get; set; }

        public virtual bool Var_Valor_Frete { get; set; }
        public virtual string Nome_Label_Valor_Frete { get; set; }

        public virtual bool Var_Transportadora { get; set; }
        public virtual string Nome_Label_Transportadora { get; set; }

        public virtual bool Var_Data_Entrega { get; set; }
        public virtual string Nome_Label_Data_Entrega { get; set; }

        public virtual bool Var_Quantidade_Itens { get; set; }
        public virtual string Nome_Label_Quantidade_Itens { get; set; }

        public virtual bool Var_Valor_Total { get; set; }
        public virtual string Nome_Label_Valor_Total { get; set; }

        public virtual bool Var_Observacao { get; set; }
        public virtual string Nome_Label_Observacao { get; set; }



    }
}
