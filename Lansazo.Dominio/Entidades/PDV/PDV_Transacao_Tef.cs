/*
 * Plain data entity for one TEF card transaction tied to its PDV_Operacao_Pdv. It holds the
 * identification code, status and type, timestamp, amount, NSU, network and brand names,
 * finalization code, multi-card sequence, installments and card number. Status and type are bare
 * short codes with no enum here.
 */
namespace Lansazo.Dominio.Entidades.PDV
{
    using System;
    using Framework.Util;
    public class PDV_Transacao_Tef : IEntidade
    {
        public virtual int Id_Transacao_Tef { get; set; }
        public virtual PDV_Operacao_Pdv Operacao { get; set; }
        public virtual int CodigoIdentificacao { get; set; }
        public virtual short SituacaoTransacao { get; set; }
        public virtual short TipoTransacao { get; set; }
        public virtual DateTime DataHoraTransacao { get; set; }
        public virtual decimal Valor { get; set; }
        public virtual string Nsu { get; set; }
        public virtual string NomeRede { get; set; }
        public virtual string NomeBandeira { get; set; }
        public virtual string CodigoFinalizacao { get; set; }
        public virtual short SequenciaMultiCartao { get; set; }
        public virtual short NumeroParcelas { get; set; }
        public virtual string NumeroCartao { get; set; }
    }
}
