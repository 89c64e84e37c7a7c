/*
 * Turns enum types into dictionaries, lists, single items and DataTables for display, reading each
 * constant by reflection. The display text is the constant's first DescriptionAttribute text, or
 * the field name when there is none. The whole-type listings and the single-value lookups all
 * convert the numeric value through Convert.ToInt16. This limits them to underlying values from
 * -32768 to 32767. The table builder instead reads descriptions through RetornaDescricaoEnum, and
 * a generic parser accepts constant names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;

namespace ERP.API.Framework.Util
{
    /// <summary>
    /// A value-and-text pair: ID holds a constant's numeric value and Descricao its display text.
    /// </summary>
    public class ItemEnumerado
    {
        public int ID { get; set; }
        public string Descricao { get; set; }
    }

    public abstract class EnumHelper
    {
        /// <summary>
        /// Obtem uma lista de pares -> "valor do enumerado" -> "descrição do enumerado" 
        /// a partir de um enumerado.
        /// </summary>
        /// <param name="enumType">Define o tipo do enumerado.</param>
        /// <returns>Lista de pares -> "valor do enumerado" -> "descrição do enumerado".
        /// Exemplo: 
        /// -> { (1, "Ativo"), (2, "Inativo") }
        /// </returns>
        public static IDictionary<int, string> RetornaListaDosValoresDoEnumerado(Type enumType)
        {
            IDictionary<int, string> valoresDoEnumerado = new Dictionary<int, string>();

            // The underlying integral type lets ChangeType unwrap the boxed constant to its plain
            // number.
            Type valorEnumBase = Enum.GetUnderlyingType(enumType);

            // An enum's public static fields are exactly its named constants; the instance field
            // that stores the value is not included.
            FieldInfo[] camposDoEnumerado = enumType.GetFields(BindingFlags.Static |
                                                       BindingFlags.Public |
                                                       BindingFlags.GetField);

            foreach (FieldInfo campoDoEnumerado in camposDoEnumerado)
            {
                // Example: a byte-based constant equal to 1 becomes (byte)1, then "1", then 1. A
                // value outside the Int16 range throws OverflowException.
                int valorEnumerado = Convert.ToInt16(Convert.ChangeType(campoDoEnumerado.GetValue(null), valorEnumBase).ToString());

                object[] atributosDoCampoDoEnumerado = campoDoEnumerado.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), true);

                string descricaoDoEnumerado = String.Empty;

                if (atributosDoCampoDoEnumerado.Length > 0)
                {
                    descricaoDoEnumerado = ((System.ComponentModel.DescriptionAttribute)atributosDoCampoDoEnumerado[0]).Description;
                }
                else
                {
                    descricaoDoEnumerado = campoDoEnumerado.Name;
                }

                // If two names share one value, Add throws ArgumentException because the key
                // already exists.
                valoresDoEnumerado.Add(valorEnumerado, descricaoDoEnumerado);
            }

            return valoresDoEnumerado;
        }

        /// <summary>
        /// This follows the same walk as the dictionary version but builds ItemEnumerado objects in
        /// a list, so names sharing a value become separate entries instead of throwing.
        /// </summary>
        public static IList<ItemEnumerado> RetornaListaDeItensDoEnumerado(Type enumType)
        {
            IList<ItemEnumerado> valoresDoEnumerado = new List<ItemEnumerado>();

            Type valorEnumBase = Enum.GetUnderlyingType(enumType);

            FieldInfo[] camposDoEnumerado = enumType.GetFields(BindingFlags.Static |
                                                       BindingFlags.Public |
                                                       BindingFlags.GetField);

            foreach (FieldInfo campoDoEnumerado in camposDoEnumerado)
            {
                int valorEnumerado = Convert.ToInt16(Convert.ChangeType(campoDoEnumerado.GetValue(null), valorEnumBase).ToString());

                object[] atributosDoCampoDoEnumerado = campoDoEnumerado.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), true);

                string descricaoDoEnumerado = String.Empty;

                if (atributosDoCampoDoEnumerado.Length > 0)
                {
                    descricaoDoEnumerado = ((System.ComponentModel.DescriptionAttribute)atributosDoCampoDoEnumerado[0]).Description;
                }
                else
                {
                    descricaoDoEnumerado = campoDoEnumerado.Name;
                }

                valoresDoEnumerado.Add(new ItemEnumerado() { ID = valorEnumerado, Descricao = descricaoDoEnumerado });
            }

            return valoresDoEnumerado;
        }

        /// <summary>
        /// Obtem a descrição de um enumerado, tomando por base o "valor interno" do mesmo.
        /// Caso o enumerado não possua nenhuma descrição, é retornado o nome do campo.
        /// </summary>
        /// <param name="valEnum">Define o valor do enumerado a consultar a descrição.</param>
        /// <param name="enumType">Define o tipo do enumerado.</param>
        /// <returns>Descrição do enumerado.</returns>
        public static string RetornaDescricaoDoEnumerado(Enum valEnum, Type enumType)
        {
            Type valorEnumBase = Enum.GetUnderlyingType(enumType);

            FieldInfo[] camposDoEnumerado = enumType.GetFields(System.Reflection.BindingFlags.Static |
                                                       System.Reflection.BindingFlags.Public |
                                                       System.Reflection.BindingFlags.GetField);

            foreach (FieldInfo campoDoEnumerado in camposDoEnumerado)
            {
                object valorEnum = campoDoEnumerado.GetValue(null);

                // Equals on the boxed constant matches only when both type and value agree, so a
                // value of another enum type finds nothing.
                if (valorEnum.Equals(valEnum))
                {
                    int valorEnumerado = Convert.ToInt16(Convert.ChangeType(valorEnum, valorEnumBase).ToString());

                    object[] atributosDoCampoDoEnumerado = campoDoEnumerado.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), true);

                    if (atributosDoCampoDoEnumerado.Length > 0)
                    {
                        return ((System.ComponentModel.DescriptionAttribute)atributosDoCampoDoEnumerado[0]).Description;
                    }
                    else
                    {
                        return campoDoEnumerado.Name;
                    }
                }
            }

            // Reached when valEnum matches no named constant, such as an undefined number or a
            // flag combination.
            return string.Empty;
        }

        public static ItemEnumerado RetornaItemEnumerado(Enum enumVal, Type enumType)
        {
            var itemEnumerado = new ItemEnumerado();

            Type valorEnumBase = Enum.GetUnderlyingType(enumType);

            // The ID is filled from the value itself before the lookup. An undefined value
            // therefore still gets its number, while Descricao stays empty.
            itemEnumerado.ID = Convert.ToInt16(Convert.ChangeType(enumVal, valorEnumBase).ToString());
            itemEnumerado.Descricao = String.Empty;

            // When several names share the value, FirstOrDefault keeps the first field returned.
            FieldInfo valorDoEnumerado = enumType.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField).Where(x => x.GetValue(null).Equals(enumVal)).FirstOrDefault();

            if (valorDoEnumerado != null)
            {
                object[] descricaoDoValorDoEnum = valorDoEnumerado.GetCustomAttributes(typeof(DescriptionAttribute), true);
                if (descricaoDoValorDoEnum.Length > 0)
                {
                    itemEnumerado.Descricao = ((DescriptionAttribute)descricaoDoValorDoEnum[0]).Description;
                }
                else
                {
                    itemEnumerado.Descricao = valorDoEnumerado.Name;
                };
            }

            return itemEnumerado;
        }

        public static DataTable GerarDataTableEnum(Type enumerador, bool incluirOpcaoTodos, bool incluirOpcaoSelecionar)
        {
            DataTable result = new DataTable();
            // The columns are added without a type, so both default to string and the numbers
            // written into valor are stored as text.
            result.Columns.Add("valor");
            result.Columns.Add("nome");
            DataRow row;

            if (incluirOpcaoTodos)
            {
                row = result.NewRow();
                row["valor"] = "-1";
                row["nome"] = "(todos)";
                result.Rows.Add(row);
            };

            if (incluirOpcaoSelecionar)
            {
                row = result.NewRow();
                row["valor"] = "-2";
                row["nome"] = "(selecione)";
                result.Rows.Add(row);
            };

            // Enum.GetValues orders values by their unsigned binary magnitude, so negative
            // constants come after the positive ones.
            Array values = Enum.GetValues(enumerador);

            for (int i = 0; i < values.Length; i++)
            {
                row = result.NewRow();
                row["valor"] = Convert.ChangeType(values.GetValue(i), Enum.GetUnderlyingType(enumerador));
                row["nome"] = RetornaDescricaoEnum((Enum)values.GetValue(i));
                result.Rows.Add(row);
            }

            return result;
        }

        public static string RetornaDescricaoEnum(Enum enumerador)
        {
            // The field is looked up by ToString(). For a value with no single named constant,
            // ToString gives a number or a comma-separated list, GetField returns null and
            // Attribute.GetCustomAttribute throws ArgumentNullException.
            DescriptionAttribute attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(enumerador.GetType().GetField(enumerador.ToString()), typeof(DescriptionAttribute));

            if (attribute != null)
                return attribute.Description;
            else
                return enumerador.ToString();
        }

        /// <summary>
        /// Enum.IsDefined with a string matches constant names exactly and case-sensitively, so
        /// "Ativo" passes while "ativo" or "1" throws. T must be an enum type, or IsDefined throws
        /// ArgumentException.
        /// </summary>
        public static T ValidarEnumerado<T>(string item) where T : IComparable
        {
            if (!Enum.IsDefined(typeof(T), item))
            {
                throw new Exception("Não foi possível converter o item para o tipo " + typeof(T).Name);
            }

            return (T)Enum.Parse(typeof(T), item);
        }
    }
}
