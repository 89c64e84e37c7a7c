/*
 * Snapshot entity recording a product's cost, acquisition and sale prices at a timestamp by a
 * user, with each price paired with its own bool flag.
 */
using System;

namespace ERP.API.Dominio.Entidades.Logistica
{
    public class LGT_Historico_Preco_Produto : IEntidade
    {
        #region Propriedades Other

        public virtual int Id_Historico_Preco_Produto { get; set; }
        public virtual LGT_Produto Produto { get; set; }
        public virtual decimal Preco_Custo { get; set; }
        public virtual bool Preco_Custo_Atualizado { get; set; }
        public virtual decimal Preco_Aquisicao { get; set; }
        public virtual bool Preco_Aquisicao_Atualizado { get; set; }
        public virtual decimal Preco_Venda { get; set; }
        public virtual bool Preco_Venda_Atualizado { get; set; }
        public virtual SIS_Usuario Usuario_Historico { get; set; }
        public virtual DateTime Data_Hora_Historico { get; set; }
        /// <summary>
        /// Preco_Venda_Atacado and its flag are nullable, unlike the other three price pairs, so
        /// null is a possible value here and is distinct from zero or false.
        /// </summary>
        public virtual decimal? Preco_Venda_Atacado { get; set; }
        public virtual bool? Preco_Venda_Atacado_Atualizado { get; set; }
        #endregion

        #region Construtores

        public LGT_Historico_Preco_Produto() { }

        #endregion

    }
}
