/*
 * Records a stock address inside a branch's stock location: a description, a composite code, five
 * numeric level parts and an inactive flag. Next to the plain Id_Filial and Id_Local_Estoque
 * values it exposes Filial and LocalEstoque references, whose protected setters keep outside code
 * from assigning them.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Endereco_Estoque : IEntidade
    {
        #region Propriedades

        public virtual Int32 Id_Endereco_Estoque { get; set; }
        public virtual Int16 Id_Filial { get; set; }
        public virtual String Descricao { get; set; }
        public virtual Int16 Id_Local_Estoque { get; set; }
        public virtual String Codigo_Composto { get; set; }
        public virtual Int16 Nivel1 { get; set; }
        public virtual Int16 Nivel2 { get; set; }
        public virtual Int16 Nivel3 { get; set; }
        public virtual Int16 Nivel4 { get; set; }
        public virtual Int16 Nivel5 { get; set; }
        public virtual Boolean Inativo { get; set; }

        #endregion

        public virtual PES_Filial Filial { get; protected set; }
        public virtual LGT_Local_Estoque LocalEstoque { get; protected set; }

    }
}
