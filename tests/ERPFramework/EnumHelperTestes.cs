/*
 * Checks EnumHelper against StatusNFSe in several ways: the description read through an entity
 * property and read directly, the collection of all eight values, and an item found by its ID. It
 * also checks that two Lansazo approval actions each return their own description.
 */
using System.Linq;
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Framework.Util;
using Xunit;
using static ERP.API.Dominio.Enumerados;

namespace Testes.ERPFramework
{
    public class EnumHelperTestes
    {
        [Fact]
        public void Da_a_descricao_a_lista_e_o_dicionario_de_um_enumerado()
        {
            Assert.Equal("Aguardando retorno", new FIS_Nota_Fiscal_Servico { Status_Nfse = StatusNFSe.Aguardando }.Descricao_Status_Nfse);
            Assert.Equal("Cancelada", EnumHelper.RetornaDescricaoDoEnumerado(StatusNFSe.Cancelada, typeof(StatusNFSe)));

            var dicionario = EnumHelper.RetornaListaDosValoresDoEnumerado(typeof(StatusNFSe));
            Assert.Equal(8, dicionario.Count);
            Assert.Equal("Não transmitida", dicionario[7]);

            var item = EnumHelper.RetornaListaDeItensDoEnumerado(typeof(StatusNFSe)).Single(x => x.ID == 6);
            Assert.Equal("Retorno atualizado", item.Descricao);

            // cada ação da aprovação do Lansazo tem o seu valor, e a descrição é a dela
            Assert.Equal("Recebimento PDV", EnumHelper.RetornaDescricaoEnum(Lansazo.Dominio.Entidades.Enumerados.AcaoAprovacaoAcoes.Recebimento_Pdv));
            Assert.Equal("Limite de crédito", EnumHelper.RetornaDescricaoEnum(Lansazo.Dominio.Entidades.Enumerados.AcaoAprovacaoAcoes.Limite_Credito));
        }
    }
}
