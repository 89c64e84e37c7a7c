using ERP.API.Dominio.Models.Base;
using ERP.API.Framework.Util;
using Newtonsoft.Json;
using System;

namespace ERP.API.Dominio.Models.Relatorios.Comercial
{
    public class MV_Finalizador_Venda 
    {
        [JsonProperty("idFinalizador")]
        public int IdFinalizador { get; set; }

        [JsonProperty("valor")]
        public decimal Valor { get; set; }
        
        [JsonProperty("dataVenda")]
        public DateTime DataVenda { get; set; }

        [JsonProperty("tipoOperacao")]
        public short TipoOperacao { get; set; }
               
        [JsonProperty("nomeTipoOperacao")]
        public string NomeTipoOperacao
        {
            get
            {             

                switch ((AppLib.Common.Finalizador.Enumerados.TipoOperacao)this.TipoOperacao)
                {
                    case AppLib.Common.Finalizador.Enumerados.TipoOperacao.VendaNaoConcluida:
                    return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.TipoOperacao.VendaNaoConcluida, typeof(AppLib.Common.Finalizador.Enumerados.TipoOperacao));
                    case AppLib.Common.Finalizador.Enumerados.TipoOperacao.Venda:
                    return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.TipoOperacao.Venda, typeof(AppLib.Common.Finalizador.Enumerados.TipoOperacao));
                    case AppLib.Common.Finalizador.Enumerados.TipoOperacao.Recebimento:
                    return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.TipoOperacao.Recebimento, typeof(AppLib.Common.Finalizador.Enumerados.TipoOperacao));
                    case AppLib.Common.Finalizador.Enumerados.TipoOperacao.LancamentoPagamento:
                    return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.TipoOperacao.LancamentoPagamento, typeof(AppLib.Common.Finalizador.Enumerados.TipoOperacao));
                    case AppLib.Common.Finalizador.Enumerados.TipoOperacao.LancamentoRecebimento:
                    return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.TipoOperacao.LancamentoRecebimento, typeof(AppLib.Common.Finalizador.Enumerados.TipoOperacao));
                    case AppLib.Common.Finalizador.Enumerados.TipoOperacao.RecebimentoSuprimento:
                    return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.TipoOperacao.RecebimentoSuprimento, typeof(AppLib.Common.Finalizador.Enumerados.TipoOperacao));
                    case AppLib.Common.Finalizador.Enumerados.TipoOperacao.PagamentoSuprimento:
                    return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.TipoOperacao.PagamentoSuprimento, typeof(AppLib.Common.Finalizador.Enumerados.TipoOperacao));
                    case AppLib.Common.Finalizador.Enumerados.TipoOperacao.Sangria:
                    return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.TipoOperacao.Sangria, typeof(AppLib.Common.Finalizador.Enumerados.TipoOperacao));
                    case AppLib.Common.Finalizador.Enumerados.TipoOperacao.RecebimentoNaoConcluido:
                    return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.TipoOperacao.RecebimentoNaoConcluido, typeof(AppLib.Common.Finalizador.Enumerados.TipoOperacao));
                    case AppLib.Common.Finalizador.Enumerados.TipoOperacao.LancamentoValeCredito:
                        return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.TipoOperacao.LancamentoValeCredito, typeof(AppLib.Common.Finalizador.Enumerados.TipoOperacao));
                    default:
                        return ("");
                }                
            }
            
        }

        [JsonProperty("tipoEntradaSaida")]
        public string TipoEntradaSaida
        {
            get
            {
                if ((this.TipoOperacao == (short)AppLib.Common.Finalizador.Enumerados.TipoOperacao.Venda) ||
                    (this.TipoOperacao == (short)AppLib.Common.Finalizador.Enumerados.TipoOperacao.LancamentoRecebimento) ||
                    (this.TipoOperacao == (short)AppLib.Common.Finalizador.Enumerados.TipoOperacao.RecebimentoSuprimento) ||
                    (this.TipoOperacao == (short)AppLib.Common.Finalizador.Enumerados.TipoOperacao.LancamentoValeCredito))
                    return "Entrada";
                else
                    return "Saida";
            }

        }

        [JsonProperty("nomeFinalizador")]
        public string Nome_Finalizador
        {
            get
            {

                switch ((AppLib.Common.Finalizador.Enumerados.Finalizador)(short)this.IdFinalizador)
                {
                    case AppLib.Common.Finalizador.Enumerados.Finalizador.Indefinido:
                        return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.Finalizador.Indefinido, typeof(AppLib.Common.Finalizador.Enumerados.Finalizador));

                    case AppLib.Common.Finalizador.Enumerados.Finalizador.Dinheiro:
                        return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.Finalizador.Dinheiro, typeof(AppLib.Common.Finalizador.Enumerados.Finalizador));

                    case AppLib.Common.Finalizador.Enumerados.Finalizador.Cheque:
                        return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.Finalizador.Cheque, typeof(AppLib.Common.Finalizador.Enumerados.Finalizador));

                    case AppLib.Common.Finalizador.Enumerados.Finalizador.Devolucao:
                        return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.Finalizador.Devolucao, typeof(AppLib.Common.Finalizador.Enumerados.Finalizador));

                    case AppLib.Common.Finalizador.Enumerados.Finalizador.CartaoCredito:
                        return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.Finalizador.CartaoCredito, typeof(AppLib.Common.Finalizador.Enumerados.Finalizador));

                    case AppLib.Common.Finalizador.Enumerados.Finalizador.CartaoDebito:
                        return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.Finalizador.CartaoDebito, typeof(AppLib.Common.Finalizador.Enumerados.Finalizador));

                    case AppLib.Common.Finalizador.Enumerados.Finalizador.Pendencia:
                        return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.Finalizador.Pendencia, typeof(AppLib.Common.Finalizador.Enumerados.Finalizador));

                    case AppLib.Common.Finalizador.Enumerados.Finalizador.TEF:
                        return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.Finalizador.TEF, typeof(AppLib.Common.Finalizador.Enumerados.Finalizador));

                    case AppLib.Common.Finalizador.Enumerados.Finalizador.ValeCredito:
                        return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.Finalizador.ValeCredito, typeof(AppLib.Common.Finalizador.Enumerados.Finalizador));

                    case AppLib.Common.Finalizador.Enumerados.Finalizador.Ticket:
                        return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.Finalizador.Ticket, typeof(AppLib.Common.Finalizador.Enumerados.Finalizador));

                    case AppLib.Common.Finalizador.Enumerados.Finalizador.ConsultaCheque:
                        return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.Finalizador.ConsultaCheque, typeof(AppLib.Common.Finalizador.Enumerados.Finalizador));

                    case AppLib.Common.Finalizador.Enumerados.Finalizador.SobraCaixa:
                        return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.Finalizador.SobraCaixa, typeof(AppLib.Common.Finalizador.Enumerados.Finalizador));

                    case AppLib.Common.Finalizador.Enumerados.Finalizador.FaltaCaixa:
                        return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.Finalizador.FaltaCaixa, typeof(AppLib.Common.Finalizador.Enumerados.Finalizador));

                    case AppLib.Common.Finalizador.Enumerados.Finalizador.Ajuste:
                        return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.Finalizador.Ajuste, typeof(AppLib.Common.Finalizador.Enumerados.Finalizador));

                    case AppLib.Common.Finalizador.Enumerados.Finalizador.TransferenciaBancaria:
                        return EnumHelper.RetornaDescricaoDoEnumerado(AppLib.Common.Finalizador.Enumerados.Finalizador.TransferenciaBancaria, typeof(AppLib.Common.Finalizador.Enumerados.Finalizador));
                    
                    default:
                        return ("");
                }                   
            }

        }
    }
}
