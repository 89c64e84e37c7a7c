/*
 * Plain data entity for one fiscal document printed by an ECF, with its counters (COO, GNF, CRG,
 * CDC, CCF), the printer's identity, timestamps and replication codes. Its only logic is equality:
 * Equals keeps the inherited comparison, and the hash is built from the COO and the ECF serial
 * number.
 */
namespace Lansazo.Dominio.Entidades.PDV
{
    using System;
    using Framework.Util;

    public class PDV_Dravator_Documento_Ecf : IEntidade
    {
        public virtual String Numero_Fabricacao_Ecf { get; set; }

        public virtual Int32 Coo { get; set; }

        public virtual Int32 Gnf { get; set; }

        public virtual Int32 Crg { get; set; }

        public virtual Int16 Cdc { get; set; }

        public virtual Int16 Tipo_Documento { get; set; }

        public virtual DateTime Data_Hora_Emissao_Final { get; set; }

        public virtual String Modelo_Ecf { get; set; }

        public virtual String Mf_Adicional { get; set; }

        public virtual Int16 Numero_Proprietario_Ecf { get; set; }

        public virtual Int16 Situacao_Replicacao { get; set; }

        public virtual String Hash_Md5 { get; set; }

        public virtual Int32 Ccf { get; set; }

        public virtual Int16 Situacao_Replicacao_Multiloja { get; set; }

        public virtual DateTime Data_Hora_Gravacao { get; set; }

        public virtual String Tipo_Ecf { get; set; }

        public virtual String Marca_Ecf { get; set; }

        /// <summary>
        /// Delegates to the base, which is object, so two instances are equal only when they are
        /// the same reference.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// XORs the COO's hash with the serial string's hash, so Numero_Fabricacao_Ecf must be
        /// non-null here or a NullReferenceException is thrown. Changing either field while the
        /// object is inside a hashed set or dictionary changes its hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Coo.GetHashCode() ^ this.Numero_Fabricacao_Ecf.GetHashCode();
        }
    }
}
