/*
 * Holds one address of an entity: its type, name, street, number, complement, CEP and reference
 * point, plus the city and neighborhood objects.
 */
using Lansazo.Framework.Util;
using static Lansazo.Dominio.Entidades.Enumerados;

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Entidade_Endereco : IEntidade
    {
        public virtual int Id_Entidade_Endereco { get; set; }
        public virtual TipoEnderecoEntidade Tipo_Endereco { get; set; }
        public virtual string Nome_Endereco { get; set; }
        public virtual string Logradouro { get; set; }
        public virtual string Numero_Endereco { get; set; }
        /// <summary>
        /// The neighborhood exists both as free text in Nome_Bairro and as a PES_Bairro reference
        /// in Bairro.
        /// </summary>
        public virtual string Nome_Bairro { get; set; }
        public virtual string Complemento { get; set; }
        public virtual string Cep { get; set; }
        public virtual string Ponto_Referencia { get; set; }
        public virtual PES_Entidade Entidade { get; set; }
        public virtual PES_Cidade Cidade { get; set; }
        public virtual PES_Bairro Bairro { get; set; }
    }
}
