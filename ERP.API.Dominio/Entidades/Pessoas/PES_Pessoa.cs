using System;
using ERP.API.Dominio.Entidades;

namespace ERP.API.Dominio.Entidades.Pessoas
{

    /// <summary>
    /// Entidade da tabela PES_Pessoa
    /// </summary>
    public class PES_Pessoa : IEntidade
    {
        #region Propriedades

        /// <summary>
        /// Obtém ou define Id_Entidade. (chave primária)
        /// </summary>
        public virtual int Id_Entidade { get; set; }
        
        /// <summary>
        /// Obtém ou define Tipo_Entidade.
        /// </summary>
        public virtual Enumerados.TipoPessoa Tipo_Entidade { get; set; }

        /// <summary>
        /// Pessoa fisica 
        /// </summary>
        public virtual PES_Pessoa_Fisica PessoaFisica { get; set; }

        /// <summary>
        /// Pessoa Juridica
        /// </summary>
        public virtual PES_Pessoa_Juridica PessoaJuridica { get; set; }

        /// <summary>
        /// Nome
        /// </summary>
        public virtual String Nome { get; set; }
        
        /// <summary>
        /// Obtém ou define Usuario_Cadastro.
        /// </summary>
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        
        /// <summary>
        /// Obtém ou define Data_Hora_Cadastro.
        /// </summary>
        public virtual DateTime Data_Hora_Cadastro { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Usuario_Alteracao.
        /// </summary>
        public virtual SIS_Usuario Usuario_Alteracao { get; set; }
        
        /// <summary>
        /// Obtém ou define Data_Hora_Alteracao.
        /// </summary>
        public virtual DateTime? Data_Hora_Alteracao { get; set; }
        
        /// <summary>
        /// Obtém ou define Logradouro.
        /// </summary>
        public virtual String Logradouro { get; set; }
        
        /// <summary>
        /// Obtém ou define Numero_Endereco.
        /// </summary>
        public virtual String Numero_Endereco { get; set; }
        
        /// <summary>
        /// Obtém ou define Bairro.
        /// </summary>
        public virtual String Bairro { get; set; }
        
        /// <summary>
        /// Obtém ou define Complemento.
        /// </summary>
        public virtual String Complemento { get; set; }
        
        /// <summary>
        /// Obtém ou define Cep.
        /// </summary>
        public virtual String Cep { get; set; }

		/// <summary>
		/// Obtém ou define Cod_Cidade.
		/// </summary>
		public virtual PES_Cidade Cidade { get; set; }
        
        /// <summary>
        /// Obtém ou define Site.
        /// </summary>
        public virtual String Site { get; set; }
        
        /// <summary>
        /// Obtém ou define Observacao.
        /// </summary>
        public virtual String Observacao { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Potencial.
        /// </summary>
        public virtual Int16 Id_Potencial { get; set; }
        
        /// <summary>
        /// Obtém ou define Flag_Fornecedor.
        /// </summary>
        public virtual Boolean Flag_Fornecedor { get; set; }
        
        /// <summary>
        /// Obtém ou define Flag_Guia.
        /// </summary>
        public virtual Boolean Flag_Guia { get; set; }
        
        /// <summary>
        /// Obtém ou define Flag_Transportadora.
        /// </summary>
        public virtual Boolean Flag_Transportadora { get; set; }
        
        /// <summary>
        /// Obtém ou define Flag_Funcionario.
        /// </summary>
        public virtual Boolean Flag_Funcionario { get; set; }
        
        /// <summary>
        /// Obtém ou define Flag_Profissional.
        /// </summary>
        public virtual Boolean Flag_Profissional { get; set; }
        
        /// <summary>
        /// Obtém ou define Flag_Cliente.
        /// </summary>
        public virtual Boolean Flag_Cliente { get; set; }
        
        /// <summary>
        /// Obtém ou define Exibir_Agenda.
        /// </summary>
        public virtual Boolean Exibir_Agenda { get; set; }
        
        /// <summary>
        /// Obtém ou define Situacao_Replicacao_Multiloja.
        /// </summary>
        public virtual Int16 Situacao_Replicacao_Multiloja { get; set; }
        
        /// <summary>
        /// Obtém ou define Limite_Credito.
        /// </summary>
        public virtual decimal Limite_Credito { get; set; }
        
        /// <summary>
        /// Obtém ou define Flag_Contador.
        /// </summary>
        public virtual Boolean Flag_Contador { get; set; }
        
        /// <summary>
        /// Obtém ou define Num_Insc_Crc.
        /// </summary>
        public virtual String Num_Insc_Crc { get; set; }
        
        /// <summary>
        /// Obtém ou define Fone1_Ddd.
        /// </summary>
        public virtual String Fone1_Ddd { get; set; }
        
        /// <summary>
        /// Obtém ou define Fone1_Numero.
        /// </summary>
        public virtual String Fone1_Numero { get; set; }
        
        /// <summary>
        /// Obtém ou define Fone_Comercial_Ddd.
        /// </summary>
        public virtual String Fone_Comercial_Ddd { get; set; }
        
        /// <summary>
        /// Obtém ou define Fone_Comercial_Numero.
        /// </summary>
        public virtual String Fone_Comercial_Numero { get; set; }
        
        /// <summary>
        /// Obtém ou define Email_Principal.
        /// </summary>
        public virtual String Email_Principal { get; set; }
        
        /// <summary>
        /// Obtém ou define Codigo_Importacao.
        /// </summary>
        public virtual String Codigo_Importacao { get; set; }
        
        /// <summary>
        /// Obtém ou define Ativo.
        /// </summary>
        public virtual Boolean Ativo { get; set; }
        
        /// <summary>
        /// Obtém ou define Receber_Email_Promocao.
        /// </summary>
        public virtual Boolean Receber_Email_Promocao { get; set; }
        
        /// <summary>
        /// Obtém ou define Celular_Ddd.
        /// </summary>
        public virtual String Celular_Ddd { get; set; }
        
        /// <summary>
        /// Obtém ou define Celular_Numero.
        /// </summary>
        public virtual String Celular_Numero { get; set; }
        
        /// <summary>
        /// Obtém ou define Celular_WhatsApp.
        /// </summary>
        public virtual Boolean Celular_WhatsApp { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor_Pontuacao.
        /// </summary>
        public virtual decimal Valor_Pontuacao { get; set; }
        
        /// <summary>
        /// Obtém ou define Quantidade_Pontos.
        /// </summary>
        public virtual decimal Quantidade_Pontos { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor_Faixa_Pontuacao.
        /// </summary>
        public virtual decimal Valor_Faixa_Pontuacao { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor_Sobra_Acumulado.
        /// </summary>
        public virtual decimal Valor_Sobra_Acumulado { get; set; }
        
        /// <summary>
        /// Obtém ou define Horario_Atendimento_Inicio.
        /// </summary>
        public virtual TimeSpan Horario_Atendimento_Inicio { get; set; }
        
        /// <summary>
        /// Obtém ou define Horario_Atendimento_Fim.
        /// </summary>
        public virtual TimeSpan Horario_Atendimento_Fim { get; set; }
        
        /// <summary>
        /// Obtém ou define Tempo_Atendimento_Profissional.
        /// </summary>
        public virtual Int32 Tempo_Atendimento_Profissional { get; set; }
        
        /// <summary>
        /// Obtém ou define Imagem.
        /// </summary>
        public virtual Byte[] Imagem { get; set; }
        
        /// <summary>
        /// Obtém ou define Cadastro_Incompleto.
        /// </summary>
        public virtual Boolean Cadastro_Incompleto { get; set; }
        
        /// <summary>
        /// Obtém ou define FuncaoFuncionario.
        /// </summary>
        public virtual String FuncaoFuncionario { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Loja_Virtual.
        /// </summary>
        public virtual Int32 Id_Loja_Virtual { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Forca_Vendas.
        /// </summary>
        public virtual Int32 Id_Forca_Vendas { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Usuario_Vendedor_Padrao.
        /// </summary>
        public virtual SIS_Usuario Usuario_Vendedor_Padrao { get; set; }
        
        /// <summary>
        /// Obtém ou define Id_Pessoa_Transportadora_Padrao.
        /// </summary>
        public virtual PES_Pessoa Transportadora_Padrao { get; set; }
        
        /// <summary>
        /// Obtém ou define Periodo_Limite_Compra.
        /// </summary>
        public virtual Int16? Periodo_Limite_Compra { get; set; }
        
        /// <summary>
        /// Obtém ou define Valor_Limite_Compra.
        /// </summary>
        public virtual decimal? Valor_Limite_Compra { get; set; }

		/// <summary>
		/// Display text for a person: Nome when it has any characters, otherwise object's default
		/// text, which is the full name of the runtime type.
		/// </summary>
		public override string ToString()
		{
			// IsNullOrEmpty rejects only null and "". A Nome made only of spaces is returned as is
			// and shows up blank.
			if (!String.IsNullOrEmpty(this.Nome))
			{
				return this.Nome;
			}

			// Reached for a person whose Nome has not been filled yet, such as a new record with
			// only Id_Entidade set.
			return base.ToString();
		}
        #endregion
    }
}
