/*
 * Static reflection helpers for IEntidade objects that match properties by exact public name. Two
 * of them inspect one property of a type. PopularValores copies differing values from one object
 * to another, and CompararValores turns the differences between an original and a current object
 * into text lines. Generic list properties are left out of both copying and comparing.
 */
using System;
using Lansazo.Framework.Util;
using System.Collections.Generic;

namespace SelreNex.Dominio.Entidades
{
    public static class Entidade
    {
        /// <summary>
        /// Looks the property up by name, case-sensitively, and reports whether its type implements
        /// an interface named IEntidade. For NFe_Item_Di_Adi, "NFe_Item_Di" gives true,
        /// "NumeroAdicao" (an int) gives false, and an unknown name gives false.
        /// </summary>
        public static bool CampoTipoIEntidade<T>(string campo) where T : IEntidade
        {
            System.Reflection.PropertyInfo prop = typeof(T).GetProperty(campo);

            if (prop == null)
                return false;

            var entity = prop.PropertyType.GetInterface(typeof(IEntidade).Name);

            return entity != null;
        }

        /// <summary>
        /// Returns the declared type of the named property, or null when there is none; for
        /// example, "DataRegistroDoc" on NFe_Item_Di gives typeof(DateTime).
        /// </summary>
        public static Type IdentificarCampo<T>(string campo) where T : IEntidade
        {
            System.Reflection.PropertyInfo prop = typeof(T).GetProperty(campo);

            if (prop == null)
                return null;

            return prop.PropertyType;
        }

        /// <summary>
        /// Walks the destination's properties, takes same-named ones from de_Entidade, and copies
        /// each value that differs into para_Entidade. Does nothing if either object is null. Names
        /// in ignorarCampos are skipped, and same-named properties need assignable types or
        /// SetValue throws.
        /// </summary>
        public static void PopularValores(IEntidade de_Entidade, IEntidade para_Entidade, IList<string> ignorarCampos = null)
        {
            if (de_Entidade != null && para_Entidade != null)
            {
                foreach (System.Reflection.PropertyInfo p in para_Entidade.GetType().GetProperties())
                {
                    var t = p.PropertyType;

                    // A generic type always has a first type argument, so every generic property
                    // is skipped: lists, and also Nullable<T> types such as int?.
                    if (t.IsGenericType)
                    {
                        var lstType = p.PropertyType.GetGenericArguments()[0];

                        if (lstType != null)
                            continue;
                    }

                    System.Reflection.PropertyInfo prop = de_Entidade.GetType().GetProperty(p.Name);

                    var tipoDe = prop != null ? prop.PropertyType : null;

                    if (prop != null)
                    {
                        if (ignorarCampos != null)
                        {
                            if (ignorarCampos.Contains(p.Name))
                                continue;
                        }

                        // Here de holds the destination's current value and para the source's.
                        // Null becomes an empty string (for the source only on string properties),
                        // so null and empty strings count as equal and are left alone.
                        object de = p.GetValue(para_Entidade, null);
                        if (de == null)
                            de = string.Empty;

                        object para = prop.GetValue(de_Entidade, null);
                        if (para == null && p.PropertyType == typeof(string))
                            para = string.Empty;

                        // Example: destination "X" and source null on a string property gives de
                        // "X" and para "", so the destination becomes an empty string rather than
                        // null.
                        if (!(de.Equals(para)))
                        {
                            p.SetValue(para_Entidade, para, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends audit lines to alteracoes and returns it; a new list is made when null is
        /// passed, so callers use the return value. With no original it lists every current value,
        /// with no current every original value, and with both only what differs. Two nulls add
        /// nothing.
        /// </summary>
        public static IList<string> CompararValores(IEntidade entOriginal, IEntidade entAtual, IList<string> alteracoes)
        {
            if (alteracoes == null)
                alteracoes = new List<string>();

            if (entOriginal == null && entAtual != null)
            {
                foreach (System.Reflection.PropertyInfo p in entAtual.GetType().GetProperties())
                {
                    var t = p.PropertyType;

                    // Only IList<> and List<> properties are skipped here, so unlike
                    // PopularValores, Nullable<T> properties are listed and compared.
                    if (t.IsGenericType)
                        if (t.GetGenericTypeDefinition() == typeof(IList<>)
                            || t.GetGenericTypeDefinition() == typeof(List<>))
                            continue;

                    // IEntidade-typed properties are not expanded and add just "-> Name"; other
                    // properties add "Name: value", with null shown as empty.
                    if (p.PropertyType.GetInterface(typeof(IEntidade).Name) != null)
                    {
                        string auditoria = "-> {0}";
                        auditoria = string.Format(auditoria, p.Name);

                        alteracoes.Add(auditoria);
                    }
                    else
                    {
                        string auditoria = "{0}: {1}";
                        object para = p.GetValue(entAtual, null);
                        if (para == null)
                            para = string.Empty;

                        auditoria = string.Format(auditoria, p.Name, para.ToString());

                        alteracoes.Add(auditoria);
                    }
                }
            }

            if (entOriginal != null && entAtual == null)
            {
                foreach (System.Reflection.PropertyInfo p in entOriginal.GetType().GetProperties())
                {
                    var t = p.PropertyType;

                    if (t.IsGenericType)
                        if (t.GetGenericTypeDefinition() == typeof(IList<>)
                            || t.GetGenericTypeDefinition() == typeof(List<>))
                            continue;

                    if (p.PropertyType.GetInterface(typeof(IEntidade).Name) != null)
                    {
                        string auditoria = "-> {0}";
                        auditoria = string.Format(auditoria, p.Name);

                        alteracoes.Add(auditoria);
                    }
                    else
                    {
                        string auditoria = "{0}: {1}";
                        object de = p.GetValue(entOriginal, null);
                        if (de == null)
                            de = string.Empty;

                        auditoria = string.Format(auditoria, p.Name, de.ToString());

                        alteracoes.Add(auditoria);
                    }
                }
            }

            if (entOriginal != null && entAtual != null)
            {
                foreach (System.Reflection.PropertyInfo p in entAtual.GetType().GetProperties())
                {
                    var t = p.PropertyType;

                    if (t.IsGenericType)
                        if (t.GetGenericTypeDefinition() == typeof(IList<>)
                            || t.GetGenericTypeDefinition() == typeof(List<>))
                            continue;

                    System.Reflection.PropertyInfo prop = entOriginal.GetType().GetProperty(p.Name);
                    if (prop != null)
                    {
                        // In this branch an IEntidade-typed property adds "-> Name" on every call,
                        // whether or not it changed.
                        if (prop.PropertyType.GetInterface(typeof(IEntidade).Name) != null)
                        {
                            string auditoria = "-> {0}";
                            auditoria = string.Format(auditoria, p.Name);

                            alteracoes.Add(auditoria);
                        }
                        else
                        {
                            object para = p.GetValue(entAtual, null);
                            if (para == null)
                                para = string.Empty;

                            object de = prop.GetValue(entOriginal, null);
                            if (de == null)
                                de = string.Empty;

                            // Null on either side is turned into an empty string before Equals, so
                            // null versus "" adds no line. Example: NumeroAdicao 1 before and 2
                            // after adds "NumeroAdicao - De: 1 Para: 2", formatted with the
                            // current culture.
                            if (!(para.Equals(de)))
                            {
                                string auditoria = "{0} - De: {1} Para: {2}";
                                auditoria = string.Format(auditoria, p.Name, de, para);

                                alteracoes.Add(auditoria);
                            }
                        }
                    }
                }
            }

            return alteracoes;
        }
    }
}
