/*
 * Models a record that can be a natural or legal person as a FluentNHibernate entity. It holds
 * virtual properties, three child collections, an embedded address, role flags, loyalty and
 * scheduling values, and references to other entities, including itself. The constructor gives
 * each collection an empty list, so callers can add items right after construction. Two members
 * compute anything: EnderecoCompletoEntidade builds a one-line address and phone text from the
 * address fields and the linked PES_Cidade, and ToString returns Nome or the default object text.
 */
using FluentNHibernate.Automapping;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Sistema;
using System;
using System.Collections.Generic;

/// <summary>
/// Nome: PES_Entidade
/// Descrição: Classe referente a tabela Tb_PES_Entidade
/// </summary>

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Entidade : IEntidade
    {
        /// <summary>
        /// The lists are non-null only until a setter assigns something else, because each setter
        /// accepts null.
        /// </summary>
        public PES_Entidade()
        {
            ListaEnderecosEntidade = new List<PES_Entidade_Endereco>();
            ListaEntidadeDependente = new List<PES_Entidade_Dependente>();
            ListaAnotacoes = new List<PES_Anotacao_Entidade>();
        }

        public virtual IList<PES_Entidade_Endereco> ListaEnderecosEntidade { get; set; }

        public virtual IList<PES_Entidade_Dependente> ListaEntidadeDependente { get; set; }

        public virtual IList<PES_Anotacao_Entidade> ListaAnotacoes { get; set; }

        public virtual int Id_Entidade { get; set; }

        /// <summary>
        /// Tipo_Entidade, PessoaFisica and PessoaJuridica are set independently, and the class does
        /// not enforce that only the matching reference is filled.
        /// </summary>
        public virtual Enumerados.TipoEntidade Tipo_Entidade { get; set; }
        public virtual PES_Pessoa_Fisica PessoaFisica { get; set; }


        public virtual PES_Pessoa_Juridica PessoaJuridica { get; set; }
        public virtual string Nome { get; set; }
        public virtual string Apelido { get; set; }

        /// <summary>
        /// The creating user is held as a full SIS_Usuario, while the last editor is held only as a
        /// short id.
        /// </summary>
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        public virtual DateTime Data_Hora_Cadastro { get; set; }
        public virtual short? Id_Usuario_Alteracao { get; set; }
        public virtual DateTime? Data_Hora_Alteracao { get; set; }

        public virtual string Logradouro { get; set; }
        public virtual string Numero_Endereco { get; set; }
        public virtual string Bairro { get; set; }
        public virtual string Complemento { get; set; }
        public virtual string Cep { get; set; }

        public virtual PES_Cidade Cidade { get; set; }

        public virtual string Site { get; set; }
        public virtual string Observacao { get; set; }
        public virtual short Id_Potencial { get; set; }
        /// <summary>
        /// The Flag_ members are independent, so one record can be, for example, both
        /// Flag_Fornecedor and Flag_Cliente.
        /// </summary>
        public virtual bool Flag_Fornecedor { get; set; }
        public virtual bool Flag_Guia { get; set; }
        public virtual bool Flag_Medico { get; set; }
        public virtual bool Flag_Laboratorio { get; set; }
        public virtual bool Flag_Transportadora { get; set; }
        public virtual bool Flag_Funcionario { get; set; }
        public virtual bool Flag_Profissional { get; set; }
        public virtual bool Flag_Cliente { get; set; }
        public virtual bool Exibir_Agenda { get; set; }
        public virtual short Situacao_Replicacao_Multiloja { get; set; }
        public virtual decimal Limite_Credito { get; set; }
        public virtual bool Flag_Contador { get; set; }

        public virtual string Num_Insc_Crc { get; set; }

        public virtual string Fone1_Ddd { get; set; }
        public virtual string Fone1_Numero { get; set; }
        public virtual string Fone_Comercial_Ddd { get; set; }
        public virtual string Fone_Comercial_Numero { get; set; }

        public virtual string Email_Principal { get; set; }
        public virtual string Codigo_Importacao { get; set; }
        public virtual bool Ativo { get; set; }

        public virtual bool Receber_Email_Promocao { get; set; }

        public virtual string Celular_Ddd { get; set; }
        public virtual string Celular_Numero { get; set; }
        public virtual bool Celular_WhatsApp { get; set; }

        #region Fidelidade do Cliente

        /// <summary>
        /// The loyalty values are stored only here. No accumulation or conversion between points
        /// and value happens in this class.
        /// </summary>
        public virtual decimal Valor_Pontuacao { get; set; }

        public virtual decimal Quantidade_Pontos { get; set; }

        public virtual decimal Valor_Faixa_Pontuacao { get; set; }

        public virtual decimal Valor_Sobra_Acumulado { get; set; }


        #endregion

        #region Parametros do Profissional
        /// <summary>
        /// Both TimeSpans default to zero, and nothing checks that Inicio comes before Fim.
        /// </summary>
        public virtual TimeSpan Horario_Atendimento_Inicio { get; set; }
        public virtual TimeSpan Horario_Atendimento_Fim { get; set; }
        public virtual int Tempo_Atendimento_Profissional { get; set; }
        #endregion


        public virtual byte[] Imagem { get; set; }

        public virtual bool Cadastro_Incompleto { get; set; }

        public virtual string FuncaoFuncionario { get; set; }


        public virtual string EnderecoCompletoEntidade
        {
            get
            {
                // The locals shadow the properties of the same name, which is why each read goes
                // through this. Any null or empty part becomes an empty string.
                string Logradouro = string.IsNullOrEmpty(this.Logradouro) ? string.Empty : this.Logradouro;
                string Bairro = string.IsNullOrEmpty(this.Bairro) ? string.Empty : this.Bairro;
                string Cidade = this.Cidade == null || string.IsNullOrEmpty(this.Cidade.Nome) ? string.Empty : this.Cidade.Nome;
                string Cep = string.IsNullOrEmpty(this.Cep) ? string.Empty : this.Cep;
                // The phone is added only when Fone1_Numero is non-empty, and Fone1_Ddd is not
                // checked. With a null Ddd and number 5555, the phone part becomes "-5555".
                string Telefone = string.IsNullOrEmpty(this.Fone1_Numero) ? string.Empty : string.Format("{0}-{1}", this.Fone1_Ddd, this.Fone1_Numero);

                // Separators are always emitted. Logradouro "Rua A", empty Bairro, null Cidade,
                // Cep "12345" and no phone give "Rua A, , , CEP:12345 - ".
                return string.Format("{0}, {1}, {2}, CEP:{3} - {4}", Logradouro, Bairro, Cidade, Cep, Telefone);
            }
        }
        public virtual int Id_Loja_Virtual { get; set; }

        public virtual int Id_Forca_Vendas { get; set; }

        public virtual SIS_Usuario Usuario_Vendedor_Padrao { get; set; }

        /// <summary>
        /// Transportadora_Padrao points to another PES_Entidade of the same class and is null when
        /// no default carrier is set.
        /// </summary>
        public virtual PES_Entidade Transportadora_Padrao { get; set; }

        public virtual Nullable<short> Periodo_Limite_Compra { get; set; }
        public virtual decimal Valor_Limite_Compra { get; set; }

        public virtual bool Cobrar_Juros_Recebimento { get; set; }
        public virtual bool Cobrar_Multa_Recebimento { get; set; }

        public virtual bool Entidade_Estrangeira { get; set; }
        public virtual PES_Pais Pais { get; set; }
        public virtual string Identificacao_Estrangeira { get; set; }
        public virtual bool Bloquear_Consignacao { get; set; }
        public virtual bool Bloquear_Pedido_Venda { get; set; }


        public virtual string Texto_Info_Complementar_Nota_Entidade { get; set; }
        public virtual string Codigo_Autorizacao { get; set; }

        /// <summary>
        /// When Nome is null or empty, the method falls back to object.ToString, which yields the
        /// runtime type's name.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Nome))
            {
                return Nome;
            }
            else
            {
                return base.ToString();
            }
        }
    }
}
