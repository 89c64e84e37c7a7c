/*
 * Sector entity that COM_SetorMap stores in the setor table; every member is virtual so NHibernate
 * can build lazy-loading proxies for it.
 */
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Setor : IEntidade
    {
        public virtual int Id_Setor { get; set; }

        public virtual string Nome { get; set; }

        public virtual SIS_Impressoras Impressora { get; set; }

        public virtual PES_Filial Filial { get; set; }

        public virtual bool Ativo { get; set; }
    }
}
