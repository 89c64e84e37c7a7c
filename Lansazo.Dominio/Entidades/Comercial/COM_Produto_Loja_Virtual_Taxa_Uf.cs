/*
 * Holds a per-PES_Uf Taxa for one LGT_Produto_Loja_Virtual, with a Descricao; Codigo_Loja_Virtual
 * is stored on its own, not read from the product reference.
 */
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Produto_Loja_Virtual_Taxa_Uf : IEntidade
    {
        public virtual int Id_Produto_Loja_Virtual_Taxa_Uf { get; set; }
        public virtual LGT_Produto_Loja_Virtual Produto_Loja_Virtual { get; set; }
        public virtual PES_Uf Uf { get; set; }
        public virtual string Descricao { get; set; }
        public virtual decimal Taxa { get; set; }
        public virtual int Codigo_Loja_Virtual { get; set; }
    }
}
