/*
 * Associates a product and a state (PES_Uf) with a decimal Fundo_Pobreza value, under its own
 * integer key.
 */
using ERP.API.Dominio.Entidades.Logistica;

namespace ERP.API.Dominio.Entidades.Fiscal
{
    public class FIS_Produto_Uf_Fundo_Pobreza : IEntidade
    {
        public virtual int Id_Produto_Uf_Fundo_Pobreza { get; set; }
        public virtual LGT_Produto Produto { get; set; }
        public virtual PES_Uf Uf { get; set; }
        public virtual decimal Fundo_Pobreza { get; set; }
    }
}
