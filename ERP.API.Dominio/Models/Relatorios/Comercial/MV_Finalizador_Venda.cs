/*
 * Describes one payment-method movement in a sales report and derives readable labels from its
 * stored codes. TipoOperacao is cast to Enumerados.TipoOperacao and IdFinalizador to
 * Enumerados.Finalizador. For each listed member, the label comes from
 * EnumHelper.RetornaDescricaoDoEnumerado, and a code with no case gives an empty string.
 * TipoEntradaSaida splits the operation codes into inflow and outflow. All three derived
 * properties are get-only and recomputed on every read, so they always follow whatever codes are
 * currently set.
 */
using ERP.API.Framework.Util;
using Newtonsoft.Json;
using System;

namespace ERP.API.Dominio.Models.Relatorios.Comercial
{
    public class MV_Finalizador_Venda 
    {
        /// <summary>
        /// Raw finalizer code. Nome_Finalizador narrows it to short before mapping it to a label.
        /// </summary>
        [JsonProperty("idFinalizador")]
        public int IdFinalizador { get; set; }

        [JsonProperty("valor")]
        public decimal Valor { get; set; }
        
        [JsonProperty("dataVenda")]
        public DateTime DataVenda { get; set; }

        /// <summary>
        /// Stored operation code, read on every access by both NomeTipoOperacao and
        /// TipoEntradaSaida.
        /// </summary>
        [JsonProperty("tipoOperacao")]
        public short TipoOperacao { get; set; }
               
        /// <summary>
        /// Gives the helper's description for the operation code, or an empty string when the code
        /// has no matching case.
        /// </summary>
        [JsonProperty("nomeTipoOperacao")]
        public string NomeTipoOperacao
        {
            get
            {             

                // Casting a short to an enum never throws. A value that names no member simply
                // falls through to the default branch.
                switch ((Enumerados.TipoOperacao)this.TipoOperacao)
                {
                    // Each case passes its own member and the enum type to the helper. Adding a
                    // member to Enumerados.TipoOperacao needs a new case here, or its label comes
                    // out empty.
                    case Enumerados.TipoOperacao.VendaNaoConcluida:
                    return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.TipoOperacao.VendaNaoConcluida, typeof(Enumerados.TipoOperacao));
                    case Enumerados.TipoOperacao.Venda:
                    return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.TipoOperacao.Venda, typeof(Enumerados.TipoOperacao));
                    case Enumerados.TipoOperacao.Recebimento:
                    return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.TipoOperacao.Recebimento, typeof(Enumerados.TipoOperacao));
                    case Enumerados.TipoOperacao.LancamentoPagamento:
                    return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.TipoOperacao.LancamentoPagamento, typeof(Enumerados.TipoOperacao));
                    case Enumerados.TipoOperacao.LancamentoRecebimento:
                    return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.TipoOperacao.LancamentoRecebimento, typeof(Enumerados.TipoOperacao));
                    case Enumerados.TipoOperacao.RecebimentoSuprimento:
                    return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.TipoOperacao.RecebimentoSuprimento, typeof(Enumerados.TipoOperacao));
                    case Enumerados.TipoOperacao.PagamentoSuprimento:
                    return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.TipoOperacao.PagamentoSuprimento, typeof(Enumerados.TipoOperacao));
                    case Enumerados.TipoOperacao.Sangria:
                    return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.TipoOperacao.Sangria, typeof(Enumerados.TipoOperacao));
                    case Enumerados.TipoOperacao.RecebimentoNaoConcluido:
                    return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.TipoOperacao.RecebimentoNaoConcluido, typeof(Enumerados.TipoOperacao));
                    case Enumerados.TipoOperacao.LancamentoValeCredito:
                        return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.TipoOperacao.LancamentoValeCredito, typeof(Enumerados.TipoOperacao));
                    // Unlisted operation codes give an empty string rather than null.
                    default:
                        return ("");
                }                
            }
            
        }

        /// <summary>
        /// Labels the movement Entrada only for Venda, LancamentoRecebimento, RecebimentoSuprimento
        /// and LancamentoValeCredito. Every other code gives Saida, including codes with no enum
        /// member, so unlike NomeTipoOperacao it never returns an empty string. For example,
        /// Sangria and VendaNaoConcluida both give Saida, while LancamentoValeCredito gives
        /// Entrada.
        /// </summary>
        [JsonProperty("tipoEntradaSaida")]
        public string TipoEntradaSaida
        {
            get
            {
                if ((this.TipoOperacao == (short)Enumerados.TipoOperacao.Venda) ||
                    (this.TipoOperacao == (short)Enumerados.TipoOperacao.LancamentoRecebimento) ||
                    (this.TipoOperacao == (short)Enumerados.TipoOperacao.RecebimentoSuprimento) ||
                    (this.TipoOperacao == (short)Enumerados.TipoOperacao.LancamentoValeCredito))
                    return "Entrada";
                else
                    return "Saida";
            }

        }

        /// <summary>
        /// Maps the finalizer code to the helper's description, or to an empty string when the code
        /// matches no case.
        /// </summary>
        [JsonProperty("nomeFinalizador")]
        public string Nome_Finalizador
        {
            get
            {

                // IdFinalizador is an int and is narrowed to short before the enum cast. The cast
                // itself never throws, and a code with no case reaches the default branch.
                switch ((Enumerados.Finalizador)(short)this.IdFinalizador)
                {
                    // Follows the same pattern as NomeTipoOperacao: each member is passed with its
                    // enum type to the helper. A Finalizador member left out of this switch gets
                    // an empty label.
                    case Enumerados.Finalizador.Indefinido:
                        return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.Finalizador.Indefinido, typeof(Enumerados.Finalizador));

                    case Enumerados.Finalizador.Dinheiro:
                        return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.Finalizador.Dinheiro, typeof(Enumerados.Finalizador));

                    case Enumerados.Finalizador.Cheque:
                        return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.Finalizador.Cheque, typeof(Enumerados.Finalizador));

                    case Enumerados.Finalizador.Devolucao:
                        return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.Finalizador.Devolucao, typeof(Enumerados.Finalizador));

                    case Enumerados.Finalizador.CartaoCredito:
                        return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.Finalizador.CartaoCredito, typeof(Enumerados.Finalizador));

                    case Enumerados.Finalizador.CartaoDebito:
                        return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.Finalizador.CartaoDebito, typeof(Enumerados.Finalizador));

                    case Enumerados.Finalizador.Pendencia:
                        return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.Finalizador.Pendencia, typeof(Enumerados.Finalizador));

                    case Enumerados.Finalizador.TEF:
                        return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.Finalizador.TEF, typeof(Enumerados.Finalizador));

                    case Enumerados.Finalizador.ValeCredito:
                        return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.Finalizador.ValeCredito, typeof(Enumerados.Finalizador));

                    case Enumerados.Finalizador.Ticket:
                        return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.Finalizador.Ticket, typeof(Enumerados.Finalizador));

                    case Enumerados.Finalizador.ConsultaCheque:
                        return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.Finalizador.ConsultaCheque, typeof(Enumerados.Finalizador));

                    case Enumerados.Finalizador.SobraCaixa:
                        return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.Finalizador.SobraCaixa, typeof(Enumerados.Finalizador));

                    case Enumerados.Finalizador.FaltaCaixa:
                        return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.Finalizador.FaltaCaixa, typeof(Enumerados.Finalizador));

                    case Enumerados.Finalizador.Ajuste:
                        return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.Finalizador.Ajuste, typeof(Enumerados.Finalizador));

                    case Enumerados.Finalizador.TransferenciaBancaria:
                        return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.Finalizador.TransferenciaBancaria, typeof(Enumerados.Finalizador));
                    
                    // Any unlisted finalizer code gives an empty string rather than null.
                    default:
                        return ("");
                }                   
            }

        }
    }
}
