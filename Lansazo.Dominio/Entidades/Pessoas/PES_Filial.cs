namespace Lansazo.Dominio.Entidades.Pessoas
{
    using System;
    using Framework.Util;

    /// <summary>Empresa filial </summary>
    public class PES_Filial : IEntidade
    {
        /// <summary>Propriedade Identificador da filial do cliente</summary>      
        public virtual Int16 Id_Filial { get; set; }

        /// <summary>Propriedade Identificador da Empresa dona da filial</summary>      
        public virtual PES_Empresa Empresa { get; set; }

        /// <summary>Propriedade filial</summary>      
        public virtual Int16 Codigo_Filial { get; set; }

        /// <summary>Propriedade Razão Social da filial</summary>      
        public virtual String Razao_Social { get; set; }

        /// <summary>Propriedade Nome Fantasia da filial</summary>      
        public virtual String Nome_Fantasia { get; set; }

        /// <summary>Propriedade Apelido </summary>      
        public virtual String Apelido { get; set; }

        /// <summary>Propriedade Pessoa Responsavel</summary>      
        public virtual String Pessoa_Responsavel { get; set; }

        /// <summary>Propriedade CNPJ da filial</summary>      
        public virtual String Cnpj { get; set; }

        /// <summary>Propriedade IE</summary>      
        public virtual String Ie { get; set; }

        /// <summary>Propriedade Logradouro</summary>      
        public virtual String Logradouro { get; set; }

        /// <summary>Propriedade Endereco_Numero</summary>      
        public virtual String Endereco_Numero { get; set; }

        /// <summary>Propriedade Complemento</summary>      
        public virtual String Complemento { get; set; }

        /// <summary>Propriedade Bairro</summary>      
        public virtual String Bairro { get; set; }

        /// <summary>Propriedade Cep</summary>      
        public virtual String Cep { get; set; }

        /// <summary>Propriedade Cidade</summary>      
        public virtual PES_Cidade Cidade { get; set; }

        /// <summary>Propriedade Fone1_Ddd</summary>      
        public virtual String Fone1_Ddd { get; set; }

        /// <summary>Propriedade Fone1_Numero</summary>      
        public virtual String Fone1_Numero { get; set; }

        /// <summary>Propriedade Fone2_Ddd</summary>      
        public virtual String Fone2_Ddd { get; set; }

        /// <summary>Propriedade Fone2_Numero</summary>      
        public virtual String Fone2_Numero { get; set; }

        /// <summary>Propriedade Site</summary>      
        public virtual String Site { get; set; }

        /// <summary>Propriedade Email</summary>      
        public virtual String Email { get; set; }

        /// <summary>Propriedade IM</summary>      
        public virtual String Im { get; set; }

        /// <summary>Propriedade Suframa</summary>      
        public virtual String Suframa { get; set; }

        /// <summary>Propriedade Id_Perfil_Sped</summary>      
        public virtual Int16 Id_Perfil_Sped { get; set; }

        /// <summary>Propriedade Tipo_Atividade</summary>      
        public virtual Int16 Tipo_Atividade { get; set; }

        /// <summary>Propriedade Cnpj_Portal</summary>      
        public virtual Boolean Cnpj_Portal { get; set; }

        /// <summary>Propriedade Id_CSC</summary>      
        public virtual String Id_CSC { get; set; }

        /// <summary>Propriedade CSC</summary>      
        public virtual String CSC { get; set; }

        /// <summary>Propriedade Imagem_Logo</summary>      
        public virtual Byte[] Imagem_Logo { get; set; }

        /// <summary>Propriedade Imagem_Fundo_Tela_Inicial</summary>      
        public virtual Byte[] Imagem_Fundo_Tela_Inicial { get; set; }

        /// <summary>Propriedade Imagem_Fundo_Pdv</summary>      
        public virtual Byte[] Imagem_Fundo_Pdv { get; set; }

        /// <summary>Propriedade Nome_Certificado</summary>      
        public virtual String Nome_Certificado { get; set; }

        /// <summary>Propriedade Hora_Atendimento_Inicio</summary>      
        public virtual TimeSpan Hora_Atendimento_Inicio { get; set; }

        /// <summary>Propriedade Hora_Atendimento_Fim</summary>      
        public virtual TimeSpan Hora_Atendimento_Fim { get; set; }

        /// <summary>disponibiliza dados buscar cliente e fornecedor </summary>      
        public virtual PES_Entidade Entidade_Filial { get; set; }

        /// <summary>Fçlag de filial ativa/inativa </summary>      
        public virtual bool Inativa { get; set; }

        /// <summary>Data de alteração do registro. Utilizado para integração com o site</summary>      
        public virtual DateTime? Data_Hora_Alteracao { get; set; }

        /// <summary>Filial matriz da replicador multiloja </summary>      
        public virtual PES_Filial Filial_Matriz { get; set; }

        /// <summary>
        /// Validacao, Validacao_Produto_Portal and Aplicativos_Validados are plain strings. This
        /// class applies no format or parsing to them.
        /// </summary>
        public virtual String Validacao { get; set; }

        public virtual String Validacao_Produto_Portal { get; set; }

        public virtual String Aplicativos_Validados { get; set; }

        public virtual Byte[] Imagem_Pdv_Produto_Sem_Imagem { get; set; }

        public virtual Byte[] Imagem_Pdv_Descanso_Tela { get; set; }

        public virtual Byte[] Imagem_Pdv_Tela_Processamento { get; set; }

        /// <summary>
        /// Shows Nome_Fantasia when it has text. A null or empty value falls back to
        /// object.ToString, which gives the full type name.
        /// </summary>
        public override string ToString()
        {
            if (!String.IsNullOrEmpty(Nome_Fantasia))
            {
                return Nome_Fantasia;
            }

            return base.ToString();
        }

        #region Propriedades derivadas

        /// <summary>Retorna o endereço completo com logradouro, numero, bairro, complemento, cidade e estado </summary>      
        public virtual String EnderecoCompleto
        {
            // Requires Cidade and Cidade.Uf to be set, or this throws NullReferenceException. Null
            // text parts format as empty, so a missing Complemento leaves two adjacent spaces
            // before the city name.
            get
            {
                return String.Format("{0} {1} {2} {3} {4}-{5}", Logradouro, Endereco_Numero, Bairro, Complemento, this.Cidade.Nome, Cidade.Uf.Uf);
            }
        }

        /// <summary>Retorna a cidade e estado </summary>      
        public virtual String CidadeEstado
        {
            // Also requires Cidade and Cidade.Uf. The result is the city name, a hyphen, then the
            // state code.
            get
            {
                return string.Format("{0}-{1}", this.Cidade.Nome, Cidade.Uf.Uf);
            }
        }

        /// <summary>Retorna o cnpj formatado</summary>      
        public virtual String CnpjFormatado
        {
            // Computed on every read from the stored Cnpj. It is read-only, so setting it is
            // impossible and Cnpj stays the stored value.
            get
            {
                return TextoHelper.FormatarCNPJ(Cnpj);
            }
        }

        #endregion
    }
}
