using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using QuariMex.BO.SAT;
using QuariMex.BO.SAT.SatFacede;
using Xunit;

namespace Testes.QuariMexSat
{
    public class SatModelosTestes
    {
        internal const string Codigo = "12345678", Cnpj = "11222333000181", CnpjDesenv = "16716114000172";

        // certificado autoassinado (openssl, RSA 1024, senha "teste") para a assinatura do AC
        internal const string CertificadoPfx =
            "MIIGAQIBAzCCBccGCSqGSIb3DQEHAaCCBbgEggW0MIIFsDCCAq8GCSqGSIb3DQEHBqCCAqAwggKcAgEAMIIClQYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQMwDgQIDuQlGqePN4YCAggAgIICaHpd/FomVauxKFsc7Ck7L+48iwjcZF8qx609VCevHruSwAIUsqyVBI6DGLf7xPCD9FBjJiInkZmowqrfz34A7ZdX6i0NBaPk+gGUox/m/SbzNiVC4zDBf1NRF+3l4OtcEggxHatzUUNKAn4OuKFlcBvZcGvnoa6nzCcwkq8pRyoIXROHUmEPSUkWgxKkLZQ3SpH8FWvgJ/1XB5ehjWUQDizSOudPI0fEENaiiaC8ctSLn7tVnsXXoLKRfdpUJWl0t1jVi/pw2vxb7FntGeubYUxjdXwMYlF1mPjXJ3vLvzCrfNeeFTubokQzNmBDi62ELvF4Sk+OG/U4j+5G3f3gJLepJoS/0os2tIEUfLZGLW57y4QECr4gDtlL8lrPo0/a/xkn78U0b+p9FnUZj7FM+MoVQXtCGX4WjSeaUw4k4INuADJGoMMOkSht931R4pocG87eW2KPiyADm/w2dgwILPrVJHqKOXDffKjyZ9WcsAXfyuCym1Cqy8GSm3OdUkfKm3KLFm28yaXb3gAVoLZzHNHqylsUaiUyoybeMhKAIdkm2r3BufqYkxM5GESJiVfXgQUYrOU9RTaunW9cdrTCU3sZjLuDiSeE5bCxRnx37zgPZMPu2YGvefJXweoLFYpqMGMDz26kylYjpZGq5fO606JvvV/aFeh6LxbniOim8Ao/w4S2w0uEON/EiUNFvwYXORFR06G1pw/nOoQcZoHt8GVvAajT891V3Fcs6UX7ibmI8ATafhjNn1tkF5EdUslWPlL8+ywBUYP00Zg97dbDFy7NXlBV/g4MYFzQR9ZGPqdPcXhPaQJly10wggL5BgkqhkiG9w0BBwGgggLqBIIC5jCCAuIwggLeBgsqhkiG9w0BDAoBAqCCAqYwggKiMBwGCiqGSIb3DQEMAQMwDgQIcindi3omeDICAggABIICgGZN0kbAQZtfMPwUGyCqIduVF5Us0VfTi6q9SeWR4JlkFtRBwZzPWX2qv1C4rDuvwmNv3HvrI9jv9WSRBObUNnGgqbO78aNr4Y3yn8QgDTGoyoSdJuRu/HNPA/11g6jd2L9HwPHXt0vUhKwaUGSQgn5KcbHmQ+JWOsJrFZuLHEGJ5XJx5ZRYikxI/qBIHRFWhmWF8dQZ7py6vLoD4pECmQ4LwDSgQbLq5jnh/zCZdImNWNGqz8Uw9KmEsRZcOiJJXMhwRzJ5i2WnsJRKQrJTceH4BrlLtxoqrtEgoJa3HC93gbbQXe1B8JtuZUZNYkzZ/x6cycL6eKkhwTnLut59RZDH1r7jSHosLjsA5PeFVucZwB1hFl6+CNl9+vLenzdxzl8SoLcTNvqHhvuHUj24aB70XZt1ndvRA8EWD1nRmgKkibtfsw2bccldj4f7s2dzO3OqdOx3paj24AUxpHS4qYUlDH0I1R3hPJvQQqdqnY/L08F278uAsOKLmrQijYkJ0BWlms+hGYhcwiu4jNNoTtRcRHCuPLagDduwEwnT+3Ta/ab9DP2TvHFP7mU1GJT5AlUSZ8nMvsYkFDT5kHeGi+vsYbrtxAV2A4et/mmMY/SvgXRky1jhQVjEts9sOWtG2L90ms7AqQI3c/alKjQR+zZnGhNIhtTZ1BwcCZTasxYgzqPS7YeniZv/f0US36ssK3PZvrOwZ61cfykzv1ToLxHKJA2HS6czUPUOfuztjMidIHLeLs4Crld50jeQSUUtDbW7B3dmn53VQDwHHct6Wm+QJ4tFn6u2zyy0P/hj9TA4TDdiO8Ub1iyQTL39AYAfEJ0/6h5wwhP4RZuKAOkh/rYxJTAjBgkqhkiG9w0BCRUxFgQUle7I2ueKcMk3VpberU27sX35kdYwMTAhMAkGBSsOAwIaBQAEFKxhulfV5MrIdLDZRVlw19giApx1BAgsAKEk5XC7ewICCAA=";

        [Fact]
        public void Cada_modelo_ativa_associa_assinatura_e_consulta_pelo_facede()
        {
            foreach (var modelo in Enum.GetValues(typeof(ModeloSAT)).Cast<ModeloSAT>().Where(m => m != ModeloSAT.Mfe))
            {
                new AtivarSat().Ativar(modelo, Codigo, (int)TipoSubComando.AC_SAT_SEFAZ, Cnpj, 35);
                // Associar descarta a chave do certificado (using): um certificado carregado a cada vez
                var certificado = new X509Certificate2(Convert.FromBase64String(CertificadoPfx), "teste");
                new AssociarAssinaturaSat().Associar(modelo, Codigo, CnpjDesenv, Cnpj, certificado);
                Assert.Equal("SAT em operacao", new ConsultarSat().Consultar(modelo, 101));
                new ConsultarStatusOperacional().Consultar(Codigo, modelo);

                var status = new SatFacede(modelo).ConsultarStatusOperacional(102, Codigo, "");
                Assert.Equal(new[] { "102", "10000" }, new[] { status.NumeroSessao, status.EEEEE });
                Assert.Contains("CNPJ=" + Cnpj, status.ConteudoRetorno);
            }
        }

        [Fact]
        public void Resposta_de_erro_do_equipamento_e_modelo_desconhecido_viram_SATHelperException()
        {
            var ex = Assert.Throws<SATHelperException>(() => new AtivarSat().Ativar(ModeloSAT.Elgin, "123", 1, Cnpj, 35));
            Assert.IsType<IndexOutOfRangeException>(ex.InnerException);
            Assert.Throws<SATHelperException>(() => new SatFacede((ModeloSAT)0)); // modelo sem implementação
        }
    }
}
