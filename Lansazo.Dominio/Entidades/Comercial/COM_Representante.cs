/*
 * Stores a sales representative's name, address, phone, mobile, email and notes. The city is held
 * as a raw int id, with an optional entity id alongside it. The class also supplies a display
 * string for the record.
 */
using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe de mapeamento da entidade COM_Representante com o banco de dados
    /// </summary>
    public class COM_Representante : IEntidade
    {
        #region PROPRIEDADES
        public virtual short Id_Representante { get; set; }
        public virtual string Nome { get; set; }
        public virtual string Logradouro { get; set; }
        public virtual string Endereco_Numero { get; set; }
        public virtual string Bairro { get; set; }
        public virtual string Complemento { get; set; }
        public virtual string Cep { get; set; }
        public virtual int Id_Cidade { get; set; }
        public virtual string Fone1_Ddd { get; set; }
        public virtual string Fone1_Numero { get; set; }
        public virtual string Celular_Ddd { get; set; }
        public virtual string Celular_Numero { get; set; }
        public virtual string Email { get; set; }
        public virtual string Observacao { get; set; }
        public virtual int? Id_Entidade { get; set; }
        #endregion
        #region PROPRIEDADES_NAO_MAPEADAS
        #endregion
        /// <summary>
        /// Returns Nome when it is neither null nor empty. Otherwise it falls back to
        /// object.ToString, so a blank Nome yields the full type name,
        /// Lansazo.Dominio.Entidades.Comercial.COM_Representante. A name made only of spaces is not
        /// empty and is returned as is.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(this.Nome))
                return this.Nome;
            return base.ToString();
        }
    }
}
