using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Reflection;

namespace Lansazo.Util
{
    /// <summary>
    /// Tamanho de um campo texto de uma entidade, lido do atributo [StringLength] da propriedade;
    /// sem o atributo vale o tamanho padrão do NHibernate (255).
    /// </summary>
    public static class TamanhoCampo<T>
    {
        public const int TamanhoPadrao = 255;

        /// <summary>
        /// Returns the [StringLength] maximum of the selected property, or 255 when the property
        /// has no such attribute.
        /// </summary>
        public static int Do(Expression<Func<T, object>> campo)
        {
            Expression corpo = campo.Body;
            // Value-type properties arrive wrapped in a Convert to object, so it is unwrapped to
            // reach the member.
            if (corpo is UnaryExpression conversao)
                corpo = conversao.Operand;

            // Throws InvalidCastException unless the lambda body is a plain member access such as
            // x => x.Nome.
            var membro = ((MemberExpression)corpo).Member;
            var atributo = membro.GetCustomAttribute<StringLengthAttribute>();

            return atributo != null ? atributo.MaximumLength : TamanhoPadrao;
        }
    }
}
