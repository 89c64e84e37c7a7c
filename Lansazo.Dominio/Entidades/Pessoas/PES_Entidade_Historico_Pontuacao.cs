/*
 * Records one change to an entity's loyalty points, linked to the PDV operation or invoice behind
 * it, with the values involved and the balance before and after. Tipo_Uso is stored as a raw
 * Int16, and the two computed properties read it as Enumerados.TipoUsoFidelidade to give a
 * description and a signed point figure for listings.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Fiscal;
using Lansazo.Dominio.Entidades.PDV;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Util;
using EnumHelper = ERP.API.Framework.Util.EnumHelper;

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Entidade_Historico_Pontuacao : IEntidade
    {
        public virtual int Id_Entidade_Historico_Pontuacao { get; set; }
        public virtual PES_Entidade Entidade { get; set; }
        public virtual Int16 Tipo_Uso { get; set; }
        public virtual DateTime Data_Hora_Emissao { get; set; }
        public virtual PDV_Operacao_Pdv Operacao_Pdv { get; set; }
        public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }
        public virtual Decimal Valor_Operacao { get; set; }
        public virtual Decimal Pontos_Operacao { get; set; }
        public virtual Decimal Valor_Pontuacao { get; set; }
        public virtual Decimal Valor_Sobra_Acumulado { get; set; }
        public virtual String Observacao { get; set; }
        public virtual Decimal Pontos_Inicial { get; set; }
        public virtual Decimal Pontos_Final { get; set; }

        /// <summary>
        /// Casting an Int16 with no matching member still succeeds in C#; the text returned for
        /// such a value depends on RetornaDescricaoEnum.
        /// </summary>
        public virtual string TipoUsoDescricao
        {
            get
            {
                return EnumHelper.RetornaDescricaoEnum((Enumerados.TipoUsoFidelidade) Tipo_Uso);
            }
        }

        /// <summary>
        /// Signs Pontos_Operacao by use type: CompraCliente and RetornoPontos keep the stored
        /// value, while UsoPontosCliente and Estorno negate it, so 50 points used lists as -50. Any
        /// other value goes to the default branch and keeps the stored value.
        /// </summary>
        public virtual Decimal PontuacaoListagem
        {
            get
            {
                Decimal pontuacao = Pontos_Operacao;

                switch ((Enumerados.TipoUsoFidelidade) Tipo_Uso)
                {
                    case Enumerados.TipoUsoFidelidade.CompraCliente:
                        pontuacao = Pontos_Operacao;
                        break;
                    case Enumerados.TipoUsoFidelidade.UsoPontosCliente:
                        pontuacao = (Pontos_Operacao * -1);
                        break;
                    case Enumerados.TipoUsoFidelidade.Estorno:
                        pontuacao = (Pontos_Operacao * -1);
                        break;
                    case Enumerados.TipoUsoFidelidade.RetornoPontos:
                        pontuacao = Pontos_Operacao;
                        break;
                    default:
                        break;
                }

                return pontuacao;
            }
        }
    }
}
