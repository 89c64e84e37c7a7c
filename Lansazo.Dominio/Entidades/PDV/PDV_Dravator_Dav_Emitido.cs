/*
 * Plain data entity for an issued DAV. It ties the DAV number and net total to the ECF that
 * printed it (serial, type, make, model, COO, CRO and sequence number) and to the establishment
 * CNPJ. Replication state is kept in two Int16 codes, one of them for multistore replication.
 */
namespace Lansazo.Dominio.Entidades.PDV
{
    using System;
    using Framework.Util;

    public class PDV_Dravator_Dav_Emitido : IEntidade
    {
        public virtual Int32 Id_Emissao_Dav { get; set; }

        public virtual String Numero_Fabricacao_Ecf { get; set; }

        public virtual Int32 Coo { get; set; }

        /// <summary>
        /// CRO is an Int16, while COO and the DAV number are Int32.
        /// </summary>
        public virtual Int16 Cro { get; set; }

        public virtual Int16 Situacao_Replicacao { get; set; }

        public virtual Int32 Numero_Dav { get; set; }

        public virtual Decimal Valor_Total_Liquido { get; set; }

        /// <summary>
        /// Generation time of the DAV, kept separate from Data_Hora_Emissao_Final.
        /// </summary>
        public virtual DateTime Data_Hora_Geracao_Dav { get; set; }

        public virtual String Mf_Adicional { get; set; }

        public virtual String Tipo_Ecf { get; set; }

        public virtual String Marca_Ecf { get; set; }

        public virtual String Modelo_Ecf { get; set; }

        public virtual String Hash_Md5 { get; set; }

        public virtual DateTime Data_Hora_Emissao_Final { get; set; }

        public virtual Int16 Situacao_Replicacao_Multiloja { get; set; }

        public virtual Int16 Numero_Sequencial_Ecf { get; set; }

        public virtual String Cnpj_Estabelecimento { get; set; }
    }
}
