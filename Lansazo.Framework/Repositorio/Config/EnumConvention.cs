/*
 * Fluent NHibernate convention: Accept matches only properties whose declared type is an enum, and
 * Apply maps each such property with that enum type as its custom type.
 */
using FluentNHibernate.Conventions.AcceptanceCriteria;
using FluentNHibernate.Conventions.Instances;

namespace Lansazo.Framework.Repositorio.Config
{
    using FluentNHibernate.Conventions;
    using FluentNHibernate.Conventions.Inspections;

    public class EnumConvention :
        IUserTypeConvention
    {
        public void Accept(IAcceptanceCriteria<IPropertyInspector> criteria)
        {
            criteria.Expect(x => x.Property.PropertyType.IsEnum);
        }

        public void Apply(IPropertyInstance target)
        {
            target.CustomType(target.Property.PropertyType);
        }
    }
}
