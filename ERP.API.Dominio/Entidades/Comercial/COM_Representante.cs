namespace ERP.API.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Sales representative referenced by COM_Pedido_Venda.Representante. The key is a short, so
    /// identifiers stop at 32767. Most contact fields are documented as Not-Null, but nothing in
    /// this class enforces that; only the database constraints do.
    /// </summary>
    public class COM_Representante : IEntidade
    {
        /// <summary>
        /// ID
        /// Tabela no banco: com_representante
        /// Campo na tabela: Id_representante
        /// Chave Primária = True
        /// Auto-Incremento = True
        /// </summary>
        public virtual short Id_Representante { get; set; }
        /// <summary>
        /// Nome
        /// Tabela no banco: com_representante
        /// Campo na tabela: nome
        /// Not-Null = True
        /// </summary>
        public virtual string Nome { get; set; }
        /// <summary>
        /// Logradouro
        /// Tabela no banco: com_representante
        /// Campo na tabela: logradouro
        /// Not-Null = True
        /// </summary>
        public virtual string Logradouro { get; set; }
        /// <summary>
        /// Numero do logradouro
        /// Tabela no banco: com_representante
        /// Campo na tabela: endereco_numero
        /// Not-Null = True
        /// </summary>
        public virtual string Endereco_Numero { get; set; }
        /// <summary>
        /// Bairro
        /// Tabela no banco: com_representante
        /// Campo na tabela: bairro
        /// Not-Null = True
        /// </summary>
        public virtual string Bairro { get; set; }
        /// <summary>
        /// Complemento do endereço
        /// Tabela no banco: com_representante
        /// Campo na tabela: complemento
        /// Not-Null = False
        /// </summary>
        public virtual string Complemento { get; set; }
        /// <summary>
        /// Cep
        /// Tabela no banco: com_representante
        /// Campo na tabela: cep
        /// Not-Null = True
        /// </summary>
        public virtual string Cep { get; set; }
        /// <summary>
        /// Cidade
        /// Tabela no banco: com_representante
        /// Campo na tabela: id_cidade
        /// Not-Null = True
        /// </summary>
        public virtual int Id_Cidade { get; set; }
        /// <summary>
        /// DDD do telefone principal
        /// Tabela no banco: com_representante
        /// Campo na tabela: fone1_ddd
        /// Not-Null = True
        /// </summary>
        public virtual string Fone1_Ddd { get; set; }
        /// <summary>
        /// Numero do telefone principal
        /// Tabela no banco: com_representante
        /// Campo na tabela: fone1_numero
        /// Not-Null = True
        /// </summary>
        public virtual string Fone1_Numero { get; set; }
        /// <summary>
        /// DDD do celular
        /// Tabela no banco: com_representante
        /// Campo na tabela: celular_ddd
        /// Not-Null = True
        /// </summary>
        public virtual string Celular_Ddd { get; set; }
        /// <summary>
        /// Numero do celular
        /// Tabela no banco: com_representante
        /// Campo na tabela: celular_numero
        /// Not-Null = True
        /// </summary>
        public virtual string Celular_Numero { get; set; }
        /// <summary>
        /// Email
        /// Tabela no banco: com_representante
        /// Campo na tabela: email
        /// Not-Null = True
        /// </summary>
        public virtual string Email { get; set; }
        /// <summary>
        /// Observação
        /// Tabela no banco: com_representante
        /// Campo na tabela: observacao
        /// Not-Null = False
        /// </summary>
        public virtual string Observacao { get; set; }
        /// <summary>
        /// Optional plain id rather than a navigation property. Null means no linked entity, and
        /// nothing is loaded through it automatically.
        /// </summary>
        public virtual int? Id_Entidade { get; set; }

        /// <summary>
        /// Returns Nome for display when it is non-empty. A null or empty name falls back to
        /// object.ToString, which yields the type's full name rather than an empty string.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Nome))
            {
                return Nome;
            }
            return base.ToString();
        }

    }
}
