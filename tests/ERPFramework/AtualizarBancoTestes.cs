using System;
using System.Linq;
using ERP.API.Framework.AtualizarBanco;
using ERP.API.Framework.AtualizarBanco.Scripts;
using Xunit;

namespace Testes.ERPFramework
{
    public class AtualizarBancoTestes
    {
        // Os scripts são T-SQL (SQL Server) e não rodam aqui; o Atualizar grava cada ID como chave de sis_atualizacao
        // e só roda os de ID maior que o último gravado: um ID repetido ou fora de ordem desfaz toda a atualização.
        [Fact]
        public void Scripts_v4000_tem_IDs_unicos_e_em_ordem()
        {
            var ids = new Scripts_v4000().RetornaScripts().Select(x => x.ID).ToList();

            Assert.Equal(ids.Distinct().OrderBy(x => x), ids);
        }

        [Fact]
        public void Atualizar_que_nao_cria_a_tabela_de_historico_avisa_quem_chamou()
        {
            // no PostgreSQL não há SYSOBJECTS: a atualização é desfeita e não pode passar por feita
            BancoErp.Preparar();
            Assert.ThrowsAny<Exception>(() => new Atualizar(new Scripts_v4000()));
        }
    }
}
