namespace QuariMex.BO.v4
{
    using System;
    using QuariMex.Schemas.v4.leiauteNFe_v4;
    using SelreNex.Dominio.Entidades;
    using Schemas.v4;
    using SelreNex.Dominio.Util;

    public partial class Envio
    {
        /// <summary>
        /// Returns null, meaning no tag, unless all four checks pass: the emitter and recipient UFs
        /// differ, Ide_IdentLocalDestino is 2, Dest_IndicadorIE is 9 and Ide_Final is 1.
        /// </summary>
        private TNFeInfNFeDetImpostoICMSUFDest CriarTag_TNFeInfNFeDetImpostoICMSUFDest(NFe_Item nfeItem)
        {
            //Obtemos a UF do emitente e do destinatario
            var ufOrigem = nfeItem.NFe.Emit_SiglaUF;
            // String Equals is case-sensitive, so "sp" and "SP" count as different UFs, and a null
            // Emit_SiglaUF throws on the next line.
            var ufDestino = nfeItem.NFe.Dest_SiglaUF;
            //Se as ufs forem iguais nao criamos a tag
            if (ufOrigem.Equals(ufDestino))
                return null;
            //se a operacao nao for interestadual (2) nao cria a tag
            if(nfeItem.NFe.Ide_IdentLocalDestino.Equals(2)==false)
                return null;
            //se o destinatario nao for nao contribuinte (9) nao cria a tag
            if (nfeItem.NFe.Dest_IndicadorIE.Equals(9) == false)
                return null;
            //se o destino nao for a consumidor final (1) nao cria a tag
            if (nfeItem.NFe.Ide_Final.Equals(1) == false)
                return null;

            //A partir daqui possui a necessidade de tag, entao comecamos a monte-la
            var tag = new TNFeInfNFeDetImpostoICMSUFDest();
            //Informamos a Base de calculo do ICMS na UF do destino
            var baseICMsDest = nfeItem.Prod_IcmsValorBC;
            // The same base feeds both vBCUFDest and the difference calculated further down, so
            // changing it moves both.
            tag.vBCUFDest = ValidarCampo.ValidarCampoDecimal(baseICMsDest, _decimal2casas, '.');
            //Informamos a aliquota do ICMS na UF do destino
            var aliquotaUfDest = nfeItem.Prod_IcmsAliquotaInterUfDest;
            tag.pICMSUFDest = ValidarCampo.ValidarCampoDecimal(aliquotaUfDest, _decimal2casas, '.');
            //Obtemos a origem do ICMS
            var origIcms = nfeItem.Prod_IcmsOrig.ToString();
            //Listas para suprir a necessidade da regra
            var orig = new System.Collections.Generic.List<string> {"1", "2", "3", "8"};
            var ufdest = new System.Collections.Generic.List<string> {"RS", "SC", "PR", "MG", "RJ", "SP"};

            //inicializamos as variaveis com aliquota normal de 12%
            TNFeInfNFeDetImpostoICMSUFDestPICMSInter picmsInter = TNFeInfNFeDetImpostoICMSUFDestPICMSInter.Item1200;
            var aliquotaInterna = (decimal)12;
            // The origin rule wins over the UF rule, so the 7% branch is reached only when the
            // origin is not in the list. Keep picmsInter and aliquotaInterna in step, since one is
            // reported and the other drives the arithmetic.
            if (orig.Contains(origIcms))
            {
                //Se a origem for conforme a lista, utilizamos aliquota de 4%
                picmsInter = TNFeInfNFeDetImpostoICMSUFDestPICMSInter.Item400;
                aliquotaInterna = (decimal) 4;
            }else if (ufdest.Contains(ufOrigem) && ufdest.Contains(ufDestino) == false)
            {
                //Se a uf de origem for conforme a lista e a uf destino nao for, utilizamos aliquota de 7%
                picmsInter = TNFeInfNFeDetImpostoICMSUFDestPICMSInter.Item700;
                aliquotaInterna = (decimal) 7;
            }
            //Informamos a aliquota interestadual
            tag.pICMSInter = picmsInter;
            //Inicialmente a aliquota da Partilha eh de 20%, aumentando conforme o ano de emissao
            var aliquotaPartilha = (decimal) 20;
            // Years before 2016 keep the initial 20%.
            if (nfeItem.NFe.Ide_DataHoraEmissao.Year == 2016)
            {
                aliquotaPartilha = 40;
            } else if (nfeItem.NFe.Ide_DataHoraEmissao.Year == 2017)
            {
                aliquotaPartilha = 60;
            } else if (nfeItem.NFe.Ide_DataHoraEmissao.Year == 2018)
            {
                aliquotaPartilha = 80;
            }else if (nfeItem.NFe.Ide_DataHoraEmissao.Year >= 2019)
            {
                aliquotaPartilha = 100;
            }
            //Informamos a aliquota da partilha
            tag.pICMSInterPart = ValidarCampo.ValidarCampoDecimal(aliquotaPartilha, _decimal2casas, '.');
            //Obtemos o percentual, o valor e a base do FCP
            var pFCPUFDest = nfeItem.Prod_PercFundoCombPobreza;
            var vFCPUFDest = nfeItem.Prod_ValorFundoCombPobreza;
            var vBCFCPUFDest = nfeItem.Prod_ValorBCFundoCombPobreza;
            //Informamos o percentual, o valor e a base do FCP
            tag.pFCPUFDest = ValidarCampo.ValidarCampoDecimal(pFCPUFDest, _decimal2casas, '.');
            tag.vFCPUFDest = ValidarCampo.ValidarCampoDecimal(vFCPUFDest, _decimal2casas, '.');
            tag.vBCFCPUFDest = ValidarCampo.ValidarCampoDecimal(vBCFCPUFDest, _decimal2casas, '.');
            //Calculamos o imposto para UF de Origem e UF de Destino
            var valorIcmsOrigem = baseICMsDest * (aliquotaInterna/100);//Valor ICMS de acordo com a regra da origem
            // Example: base 1000, destination rate 18 and interstate rate 12 give origin ICMS 120
            // and a difference of 60. In 2017 the share is 60%, so the destination gets 36 and the
            // sender 24. The difference goes negative when the destination rate is below the
            // interstate rate.
            var valorDiferenca = (baseICMsDest * (aliquotaUfDest/100)) - valorIcmsOrigem;//Valor ICMS referente diferenca conforme aliquota Uf destino
            //Parte da diferenca que cabe a UF de destino
            var valorIcmsUfDestino = valorDiferenca*(aliquotaPartilha/100);
            var aliqPartilhaOrigem = 100m - aliquotaPartilha;
            var valorIcmsUfRemetente = decimal.Zero;//Parte da diferenca que cabe a UF de origem
            // At a 100% share the sender part stays zero, the same result as multiplying by 0.
            if (aliqPartilhaOrigem>0)//apenas se ainda houver percentual para a origem
                valorIcmsUfRemetente = valorDiferenca * (aliqPartilhaOrigem/ 100m);
            //vICMSUFDest = diferenca * percentual da partilha
            tag.vICMSUFDest = ValidarCampo.ValidarCampoDecimal(valorIcmsUfDestino, _decimal2casas, '.');
            //vIMSUFRemet = diferenca * aliqPartilhaOrigem
            tag.vICMSUFRemet = ValidarCampo.ValidarCampoDecimal(valorIcmsUfRemetente, _decimal2casas, '.');

            return tag;
            
        }
    }
}
