/*
 * Serial-number record for a product variation with a stock address, entry and exit notes, an
 * inactive flag and a timestamp; GetHashCode is derived from the product, the variation and the
 * serial number.
 */
using System;
using ERP.API.Dominio.Entidades.Fiscal;

namespace ERP.API.Dominio.Entidades.Logistica
{
    public class LGT_Produto_Numero_Serie : IEntidade
    {
        #region Propriedades Other

        public virtual LGT_Produto_Variacao Produto_Variacao { get; set; }
        public virtual string Numero_Serie { get; set; }
        public virtual LGT_Endereco_Estoque Endereco_Estoque { get; set; }
        public virtual FIS_Nota_Fiscal Nota_Fiscal_Entrada { get; set; }
        public virtual FIS_Nota_Fiscal Nota_Fiscal_Saida { get; set; }
        public virtual bool Inativo { get; set; }
        public virtual DateTime Data_Hora_Cadastro { get; set; }
        public virtual int Id_NFe { get; set; }

        #endregion

        #region Comparacoes

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // XORs the hashes of Produto_Variacao.Produto.Id_Produto, Produto_Variacao.Id_Variacao
            // and Numero_Serie, so Produto_Variacao, its Produto and Numero_Serie must all be
            // non-null before hashing or a NullReferenceException is thrown.
            return this.Produto_Variacao.Produto.Id_Produto.GetHashCode() ^
                   this.Produto_Variacao.Id_Variacao.GetHashCode() ^
                   this.Numero_Serie.GetHashCode();
        }


        #endregion

        #region Construtores

        public LGT_Produto_Numero_Serie() { }

        #endregion

    }
}
