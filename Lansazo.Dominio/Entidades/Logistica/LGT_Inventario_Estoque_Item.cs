/*
 * One counted line of an inventory run. It holds the variation and stock address, the barcode
 * read, Saldo_Atual, the quantities informed and moved, the user and time of entry, and an
 * operation code that DescricaoTipoOperacao turns into text.
 */
using System;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Sistema;
using EnumHelper = ERP.API.Framework.Util.EnumHelper;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Inventario_Estoque_Item : IEntidade
    {
        public virtual int Id_Inventario_Estoque_Item { get; set; }

        public virtual LGT_Inventario_Estoque Inventario_Estoque { get; set; }

        public virtual LGT_Produto_Variacao Variacao { get; set; }

        public virtual LGT_Endereco_Estoque Endereco_Estoque { get; set; }

        public virtual SIS_Usuario Usuario_Lancamento { get; set; }

        public virtual string Codigo_Barras { get; set; }

        public virtual decimal Saldo_Atual { get; set; }

        public virtual decimal Quantidade_Informada { get; set; }

        public virtual decimal Quantidade_Movimentada { get; set; }

        public virtual Int16 Tipo_Operacao { get; set; }

        public virtual DateTime Data_Hora_Lancamento { get; set; }


        #region Campos Getter

        public virtual string DescricaoTipoOperacao
        {
            get
            {
                string retorno = "Sem movimentação";
                // A Tipo_Operacao of zero or below keeps the default "Sem movimentação" text. A
                // positive value is cast to TipoOperacaoAjusteEstoque and described through
                // EnumHelper.
                if (this.Tipo_Operacao > 0)
                {
                    retorno = EnumHelper.RetornaDescricaoEnum((Enumerados.TipoOperacaoAjusteEstoque)this.Tipo_Operacao);
                }

                return retorno;
            }
        }

        #endregion Campos Getter
    }
}
