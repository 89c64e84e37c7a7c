/*
 * Links one COM_Parcelamento to one PES_Filial; Padrao flags the link, and nothing here prevents
 * several flagged links for the same branch.
 */
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Parcelamento_Filial : IEntidade
    {
        public virtual int Id_Parcelamento_Filial { get; set; }
        public virtual COM_Parcelamento Parcelamento { get; set; }
        public virtual PES_Filial Filial { get; set; }
        public virtual bool Padrao { get; set; }
    }
}
