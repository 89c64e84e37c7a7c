/*
 * Checks that the installment, payment received and cash count receipt generators of
 * Impressao_Helper return pages whose text carries the values of the model they were given. The
 * test fills each model and its child list, calls the generator, then reads the pages back through
 * Texto. Texto proves each page decodes from base64 into a loadable image, then searches the raw
 * bytes as UTF-8 for "Field: value" pairs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using ERP.API.Dominio.Models.Relatorios.Comercial;
using ERP.API.Relatorios.Financeiro;
using Xunit;

namespace Testes.Relatorios
{
    public class Impressao_HelperTestes
    {
        [Fact]
        public void Os_tres_comprovantes_voltam_como_paginas_com_os_valores_do_modelo()
        {
            // Two installments are added and only the second one's Documento is asserted, so a
            // pass shows rows after the first reach the page too.
            var parcelamento = new MV_Comp_Parcelamento { Entidade = "JOÃO DA SILVA", CpfCnpj = "123.456.789-09", Data_Compra = "10/01/2025", Valor_Compra = "300,00", Valor_Parcelado = "280,00" };
            parcelamento.Parcelas.Add(new MV_Comp_Parcelamento_Parcelas { Documento = "000123/1", Vencimento = "10/02/2025", Valor = "140,00" });
            parcelamento.Parcelas.Add(new MV_Comp_Parcelamento_Parcelas { Documento = "000123/2", Vencimento = "10/03/2025", Valor = "140,00" });
            string texto = Texto(Impressao_Helper.GerarCompParcelamento(parcelamento));
            Assert.Contains("COMPROVANTE DE PARCELAMENTO", texto);
            Assert.Contains("Entidade: JOÃO DA SILVA", texto);
            Assert.Contains("Valor_Parcelado: 280,00", texto);
            Assert.Contains("Documento: 000123/2", texto);

            var recebimento = new MV_Comp_Recebimento { Entidade = "MARIA", CpfCnpj = "11.222.333/0001-81", Data_Recebimento = "15/02/2025", Saldo_Aberto = "140,00" };
            recebimento.Documentos.Add(new MV_Comp_Recebimento_Documentos { Documento = "000123/1", Vencimento = "10/02/2025", Valor = "140,00" });
            texto = Texto(Impressao_Helper.GerarCompRecebimento(recebimento));
            Assert.Contains("Data_Recebimento: 15/02/2025", texto);
            Assert.Contains("Saldo_Aberto: 140,00", texto);

            var caixa = new MV_Comp_Apuracao_Caixa { Operador = "CAIXA 01", Data_Movimento = "20/02/2025", Total_Movimentado = "500,00", Total_Lancamentos = "3", Total = "510,00", Sobra = "10,00" };
            // The asserted finalizer is the second one and holds a non-ASCII letter, which also
            // checks that accented text survives the UTF-8 reading in Texto.
            caixa.Finalizadores.Add(new MV_Comp_Fechamento_Caixa_Finalizadores { Meio_Pagamento = "DINHEIRO", Valor = "200,00" });
            caixa.Finalizadores.Add(new MV_Comp_Fechamento_Caixa_Finalizadores { Meio_Pagamento = "CARTÃO", Valor = "300,00" });
            texto = Texto(Impressao_Helper.GerarCompApuracaoCaixa(caixa));
            Assert.Contains("Meio_Pagamento: CARTÃO", texto);
            Assert.Contains("Sobra: 10,00", texto);
        }

        // Cada página é uma imagem (base64) que se abre; o substituto do ReportViewer grava nela o texto impresso.
        private static string Texto(List<string> paginas)
        {
            // An empty list would concatenate to an empty string, so this check makes that case
            // fail here instead of in the first Contains.
            Assert.NotEmpty(paginas);
            return string.Concat(paginas.Select(p =>
            {
                byte[] imagem = Convert.FromBase64String(p);
                // Image.FromStream throws when the bytes are not a valid image, so the empty block
                // exists only to force that load; the image is disposed at once.
                using (Image.FromStream(new MemoryStream(imagem))) { }
                // The whole image byte array is decoded as UTF-8, so the asserted text has to
                // appear as plain bytes inside the image data.
                return Encoding.UTF8.GetString(imagem);
            }));
        }
    }
}
