/*
 * Exercises activation, signature association, status query and the facade's operational status
 * for every ModeloSAT value except Mfe, and checks that equipment refusals reach the caller.
 * Codigo, Cnpj and CnpjDesenv are the activation code and CNPJs that SatVendaTestes and MfeTestes
 * also use, so changing them changes the keys expected there.
 */
using System;
using System.Linq;
using QuariMex.BO.SAT;
using QuariMex.BO.SAT.SatFacede;
using Xunit;

namespace Testes.QuariMexSat
{
    public class SatModelosTestes
    {
        internal const string Codigo = "12345678", Cnpj = "11222333000181", CnpjDesenv = "16716114000172";


        [Fact]
        public void Cada_modelo_ativa_associa_assinatura_e_consulta_pelo_facede()
        {
            // Mfe is left out of this loop; MfeTestes drives it through the integrator instead.
            foreach (var modelo in Enum.GetValues(typeof(ModeloSAT)).Cast<ModeloSAT>().Where(m => m != ModeloSAT.Mfe))
            {
                // Activation with Codigo comes first, because the association and status calls on
                // the same model pass that same code.
                new AtivarSat().Ativar(modelo, Codigo, (int)TipoSubComando.AC_SAT_SEFAZ, Cnpj, 35);
                // Associar descarta a chave do certificado (using): um certificado carregado a cada vez
                var certificado = Testes.QuariMexNFe.Sefaz.Certificado();
                new AssociarAssinaturaSat().Associar(modelo, Codigo, CnpjDesenv, Cnpj, certificado);
                Assert.Equal("SAT em operacao", new ConsultarSat().Consultar(modelo, 101));
                new ConsultarStatusOperacional().Consultar(Codigo, modelo);

                // Session 102 must come back unchanged in NumeroSessao, beside the status 10000,
                // and the returned content must carry the activation CNPJ.
                var status = new SatFacede(modelo).ConsultarStatusOperacional(102, Codigo, "");
                Assert.Equal(new[] { "102", "10000" }, new[] { status.NumeroSessao, status.EEEEE });
                Assert.Contains("CNPJ=" + Cnpj, status.ConteudoRetorno);
            }
        }

        [Fact]
        public void Recusa_do_equipamento_chega_ao_chamador_e_modelo_desconhecido_vira_SATHelperException()
        {
            // Activation with 123 instead of Codigo: the refusal comes back in the result's
            // fields, with an empty CSR, and not as an exception.
            var ativacao = new SatFacede(ModeloSAT.Elgin).AtivarSAT(103, TipoSubComando.AC_SAT_SEFAZ, "123", Cnpj, 35);
            Assert.Equal(new[] { "04001", "Codigo de ativacao invalido", "" }, new[] { ativacao.EEEEE, ativacao.Mensagem, ativacao.CSR });

            var venda = SatVendaTestes.VenderCFe("87654321"); // ativado com Codigo, vendido com outro código
            Assert.Equal(new[] { "06001", "Codigo de ativacao invalido" }, new[] { venda.CodMotivo, venda.Motivo });
            // A refused sale leaves Sat_ChaveConsulta unset.
            Assert.Null(venda.Sat_ChaveConsulta);

            Assert.Throws<SATHelperException>(() => new SatFacede((ModeloSAT)0)); // modelo sem implementação
        }
    }
}
