/*
 * Child of NFe_Item_Di through the NFe_Item_Di back reference; nothing here adds the object to the
 * parent's ItensDeclaracaoImportacaoAdi list, so callers set both sides.
 */
using Lansazo.Framework.Util;

namespace SelreNex.Dominio.Entidades
{
    public class NFe_Item_Di_Adi : IEntidade
    {
        public virtual int Id_NFe_Item_Di_Adi { get; set; }
        public virtual NFe_Item_Di NFe_Item_Di { get; set; }
        public virtual int NumeroAdicao { get; set; }
        public virtual int NumeroSeqAdicao { get; set; }
        public virtual string CodigoFabEstrangeiro { get; set; }
        public virtual decimal ValorDescontoDI { get; set; }
        public virtual int NumeroDraw { get; set; }
    }
}
