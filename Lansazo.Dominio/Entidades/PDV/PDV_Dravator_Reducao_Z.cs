/*
 * Stores one Reducao Z record of an ECF: counters, initial and final values, daily gross and net
 * sales, ICMS and ISSQN cancellation and discount totals, and identification of the device, the
 * establishment and the PAF-ECF. Its detail rows are PDV_Dravator_Reducao_Z_Detalhes, which repeat
 * Numero_Fabricacao_Ecf and Crz instead of holding a reference to this class. Hashing works from
 * those same two fields.
 */
using System;
using static Lansazo.Dominio.Entidades.Enumerados;

namespace Lansazo.Dominio.Entidades.PDV
{
    public class PDV_Dravator_Reducao_Z : Lansazo.Framework.Util.IEntidade
    {
        /// <summary>
        /// There is no surrogate id. This field together with Crz is the pair that GetHashCode
        /// works from.
        /// </summary>
        public virtual string Numero_Fabricacao_Ecf { get; set; }
        public virtual short Crz { get; set; }
        public virtual DateTime Data_Movimento { get; set; }
        public virtual DateTime Data_Hora_Emissao { get; set; }
        public virtual short Cro { get; set; }
        public virtual int Coo_Inicial { get; set; }
        public virtual int Coo_Final { get; set; }
        public virtual decimal Gt_Inicial { get; set; }
        public virtual decimal Gt_Final { get; set; }
        public virtual decimal Venda_Bruta_Diaria { get; set; }
        public virtual short Situacao_Replicacao { get; set; }
        public virtual string Mf_Adicional { get; set; }
        public virtual string Tipo_Ecf { get; set; }
        public virtual string Marca_Ecf { get; set; }
        public virtual string Modelo_Ecf { get; set; }
        public virtual string Versao_Software_Ecf { get; set; }
        public virtual string Cnpj_Estabelecimento { get; set; }
        public virtual string Ie_Estabelecimento { get; set; }
        public virtual string Cnpj_Desenvolvedora { get; set; }
        public virtual string Ie_Desenvolvedora { get; set; }
        public virtual string Im_Desenvolvedora { get; set; }
        public virtual string Denominacao_Desenvolvedora { get; set; }
        public virtual string Nome_Paf_Ecf { get; set; }
        public virtual string Versao_Paf_Ecf { get; set; }
        public virtual string Hash_Md5_Paf_Ecf { get; set; }
        public virtual string Versao_Er_Paf_Ecf { get; set; }
        public virtual DateTime Data_Hora_Software_Ecf { get; set; }
        public virtual short Numero_Proprietario_Ecf { get; set; }
        public virtual short Numero_Sequencial_Ecf { get; set; }
        public virtual int Coo { get; set; }
        public virtual string Hash_Md5 { get; set; }
        public virtual decimal Cancelamento_Icms { get; set; }
        public virtual decimal Desconto_Icms { get; set; }
        public virtual decimal Total_Issqn { get; set; }
        public virtual decimal Cancelamento_Issqn { get; set; }
        public virtual decimal Desconto_Issqn { get; set; }
        public virtual decimal Venda_Liquida_Diaria { get; set; }
        public virtual Int16 Situacao_Replicacao_Multiloja { get; set; }
        public virtual DateTime Data_Hora_Gravacao { get; set; }

        /// <summary>
        /// Defers to the base Equals and compares no field. Two separately loaded objects with
        /// equal Crz and Numero_Fabricacao_Ecf get the same hash code, but whether Equals holds
        /// between them is decided by the base, not by those fields.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // XOR of the two field hashes. Numero_Fabricacao_Ecf must be non-null first, because
            // calling GetHashCode on null throws NullReferenceException. Changing either field
            // while the object sits in a hash-based set or dictionary leaves it filed under a
            // stale hash.
            return this.Crz.GetHashCode() ^ this.Numero_Fabricacao_Ecf.GetHashCode();
        }
    }
}
