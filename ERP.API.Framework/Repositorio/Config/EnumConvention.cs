/*
 * Makes Fluent NHibernate map each enum or nullable-enum property with a custom type equal to the
 * property's own declared type.
 */
using System;
using FluentNHibernate.Conventions;
using FluentNHibernate.Conventions.AcceptanceCriteria;
using FluentNHibernate.Conventions.Instances;
using FluentNHibernate.Conventions.Inspections;

namespace ERP.API.Framework.Repositorio.Config
{
    //Classe para deixar um campo Enum mapeado da maneira correta para ser "NULLEABLE"
    public class EnumConvention : IUserTypeConvention
    {
        public void Accept(IAcceptanceCriteria<FluentNHibernate.Conventions.Inspections.IPropertyInspector> criteria)
        {
            criteria.Expect(x => x.Property.PropertyType.IsEnum || (Nullable.GetUnderlyingType(x.Property.PropertyType) != null && Nullable.GetUnderlyingType(x.Property.PropertyType).IsEnum));
        }

        public void Apply(IPropertyInstance target)
        {
            // For a nullable enum property this passes the Nullable wrapper type, not the
            // underlying enum.
            target.CustomType(target.Property.PropertyType);
        }
    }
}
