/*
 * Ties a product variation to an online store. It holds the store, the variation, its status there
 * from Enumerados.SituacaoLojaVirtual, the store-side code and a partner id string.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Produto_Variacao_Loja_Virtual : IEntidade
    {
        public virtual Int32 Id_Produto_Variacao_Loja_Virtual { get; set; }
        public virtual COM_Loja_Virtual Loja_Virtual { get; set; }
        public virtual LGT_Produto_Variacao Produto_Variacao { get; set; }        
        public virtual Enumerados.SituacaoLojaVirtual Situacao_Loja_Virtual { get; set; }  
        public virtual Int32 Codigo_Loja_Virtual { get; set; }
        public virtual String Partner_Id { get; set; }
    }
}
