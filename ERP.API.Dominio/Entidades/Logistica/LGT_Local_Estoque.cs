/*
 * Entity keyed by Filial plus Id_Local_Estoque, holding a name and Cfg_ settings, and GetHashCode
 * mixes those two key parts.
 */
using System;

namespace ERP.API.Dominio.Entidades.Logistica
{
    public class LGT_Local_Estoque : IEntidade
    {
        #region Propriedades Other

        public virtual FIL_Filial Filial { get; set; }
        public virtual short Id_Local_Estoque { get; set; }
        public virtual string Nome { get; set; }
        public virtual bool Cfg_Controlar_Enderecos { get; set; }
        public virtual short Cfg_Niveis_Endereco { get; set; }
        public virtual bool Cfg_Aceita_Negativo { get; set; }

        #endregion

        #region Comparacoes

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // XORs Filial.Id_Filial with Id_Local_Estoque, so Filial must be set before the object
            // is hashed, for example when it is added to a HashSet; otherwise a
            // NullReferenceException is thrown.
            return this.Filial.Id_Filial.GetHashCode() ^ 
                   this.Id_Local_Estoque.GetHashCode();
        }

        #endregion

        #region Construtores

        public LGT_Local_Estoque() { }

        #endregion

    }
}
