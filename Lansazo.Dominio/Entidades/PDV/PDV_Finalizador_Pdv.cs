namespace Lansazo.Dominio.Entidades.PDV
{
    using System;
    using Framework.Util;

    /// <summary>Finalizador Pdv</summary>
    public class PDV_Finalizador_Pdv : IEntidade
    {
        /// <summary>Propriedade Identificador do finalizador</summary>      
        public virtual Int16 Id_Finalizador { get; set; }

        /// <summary>Propriedade Nome</summary>      
        public virtual String Nome { get; set; }

        /// <summary>Propriedade Ativo/Desativo</summary>      
        public virtual Boolean Ativo { get; set; }

        /// <summary>Propriedade Meio de pagamento para geração do xml da nota fiscal </summary>      
        public virtual Int16 Meio_Contrapartida_Nota { get; set; }

        /// <summary>
        /// Has no summary like the other members. It is stored as a plain Boolean.
        /// </summary>
        public virtual Boolean Config_Aplic { get; set; }

        /// <summary>
        /// Shows Nome when it has text. A null or empty Nome falls back to object.ToString, which
        /// gives the full type name.
        /// </summary>
        public override string ToString()
        {
            if (!String.IsNullOrEmpty(Nome))
            {
                return Nome;
            }

            return base.ToString();
        }
    }

}
