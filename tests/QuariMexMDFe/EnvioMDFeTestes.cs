/*
 * Sends an MDF-e to the local SEFAZ server and checks both the accepted response and the stored
 * XML. A second test sends the same number twice and expects the duplicate to be rejected.
 * Transmitir saves the manifest and its children in one committed transaction. It then sends
 * through EnvioMDFe on the same session, which writes the status code, reason, access key, receipt
 * and XMLs onto the MDFe.
 */
using System;
using System.Linq;
using QuariMex.BO;
using QuariMex.Entidades;
using SelreNex.Dominio.Enumerados;
using Testes.LansazoFramework;
using Testes.QuariMexNFe;
using Xunit;

namespace Testes.QuariMexMDFe
{
    public class EnvioMDFeTestes
    {
        /// <summary>
        /// Fills only the header fields. Driver, municipalities, NF-e link and route are saved
        /// separately in Transmitir.
        /// </summary>
        private static MDFe NovoMDFe(int numero)
        {
            return new MDFe
            {
                Codigo_Uf_Emitente = "43", Ambiente = 2, Tipo_Emitente = 2, Tipo_Transportador = 1, Modelo = "58", Serie = 1, Numero = numero,
                Modalidade = 1, Data_Hora_Emissao = DateTime.Now, Tipo_Emissao = 1, Processo_Emissao = 0, Versao_Processo = "QuariMex 1.0",
                Uf_Carregamento = "RS", Uf_Descarregamento = "SC", Emitente_Cnpj = "11222333000181", Emitente_Ie = "0960000000",
                Emitente_Nome = "Transportes Teste Ltda", Emitente_Fantasia = "Transportes Teste", Emitente_Logradouro = "Rua A", Emitente_Numero = "10",
                Emitente_Bairro = "Centro", Emitente_Codigo_Municipio = 4305108, Emitente_Nome_Municipio = "Caxias do Sul", Emitente_Cep = "95010000",
                Emitente_Uf = "RS", Rodo_RNTRC = "12345678", Rodo_Tracao_Codigo = "T1", Rodo_Tracao_Placa = "ABC1D23", Rodo_Tracao_Tara = 8000,
                Rodo_Tracao_Capacidade_Kg = 20000, Rodo_Tracao_Tipo_Rodado = 3, Rodo_Tracao_Tipo_Carroceria = 2, Rodo_Tracao_Uf = "RS",
                Total_Quantidade_NFe = 1, Total_Valor_Carga = 1500.5m, Total_Unidade_Medida = 1, Total_Peso_Carga = 1200m
            };
        }

        /// <summary>
        /// The children reference the MDFe but are not added to collections on it, so they exist
        /// only as saved rows. The transaction is committed before the send runs in the same
        /// session. The numero comes from the caller so that the duplicate test can reuse it.
        /// </summary>
        internal static MDFe Transmitir(int numero, NHibernate.ISessionFactory fabrica)
        {
            Sefaz.Servidor();
            var certificado = Sefaz.Certificado();
            var mdfe = NovoMDFe(numero);
            using (var s = fabrica.OpenSession())
            {
                using (var tx = s.BeginTransaction())
                {
                    s.Save(mdfe);
                    s.Save(new MDFe_Condutor { MDFe = mdfe, Cpf = "12345678909", Nome = "Motorista Teste" });
                    s.Save(new MDFe_Municipio_Carga_Descarga { MDFe = mdfe, Tipo_Municipio = TipoMunicipio.Carga, Codigo_Municipio = "4305108", Nome_Municipio = "Caxias do Sul" });
                    var descarga = new MDFe_Municipio_Carga_Descarga { MDFe = mdfe, Tipo_Municipio = TipoMunicipio.Descarga, Codigo_Municipio = "4205407", Nome_Municipio = "Florianopolis" };
                    s.Save(descarga);
                    s.Save(new MDFe_Municipio_Descarga_NFe { MDFe_Municipio_Carga_Descarga = descarga, Chave_Acesso_NFe = "43240611222333000181550010000001231000001234", Indicador_Reentrega = 1 });
                    s.Save(new MDFe_Uf_Percurso { MDFe = mdfe, Sigla_Uf = "SC" });
                    tx.Commit();
                }
                new EnvioMDFe(s).Transmitir(mdfe, certificado, MDFe_WebServices.Retorna_URLRecepcao(2));
            }
            return mdfe;
        }

        [Fact]
        public void Transmitir_monta_assina_e_envia_o_MDFe_e_grava_o_recibo()
        {
            var fabrica = BancoLansazo.Preparar();
            // A random number in 1..999998 keeps repeated runs from hitting the duplicate
            // rejection by chance.
            var mdfe = Transmitir(new Random().Next(1, 999999), fabrica);

            Assert.Equal(103, mdfe.Codigo_Motivo);
            Assert.Equal("103 - Arquivo recebido com sucesso", mdfe.Motivo);
            Assert.Equal(44, mdfe.Chave_Acesso.Length);
            using (var s = fabrica.OpenSession())
            {
                var lido = s.Get<MDFe>(mdfe.Id_Mdfe);
                // The receipt is expected to be 15 characters and to equal the nRec element of the
                // stored return XML.
                Assert.Equal(15, lido.Numero_Recibo.Length);
                Assert.Equal(lido.Numero_Recibo, lido.Xml_Envio_Ret.GetElementsByTagName("nRec")[0].InnerText);
                string enviado = lido.Xml_Envio.OuterXml;
                // These substring checks fix both element order and nesting, for example chNFe
                // before indReentrega, and xNome before CPF inside condutor.
                Assert.Contains("<chNFe>43240611222333000181550010000001231000001234</chNFe><indReentrega>1</indReentrega>", enviado);
                Assert.Contains("<infMunCarrega><cMunCarrega>4305108</cMunCarrega>", enviado);
                Assert.Contains("<condutor><xNome>Motorista Teste</xNome><CPF>12345678909</CPF></condutor>", enviado);
                Assert.Contains("<UFPer>SC</UFPer>", enviado);
            }
        }

        [Fact]
        public void Numero_ja_enviado_volta_recusado_pela_SEFAZ()
        {
            var fabrica = BancoLansazo.Preparar();
            int numero = new Random().Next(1, 999999);
            Transmitir(numero, fabrica);
            // The second send carries the same numero and the same fixed header data, so the
            // server answers 204 and no receipt is stored.
            var repetido = Transmitir(numero, fabrica);

            Assert.Equal(204, repetido.Codigo_Motivo);
            Assert.StartsWith("204 - Rejeição: Duplicidade de MDF-e", repetido.Motivo);
            Assert.Equal("", repetido.Numero_Recibo);
        }
    }
}
