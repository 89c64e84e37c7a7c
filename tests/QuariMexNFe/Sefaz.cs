using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Lansazo.Framework.Repositorio;
using NHibernate;
using QuariMex.BO;
using QuariMex.BO.v4;
using SelreNex.Dominio.BO;
using SefazLocal;
using SelreNex.Dominio.Entidades;
using SelreNex.Dominio.Enumerados;
using SelreNex.Dominio.Util;
using Testes.LansazoFramework;

namespace Testes.QuariMexNFe
{
    /// <summary>
    /// SEFAZ local dos testes (stand-in SefazLocal, uma instância no processo), o certificado de teste e as NF-e
    /// que os testes emitem, gravadas no banco lansazo_testes pelo repositório do Lansazo.
    /// </summary>
    internal static class Sefaz
    {
        public const string Emitente = "11222333000181";
        private static ServidorSefaz _servidor;
        /// <summary>
        /// Numbers notes per process. Interlocked keeps them distinct when tests run in parallel.
        /// </summary>
        private static int _numero;

        /// <summary>Sobe o stand-in e aponta a Transmissao para ele (outro teste pode ter limpado a configuração).</summary>
        public static ServidorSefaz Servidor()
        {
            // Tests in several classes may call this at once. The lock keeps a single server.
            lock (typeof(Sefaz))
            {
                if (_servidor == null)
                    _servidor = new ServidorSefaz();
                // Reset on every call because tests switch it off to force contingency.
                _servidor.EmOperacao = true;
                Environment.SetEnvironmentVariable(Transmissao.CHAVE_URL_BASE, _servidor.Endereco);
                return _servidor;
            }
        }

        public static X509Certificate2 Certificado()
        {
            string pasta = Path.GetDirectoryName(typeof(Sefaz).Assembly.Location);
            // The .pfx must be copied to the test output folder under QuariMexNFe.
            return CertificadoHelper.SelecionarCertificadoPorArquivo(Path.Combine(pasta, "QuariMexNFe", "certificado_teste.pfx"), "teste123");
        }

        /// <summary>Sessão da fábrica do Lansazo (a mesma dos repositórios que as consultas e eventos usam).</summary>
        public static ISession Sessao()
        {
            BancoLansazo.Preparar();
            return RepositorioFactory<NFe>.CriarRepositorio().RepositorioSession;
        }

        public static string Url(Func<Tipo_Cod_Estados_IBGE, Tipo_AmbienteNFe, string> tabela)
        {
            // Every service URL is taken for RS in homologation.
            return tabela(Tipo_Cod_Estados_IBGE.RS, Tipo_AmbienteNFe.Homologacao);
        }

        /// <summary>NF-e (55) ou NFC-e (65) de homologação no RS, Simples Nacional, dois produtos pagos em dinheiro.</summary>
        public static NFe NovaNFe(string modelo = "55", string cnpjDestinatario = "99888777000166")
        {
            // Two items, quantities 1 and 2 at 10.5, total 31.5. The payment below must match that
            // total, and tests check it.
            var nfe = new NFe
            {
                Ide_ModeloDocumento = modelo, Ide_Serie = 1, Ide_NumeroNF = Interlocked.Increment(ref _numero), Ide_CodUFEmitente = 43,
                Ide_NaturezaOperacao = "VENDA", Ide_DataHoraEmissao = DateTime.Now, Ide_DataHoraSaidaEntrada = DateTime.Now,
                Ide_TipoOperacao = 1, Ide_IdentLocalDestino = 1, Ide_CodMunicipioGerador = 4314902, Ide_TipoEmissao = 1,
                Ide_TipoImpressao = modelo == "65" ? 4 : 1, Ide_Ambiente = 2, Ide_FinalidadeNFe = 1, Ide_ProcessoNFe = 0,
                Ide_Final = 1, Ide_Presencial = 1,
                Emit_CNPJ = Emitente, Emit_NomeRazaoSocial = "EMPRESA TESTE LTDA", Emit_NomeFantasia = "TESTE",
                Emit_Logradouro = "RUA DOS ANDRADAS", Emit_Numero = "100", Emit_Bairro = "CENTRO", Emit_NomeMunicipio = "PORTO ALEGRE",
                Emit_CodMunicipio = 4314902, Emit_SiglaUF = "RS", Emit_CEP = "90020000", Emit_CodPais = 1058,
                Emit_InscricaoEstadual = "0960000012", Emit_CodigoRegimeTributario = 1, Lansazo_Enquadramento_SN = 3,
                Trans_ModoFrete = 9, Id_CSC = "1", CSC = "123456789012345678901234567890123456"
            };
            // Null leaves the note without a recipient, as the NFC-e tests use it.
            if (cnpjDestinatario != null)
            {
                nfe.Dest_CNPJ = cnpjDestinatario; nfe.Dest_NomeRazaoSocial = "CLIENTE TESTE"; nfe.Dest_IndicadorIE = 9;
                nfe.Dest_Logradouro = "AV BORGES"; nfe.Dest_Numero = "1"; nfe.Dest_Bairro = "CENTRO"; nfe.Dest_CodMunicipio = 4314902;
                nfe.Dest_NomeMunicipio = "PORTO ALEGRE"; nfe.Dest_SiglaUF = "RS"; nfe.Dest_CEP = "90020001"; nfe.Dest_CodPais = 1058;
                nfe.Dest_NomePais = "BRASIL";
            }
            for (int i = 1; i <= 2; i++)
                nfe.AdicionarProduto(new NFe_Item
                {
                    Prod_Codigo = "P" + i, Prod_Descricao = "PRODUTO " + i, Prod_NCM = "2202.10.00", Prod_CFOP = 5102,
                    Prod_UnidadeComercial = "UN", Prod_QuantidadeComercial = i, Prod_ValorUnitario = 10.5m,
                    Prod_UnidadeTributavel = "UN", Prod_QuantidadeTributavel = i, Prod_ValorUnitarioTrib = 10.5m,
                    Prod_IndicadorTotal = 1, Prod_IcmsCst = 0, Prod_IpiCST = -1, Prod_PisCst = 99, Prod_CofinsCst = 99
                });
            nfe.AdicionarFormaPgto(new NFe_Forma_Pagamento { FormaPagamento = 1, Valor = 31.5m });
            return nfe;
        }

        /// <summary>Grava a nota (e os filhos) pelo repositório do Lansazo, como o programa faz antes de transmitir.</summary>
        public static NFe Gravar(NFe nfe)
        {
            BancoLansazo.Preparar();
            // Returns what Salva returns. Callers keep using that value.
            return RepositorioFactory<NFe>.CriarRepositorio().Salva(nfe);
        }

        /// <summary>Grava, transmite e consulta o recibo de uma NF-e, como o faturamento faz.</summary>
        public static NFe EmitirNFe(NFe nfe)
        {
            Gravar(nfe);
            new Envio(Sessao()).TransmitirNFe(nfe, Certificado(), Url(NFe_WebServices.Retorna_URLAutorizacao), "");
            // Returns the note from the receipt query, already authorized or rejected.
            return new ConsultaReciboNFe(Sessao()).ConsultaReciboNFE(nfe, Certificado(), Url(NFe_WebServices.Retorna_URLAutorizacaoRetorno));
        }

        public static string UrlNFCe()
        {
            return NFCe_WebServices.Retorna_URLAutorizacao(Tipo_Cod_Estados_IBGE.RS, Tipo_AmbienteNFe.Homologacao);
        }
    }
}
