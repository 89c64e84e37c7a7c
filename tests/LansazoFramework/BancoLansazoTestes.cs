/*
 * Collects the entity T of every ClassMap<T> subclass in the Lansazo domain assembly and requires
 * the factory from BancoLansazo.Preparar to have metadata for each, reporting missing full names.
 */
using System.Linq;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Sistema;
using Xunit;

namespace Testes.LansazoFramework
{
    public class BancoLansazoTestes
    {
        [Fact]
        public void Fabrica_no_PostgreSQL_carrega_todos_os_mapas_do_dominio()
        {
            var fabrica = BancoLansazo.Preparar();

            var entidadesMapeadas = typeof(SIS_Usuario).Assembly.GetTypes()
                .Where(t => t.BaseType != null && t.BaseType.IsGenericType && t.BaseType.GetGenericTypeDefinition() == typeof(ClassMap<>))
                .Select(t => t.BaseType.GetGenericArguments()[0]).ToList();
            // Guards against the reflection scan finding nothing, which would let the emptiness
            // check pass.
            Assert.True(entidadesMapeadas.Count > 330);
            Assert.Empty(entidadesMapeadas.Where(t => fabrica.GetClassMetadata(t) == null).Select(t => t.FullName));
        }
    }
}
