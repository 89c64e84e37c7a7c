namespace Lansazo.Dominio.Entidades.PDV
{
    using System;
    using Framework.Util;

    /// <summary>Cadastro dos finalizadores do Caixa</summary>
    public class PDV_Dravator_Finalizador_Operacao_Pdv : IEntidade
    {
        /// <summary>Propriedade Id_Finalizador_Operacao_Pdv</summary>      
        public virtual Int32 Id_Finalizador_Operacao_Pdv { get; set; }

        /// <summary>Propriedade Id_Operacao</summary>      
        public virtual Int32 Id_Operacao { get; set; }

        /// <summary>Propriedade Id_Finalizador</summary>      
        public virtual Int16 Id_Finalizador { get; set; }

        /// <summary>Propriedade Parcela</summary>      
        public virtual Int16 Parcela { get; set; }

        /// <summary>Propriedade Valor</summary>      
        public virtual Decimal Valor { get; set; }

        /// <summary>Propriedade Documento</summary>      
        public virtual String Documento { get; set; }

        /// <summary>Propriedade Data_Vencimento</summary>      
        public virtual DateTime Data_Vencimento { get; set; }

        /// <summary>Propriedade Id_Operadora_Cartao</summary>      
        public virtual Nullable<Int16> Id_Operadora_Cartao { get; set; }

        /// <summary>Propriedade NSU do processo TEF</summary>      
        public virtual String Tef_Nsu { get; set; }

        /// <summary>Propriedade Bandeira do cartão</summary>      
        public virtual String Tef_Nome_Rede { get; set; }

        /// <summary>Propriedade Tipo de transação TEF</summary>      
        public virtual Nullable<Int16> Tef_Tipo_Transacao { get; set; }

        /// <summary>Propriedade Autorização do TEF</summary>      
        public virtual String Tef_Autorizacao { get; set; }

        /// <summary>Propriedade Tipo de financiamento TEF</summary>      
        public virtual Nullable<Int16> Tef_Tipo_Financiamento { get; set; }

        /// <summary>Propriedade Número de Fabricação do ECF em que debitou o valor</summary>      
        public virtual String Numero_Fabricacao_Ecf { get; set; }

        /// <summary>Propriedade COO do ECF em que debitou o valor</summary>      
        public virtual Nullable<Int32> Coo { get; set; }

        /// <summary>Propriedade Número de Registro Operacional do ECF em que debito o valor</summary>      
        public virtual Nullable<Int16> Cro { get; set; }

        /// <summary>Propriedade Hash Md5 do registro</summary>      
        public virtual String Hash_Md5 { get; set; }

        /// <summary>Propriedade Número da operação de venda que originou o pagamento quando houver devolução </summary>      
        public virtual Nullable<Int32> Id_Devolucao_Venda { get; set; }

        /// <summary>Agência da conta do cheque </summary>      
        public virtual String AgenciaCheque { get; set; }

        /// <summary>Conta do cheque </summary>      
        public virtual String ContaCheque { get; set; }

        /// <summary>Código da Entidade</summary>      
        public virtual Nullable<Int32> IdEntidade { get; set; }

        /// <summary>Código do pagamento do pedido</summary>      
        public virtual Nullable<Int32> IdPagamentoPedido { get; set; }

        /// <summary>Propriedade Código da autorização do TEF</summary>      
        public virtual String Codigo_Autorizacao { get; set; }

        /// <summary>Quantidade de parcelas do TEF </summary>      
        public virtual Nullable<Int16> Tef_Numero_Parcelas { get; set; }

        /// <summary>Código da tabela FIN_CONFIGURACAO_COBRANCA_PIX</summary> 
        public virtual Nullable<Int32> Id_Configuracao_Cobranca_Pix { get; set; }

        /// <summary>Identificador único gerado pelo sistema emissor de QrCode Dinâmico, e identifica individualmente</summary>      
        public virtual String Identificador_Pix_Cobranca { get; set; }

        /// <summary>
        /// This is the QR code text for the PIX charge. It is stored with the identifier and TxId
        /// below, and this class does not check that the three agree.
        /// </summary>
        public virtual String Texto_Qrcode_Pix_Cobranca { get; set; }

        /// <summary>Chave da cobrança gerado pelo PIX na criação</summary> 
        public virtual String TxId_Pix_Cobranca { get; set; }
    }
}
