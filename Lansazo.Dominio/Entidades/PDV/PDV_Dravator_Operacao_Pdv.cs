/*
 * Records one point-of-sale operation, which its items and receipts refer to by Id_Operacao. It
 * stores who ran the operation, which sale point and ECF, when it started and ended, and the
 * customer. It also keeps the ECF and PAF-ECF identification, audit data for cancellation and
 * entry, subtotal discounts, loyalty use, the pre-sale link, the NFC-e key and the change given.
 * It holds values only and derives none of them.
 */
using System;

namespace Lansazo.Dominio.Entidades.PDV
{
    public class PDV_Dravator_Operacao_Pdv : Lansazo.Framework.Util.IEntidade
    {
        /// <summary>
        /// Same number as PDV_Dravator_Item_Operacao_Pdv.Id_Operacao and
        /// PDV_Dravator_Recebimento_Operacao_Pdv.Id_Operacao, which point back here through it.
        /// </summary>
        public virtual int Id_Operacao { get; set; }
        public virtual Int16 Id_Usuario { get; set; }
        public virtual Int16 Id_Ponto_Venda { get; set; }
        public virtual Int16 Id_Ecf { get; set; }
        public virtual DateTime Data_Movimento { get; set; }
        public virtual Int16 Sequencia { get; set; }
        /// <summary>
        /// Non-nullable, so an unset start reads DateTime.MinValue. Data_Hora_Termino is nullable,
        /// so null marks an operation with no end recorded.
        /// </summary>
        public virtual DateTime Data_Hora_Inicio { get; set; }
        public virtual DateTime? Data_Hora_Termino { get; set; }
        public virtual int? Id_Entidade { get; set; }
        public virtual int Coo { get; set; }
        public virtual decimal Valor_Ajuste { get; set; }
        public virtual Int16 Operacao { get; set; }
        /// <summary>
        /// Int16 rather than bool, so cancellation is tested by comparing numbers. The item class
        /// uses a bool for the same name.
        /// </summary>
        public virtual Int16 Cancelado { get; set; }
        /// <summary>
        /// The cancellation user, time and reason are nullable or strings and stay empty until a
        /// cancellation is recorded. The Lancamento trio below follows the same pattern.
        /// </summary>
        public virtual Int16? Id_Usuario_Cancelamento { get; set; }
        public virtual DateTime? Data_Hora_Cancelamento { get; set; }
        public virtual string Motivo_Cancelamento { get; set; }
        public virtual Int16? Id_Usuario_Lancamento { get; set; }
        public virtual DateTime? Data_Hora_Lancamento { get; set; }
        public virtual string Motivo_Lancamento { get; set; }
        public virtual Int16? Id_Usuario_Desconto { get; set; }
        public virtual Int16? Id_Motivo_Desconto { get; set; }
        public virtual decimal Valor_Desconto_Subtotal { get; set; }
        public virtual Int16 Situacao_Replicacao { get; set; }
        public virtual Int16 Tipo_Preco_Venda { get; set; }
        public virtual Int16? Id_Usuario_Alternacao_Preco_Venda { get; set; }
        /// <summary>
        /// Cpf_Cliente and Cnpj_Cliente are separate strings, while Cpf_Cnpj_Entidade further down
        /// is one combined field. Nothing here fills any of them from the others.
        /// </summary>
        public virtual string Cpf_Cliente { get; set; }
        public virtual string Cnpj_Cliente { get; set; }
        public virtual string Nome_Cliente { get; set; }
        public virtual string Endereco_Cliente { get; set; }
        public virtual string Numero_Fabricacao_Ecf { get; set; }
        public virtual string Mf_Adicional { get; set; }
        public virtual string Tipo_Ecf { get; set; }
        public virtual string Marca_Ecf { get; set; }
        public virtual int Ccf { get; set; }
        public virtual DateTime Data_Hora_Inicio_Ecf { get; set; }
        public virtual Int16 Numero_Proprietario_Ecf { get; set; }
        public virtual string Modelo_Ecf { get; set; }
        public virtual string Hash_Md5 { get; set; }
        public virtual int? Id_Entidade_Guia { get; set; }
        public virtual string Cpf_Cnpj_Entidade { get; set; }
        public virtual string Cpf_Cnpj_Entidade_Guia { get; set; }
        public virtual Int16 Situacao_Replicacao_Multiloja { get; set; }
        public virtual Int16? Id_Tabela_Preco { get; set; }
        public virtual string Hash_Md5_Paf_Ecf { get; set; }
        public virtual Int16 Numero_Sequencial_Ecf { get; set; }
        public virtual DateTime Data_Hora_Software_Ecf { get; set; }
        public virtual string Versao_Software_Ecf { get; set; }
        public virtual int? Id_Cliente { get; set; }
        public virtual string Msg_Erro { get; set; }
        public virtual string Chave_Nfce { get; set; }
        public virtual string Modelo_Nf { get; set; }
        /// <summary>
        /// A nullable int, while the item-level Id_Usuario_Vendedor is Int16?. Copying from this
        /// field to that one needs a narrowing conversion that cannot hold values above 32767.
        /// </summary>
        public virtual int? Id_Usuario_Vendedor { get; set; }
        public virtual int? Id_Pre_Venda { get; set; }
        public virtual string Codigo_Localizador_Pre_Venda { get; set; }
        public virtual int? Nsu_Pre_Venda { get; set; }
        public virtual Int16 TipoFidelidade { get; set; }
        public virtual decimal ValorUsadoFidelidade { get; set; }
        /// <summary>
        /// A plain int, so it reads 0 rather than null where no voucher is set.
        /// </summary>
        public virtual int Id_Vale_Credito_Desc_Subtotal { get; set; }
        public virtual decimal Valor_Vale_Credito_Desc_Subtotal { get; set; }
        public virtual int Id_Entidade_Dependente { get; set; }
        public virtual decimal Valor_Desconto_Subtotal_Scanntech { get; set; }
        public virtual decimal Valor_Troco { get; set; }
    }
}
