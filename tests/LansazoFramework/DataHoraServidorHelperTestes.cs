using System;
using Lansazo.Framework.Repositorio;
using Xunit;

namespace Testes.LansazoFramework
{
    public class DataHoraServidorHelperTestes
    {
        [Fact]
        public void Responde_data_e_hora_numa_conexao_PostgreSQL()
        {
            BancoLansazo.Ativar();
            var antes = DateTime.Now;

            var agora = DataHoraServidorHelper.ConsultarDataHoraServidor();

            Assert.InRange(agora, antes, DateTime.Now);
            Assert.Equal(agora.Date, DataHoraServidorHelper.ConsultarDataHoraServidor_SemHoras());
        }
    }
}
