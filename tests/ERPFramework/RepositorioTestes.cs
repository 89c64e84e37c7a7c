/*
 * Exercises the generic NHibernate repository for PES_Pais against the prepared PostgreSQL
 * database. It covers saving, loading by query and by id, ordered listing, paging, reloading after
 * a raw SQL update, counting by SQL and deleting. It ends by saving daily totals alternately from
 * the repository and from a second session factory, to show that inserts into one table from both
 * do not repeat keys.
 */
using System;
using System.Linq;
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.PDV;
using ERP.API.Framework.Repositorio;
using ERP.API.Framework.Repositorio.Config;
using NHibernate.Criterion;
using Xunit;

namespace Testes.ERPFramework
{
    public class RepositorioTestes
    {
        [Fact]
        public void Salva_carrega_consulta_pagina_atualiza_e_exclui_registros_no_PostgreSQL()
        {
            BancoErp.Preparar();
            var repositorio = RepositorioFactory<PES_Pais>.CriarRepositorioNHibernate();
            // A random prefix of 8 hex characters plus a space, 9 characters in all, keeps these
            // rows apart from others in a shared database. Substring(9) below strips the prefix
            // again.
            string marca = Guid.NewGuid().ToString("N").Substring(0, 8) + " ";
            foreach (var nome in new[] { "Chile", "Argentina", "Brasil" })
                repositorio.Salva(new PES_Pais { Nome = marca + nome, Id_Ibge = nome.Substring(0, 4) });

            var brasil = repositorio.Consulta(x => x.Nome == marca + "Brasil").Single();
            // Retorna by id gives back the very instance that Consulta loaded.
            Assert.Same(brasil, repositorio.Retorna(brasil.Id_Pais));
            Assert.Equal(new[] { "Argentina", "Brasil", "Chile" },
                repositorio.RetornaTodos(x => x.Nome).Where(x => x.Nome.StartsWith(marca)).ToList().Select(x => x.Nome.Substring(9)));

            // With a page size of 2 and three marked names in sorted order, page 2 holds only
            // Chile. Asking for page 3, past the end, returns the last page and writes 2 back into
            // pagina.
            int pagina = 2;
            var consulta = repositorio.RepositorioSession.QueryOver<PES_Pais>().WhereRestrictionOn(x => x.Nome).IsLike(marca, MatchMode.Start).OrderBy(x => x.Nome).Asc;
            Assert.Equal(marca + "Chile", repositorio.Consulta(consulta, 2, ref pagina).Single().Nome);
            pagina = 3; // depois da última: volta à última página
            Assert.Equal(marca + "Chile", repositorio.Consulta(consulta, 2, ref pagina).Single().Nome);
            Assert.Equal(2, pagina);

            repositorio.ExecuteNoQuery("update pais set id_ibge = '1058' where id_pais = " + brasil.Id_Pais);
            // The SQL update bypasses the session, so brasil still holds the old code until
            // Atualizar reloads it from the database.
            repositorio.Atualizar(brasil);
            Assert.Equal("1058", brasil.Id_Ibge);
            Assert.Equal(1L, Convert.ToInt64(repositorio.ExecutarSql("select count(*) from pais where id_ibge = '1058' and nome like '" + marca + "%'").UniqueResult()));

            repositorio.Exclui(brasil);
            Assert.Equal(2, repositorio.Consulta(x => x.Nome.StartsWith(marca)).Count());

            // outra fábrica, como a de outro processo, gravando os totais diários na mesma tabela: as chaves não se repetem
            using (var outroProcesso = FluentNHConfigurationSettings.Configuracao.BuildSessionFactory())
            using (var outraSessao = outroProcesso.OpenSession())
            {
                // The repository and outraSessao insert 10, 20 and 30 alternately. A repeated key
                // would make one of these saves throw.
                var totais = RepositorioFactory<PDV_Totalizador_Finalizador_Diario>.CriarRepositorioNHibernate();
                totais.Salva(new PDV_Totalizador_Finalizador_Diario { Data_Movimento = DateTime.Today, Valor_Diario = 10 });
                using (var transacao = outraSessao.BeginTransaction())
                {
                    outraSessao.Save(new PDV_Totalizador_Finalizador_Diario { Data_Movimento = DateTime.Today, Valor_Diario = 20 });
                    transacao.Commit();
                }
                totais.Salva(new PDV_Totalizador_Finalizador_Diario { Data_Movimento = DateTime.Today, Valor_Diario = 30 });
            }
        }
    }
}
