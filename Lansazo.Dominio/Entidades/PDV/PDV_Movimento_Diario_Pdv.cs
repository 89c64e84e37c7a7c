namespace Lansazo.Dominio.Entidades.PDV
{
    /// <summary>Movimento diário do pdv</summary>
    public class PDV_Movimento_Diario_Pdv : Framework.Util.IEntidade
    {
        /// <summary>
        /// A new movimento always starts with Integrado_Scanntech false, the same as the bool
        /// default.
        /// </summary>
        public PDV_Movimento_Diario_Pdv()
        {
            Integrado_Scanntech = false;
        }

        /// <summary>Propriedade Data_Movimento</summary> 
        public virtual System.DateTime Data_Movimento { get; set; }

        /// <summary>Código do Usuario – Vendedor</summary>      
        public virtual System.Nullable<short> Id_Usuario { get; set; }

        /// <summary>Filial do movimento</summary> 
        public virtual global::Lansazo.Dominio.Entidades.Pessoas.PES_Filial Filial { get; set; }

        /// <summary>Usuário que fez o fechamento do Caixa</summary> 
        public virtual System.Nullable<short> Id_Usuario_Fechamento { get; set; }

        /// <summary>Data/hora de fechamento do dia</summary> 
        public virtual System.Nullable<System.DateTime> Data_Hora_Fechamento { get; set; }

        /// <summary>Situação de fechamento, Aberto, Fechado e Validado</summary>      
        public virtual System.Int16 Situacao { get; set; }

        /// <summary>Propriedade  para controle dos venda offline para forma a integração com a scanntech</summary> 
        public virtual System.Boolean Integrado_Scanntech { get; set; }

        /// <summary>
        /// Delegates to object equality, so only the same instance compares equal, even when the
        /// hash fields match.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Filial must be set before hashing, or Filial.Id_Filial throws NullReferenceException. A
        /// null Id_Usuario hashes to 0 and does not throw. Do not change Data_Movimento, Filial or
        /// Id_Usuario while the instance sits in a hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Data_Movimento.GetHashCode() ^ this.Filial.Id_Filial.GetHashCode() ^ this.Id_Usuario.GetHashCode();
        }
    }
}
