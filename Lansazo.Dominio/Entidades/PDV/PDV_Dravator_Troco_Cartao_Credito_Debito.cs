/*
 * Plain data entity that records change given on a credit or debit card sale. It holds the
 * credentialing CNPJ, the ECF data with COO and CCF, the amount and date, and donor,
 * capitalization-title and donation-recipient fields.
 */
namespace Lansazo.Dominio.Entidades.PDV
{
    using System;
    using Framework.Util;

    /// <summary>
    /// Marked Serializable, unlike the neighbouring entities. Every member is a string, number or
    /// DateTime, so standard .NET serialization can handle it.
    /// </summary>
    [Serializable]
    public class PDV_Dravator_Troco_Cartao_Credito_Debito : IEntidade
    {
        public virtual Int32 Id_Troco_Cartao_Credito_Debito { get; set; }

        public virtual String Cnpj_Credenciador_Cartao { get; set; }

        public virtual String Numero_Fabricacao_Ecf { get; set; }

        public virtual String Mf_Adicional { get; set; }

        public virtual String Tipo_Ecf { get; set; }

        public virtual String Marca_Ecf { get; set; }

        public virtual String Modelo_Ecf { get; set; }

        public virtual Int32 Coo { get; set; }

        public virtual Int32 Ccf { get; set; }

        public virtual Decimal Valor_Troco { get; set; }

        public virtual DateTime Data_Troco { get; set; }

        public virtual String Cpf_Adquirente_Doador { get; set; }

        public virtual String Numero_Titulo_Capitalizacao { get; set; }

        public virtual String Cnpj_Entidade_Recebedora_Doacao { get; set; }

        public virtual String Hash_Md5 { get; set; }
    }
}
