/*
 * Checks environment-level rules against a database reset by Mundo.Preparar. The rules cover user
 * permissions by profile, partner-portal app activation by CNPJ, parameter reading and writing,
 * and named sequences. They also cover NSU numbering per fiscal series, voucher locator codes and
 * product variation codes. Each step saves the rows it needs through Mundo.Salva and then asserts
 * a rule's result, so later asserts in a test depend on what earlier steps stored.
 */
using System;
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Logistica;
using ERP.API.Dominio.Entidades.Sistema;
using ERP.API.RegraDeNegocio;
using ERP.API.RegraDeNegocio.Ambiente;
using ERP.API.RegraDeNegocio.Regras.Fiscal;
using ERP.API.RegraDeNegocio.Regras.Geral;
using ERP.API.RegraDeNegocio.Regras.Logistica;
using ERP.API.RegraDeNegocio.Regras.Parametros;
using ERP.API.RegraDeNegocio.Regras.Pessoa;
using Xunit;
using static ERP.API.Dominio.Enumerados;

namespace Testes.RegraDeNegocio
{
    public class AmbienteTestes
    {
        [Fact]
        public void Acesso_do_usuario_pelo_perfil_e_aplicativo_do_portal_pelo_cnpj()
        {
            Mundo.Preparar();
            Mundo.Salva(new SIS_Permissao_Acesso { Id_Permissao_Acesso = "vendas", Rotulo = "mnuVendas", Tipo_Permissao = TipoPermissao.FuncionalidadeBooleana });
            Mundo.Salva(new SIS_Permissao_Acesso { Id_Permissao_Acesso = "consulta", Rotulo = "mnuConsulta", Tipo_Permissao = TipoPermissao.FuncionalidadeLivre });
            // A boolean-type permission is refused until the user's profile is linked to it.
            Assert.False(DadosAmbiente.VerificarPermissaoAcessoUsuario(Mundo.Usuario, "mnuVendas"));
            Mundo.Salva(new SIS_Permissao_Acesso_Perfil_Usuario { Id_Perfil_Usuario = Mundo.Usuario.Perfil_Usuario.Id_Perfil_Usuario, Id_Permissao_Acesso = "vendas" });
            Assert.True(DadosAmbiente.VerificarPermissaoAcessoUsuario(Mundo.Usuario, "mnuVendas"));
            // The free-type permission is granted with no profile link, while a null user gets
            // false and not an exception.
            Assert.True(DadosAmbiente.VerificarPermissaoAcessoUsuario(Mundo.Usuario, "mnuConsulta"));
            Assert.False(DadosAmbiente.VerificarPermissaoAcessoUsuario(null, "mnuConsulta"));

            // Activation is tied to a CNPJ: including the app for one CNPJ leaves another CNPJ
            // inactive.
            Assert.False(DadosAmbiente.VerificarAplicativoAtivoPortal(Aplicativo.FrenteCaixa, "11222333000181"));
            DadosAmbiente.IncluirAplicativoAutorizadoPortal(new MV_Aplicativo_Portal_Parceiro { Codigo_Aplicativo_Portal = (int)Aplicativo.FrenteCaixa, CnpjCliente = "11222333000181" });
            Assert.True(DadosAmbiente.VerificarAplicativoAtivoPortal(Aplicativo.FrenteCaixa, "11222333000181"));
            Assert.False(DadosAmbiente.VerificarAplicativoAtivoPortal(Aplicativo.FrenteCaixa, "11444777000161"));
        }

        [Fact]
        public void Parametros_sequencias_numeracao_de_nota_e_codigos_de_vale_e_variacao()
        {
            Mundo.Preparar();
            var grupo = Mundo.Salva(new SIS_Parametro_Grupo { Id_Parametro_Grupo = "ger" });
            Mundo.Salva(new SIS_Parametro { Chave = "dias_validade_vale", Valor = "30", Parametro_Grupo = grupo });
            Assert.Equal(30, ParametroHelper.RetornaValorInt("dias_validade_vale"));
            // Reading a numeric value as bool gives null, and so does reading an unknown key as
            // int.
            Assert.Null(ParametroHelper.RetornaValorBool("dias_validade_vale"));
            Assert.Null(ParametroHelper.RetornaValorInt("sem_parametro"));
            Assert.True(ParametroHelper.AlterarValor("dias_validade_vale", "45"));
            // AlterarValor returns false for an unknown key instead of creating it, and the
            // earlier change to 45 is what the string read returns.
            Assert.False(ParametroHelper.AlterarValor("sem_parametro", "1"));
            Assert.Equal("45", ParametroHelper.RetornaValorStr("dias_validade_vale"));

            var sessao = Mundo.Rep.RepositorioSession;
            // A new sequence name starts at 1 and goes up by one on each call in the same session.
            Assert.Equal(1, GER_SequenciaRN.IncrementarSequencia(sessao, "teste"));
            Assert.Equal(2, GER_SequenciaRN.IncrementarSequencia(sessao, "teste"));

            var serie = Mundo.Salva(new FIS_Serie_Documento_Fiscal { Cnpj = "11222333000181", Id_Modelo_Documento_Fiscal = 55, Codigo_Serie_Documento_Fiscal = "1", Nsu = 41 });
            // The series stored with NSU 41 returns 42 and then 43, so each call saves the new
            // value; asking with model 65 for a model 55 series throws.
            Assert.Equal(42, FIS_Serie_Documento_FiscalRN.Consultar_e_Atualizar_NSU(55, serie.Id_Serie_Documento_Fiscal));
            Assert.Equal(43, FIS_Serie_Documento_FiscalRN.Consultar_e_Atualizar_NSU(55, serie.Id_Serie_Documento_Fiscal));
            Assert.Throws<RegraDeNegocioException>(() => FIS_Serie_Documento_FiscalRN.Consultar_e_Atualizar_NSU(65, serie.Id_Serie_Documento_Fiscal));

            // Locators have the form branch-counter-two digits, and the counter goes 1 then 2 on
            // successive calls for the same branch; an unknown branch such as 999 throws.
            Assert.Matches("^" + Mundo.Filial.Id_Filial + "-1-[0-9]{2}$", PES_Vale_CreditoRN.GerarCodigoLocalizador(Mundo.Filial.Id_Filial));
            Assert.Matches("^" + Mundo.Filial.Id_Filial + "-2-[0-9]{2}$", PES_Vale_CreditoRN.GerarCodigoLocalizador(Mundo.Filial.Id_Filial));
            Assert.Throws<RegraDeNegocioException>(() => PES_Vale_CreditoRN.GerarCodigoLocalizador(999));

            var produto = Mundo.Produto(2001, 10);
            // With no variation stored the next code is 1. After id 3 is saved it is 4, which is
            // one past the highest id and not the count plus one.
            Assert.Equal(1, LGT_Produto_VariacaoRN.GerarCodigoVariacao(produto));
            Mundo.Salva(new LGT_Produto_Variacao { Produto = produto, Id_Variacao = 3, Nome = "Azul" });
            Assert.Equal(4, LGT_Produto_VariacaoRN.GerarCodigoVariacao(produto));
        }
    }
}
