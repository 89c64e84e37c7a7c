/*
 * Holds a user profile's name, its percentage limits for discount and for raising or cutting
 * prices, and an optional maximum number of installments, as an IEntidade.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Sistema
{
    public class SIS_Perfil_Usuario : IEntidade
    {
        public virtual short Id_Perfil_Usuario { get; set; }
        public virtual string Nome { get; set; }
        public virtual decimal Percentual_Desconto_Maximo { get; set; }
        public virtual decimal Percentual_Maximo_Aumento_Preco { get; set; }
        public virtual decimal Percentual_Maximo_Reducao_Preco { get; set; }
        /// <summary>
        /// Nullable, so a profile can leave this limit without a value.
        /// </summary>
        public virtual short? Numero_Maximo_Parcelas { get; set; }
    }
}
