/*
 * Checks that the factory from BancoErp.Preparar has class metadata for every domain class
 * implementing IEntidade, and fails listing the names of any unmapped one.
 */
using System.Linq;
using ERP.API.Dominio;
using Xunit;

namespace Testes.ERPFramework
{
    public class BancoErpTestes
    {
        [Fact]
        public void Fabrica_no_PostgreSQL_mapeia_todas_as_entidades_do_dominio()
        {
            var fabrica = BancoErp.Preparar();

            var semMapa = typeof(IEntidade).Assembly.GetTypes()
                .Where(t => t.IsClass && typeof(IEntidade).IsAssignableFrom(t) && fabrica.GetClassMetadata(t) == null)
                .Select(t => t.Name).ToList();
            Assert.Empty(semMapa);
        }
    }
}
