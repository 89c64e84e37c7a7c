/*
 * Links a product image to a virtual store and holds its public URL. Its Codigo_Loja_Virtual is a
 * long, unlike the int codes on the other store-link entities.
 */
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Produto_Imagem_Loja_Virtual : IEntidade
    {
        public virtual int Id_Produto_Imagem_Loja_Virtual { get; set; }

        public virtual COM_Loja_Virtual Loja_Virtual { get; set; }

        public virtual LGT_Produto_Imagem Produto_Imagem { get; set; }

        public virtual string Url_Publica { get; set; }

        public virtual long Codigo_Loja_Virtual { get; set; }
    }
}
