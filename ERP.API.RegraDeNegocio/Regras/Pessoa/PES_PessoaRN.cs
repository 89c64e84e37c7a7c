/*
 * Validates an individual or company person record before insert or update, and offers static
 * helpers for credit limits and a user's branches. Validar selects the checks by validation type.
 * Insert and update both run the same ValidarInformacoes, which adds messages to the
 * inconformities list given to the constructor and returns that list. The checks also change the
 * model in place: long names and addresses are truncated, and phones and CEP are reduced to
 * digits, even when other checks fail. CPF/CNPJ checks use the local check-digit routines, then a
 * repository lookup for duplicates unless a system parameter allows them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Financeiro;
using ERP.API.Dominio.Entidades.Pessoas;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using ERP.API.Dominio.Models.Pessoas;
using ERP.API.Dominio.Models.Pessoas.Pessoa;
using ERP.API.Framework.Repositorio;
using ERP.API.RegraDeNegocio.Regras.Parametros;
using System.Text.RegularExpressions;
using ERP.API.Dominio.Entidades.Sistema;

namespace ERP.API.RegraDeNegocio.Regras.Pessoa
{
	public class PES_PessoaRN : EntidadeRN
	{
		#region Propriedades

		/// <summary>
		/// Starts false and is only replaced when the parameter read in ValidarInformacoes returns
		/// a non-null value, so a missing parameter keeps duplicates forbidden.
		/// </summary>
		public bool _permiteCpfCnpjDuplicado { get; set; }

		#endregion

		#region Construtores

		public PES_PessoaRN(IModel model, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades) : base(model, tipoVal, inconformidades) { }

		#endregion

		#region Métodos

		/// <summary>
		/// Delete adds no messages, so for AoExcluir the list comes back as it was received.
		/// </summary>
		public override IList<RegraInvalida> Validar()
		{
			switch (_tipoDeValidacao)
			{
				case TipoDeValidacao.AoIncluir:
					ValidarAoIncluir();
					break;
				case TipoDeValidacao.AoAtualizar:
					ValidarAoAtualizar();
					break;
				case TipoDeValidacao.AoExcluir:
					break;
			}

			return _inconformidades;
		}

		private void ValidarAoIncluir()
		{
			ValidarInformacoes();
		}

		private void ValidarAoAtualizar()
		{
			ValidarInformacoes();
		}

		/// <summary>
		/// _model must be a PessoaModel. The "as" cast gives null for any other type, and the first
		/// member access then throws.
		/// </summary>
		private void ValidarInformacoes()
		{
			IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();

			PessoaModel model = _model as PessoaModel;

			bool? allowDuplicateCpfCnpjOnSave = ParametroHelper.RetornaValorBool("ent_permite_cpf_cnpj_repetido");
			if (allowDuplicateCpfCnpjOnSave != null)
				this._permiteCpfCnpjDuplicado = (bool)allowDuplicateCpfCnpjOnSave;

			// A value of 1 takes the CPF/PessoaFisica path. Any other value is handled as a
			// company and reads PessoaJuridica, so that object must not be null.
			if (model.TipoEntidade == 1)
			{
				if (string.IsNullOrEmpty(model.Nome))
				{
					_inconformidades.Add(new RegraInvalida("- Informe o nome."));
				}

				if (!string.IsNullOrEmpty(model.Nome) && model.Nome.Length > 80)
				{
					// Too long a name gives no error; it is cut to its first 80 characters and
					// saved that way.
					model.Nome = model.Nome.Substring(0, 80);
				}

				if (string.IsNullOrEmpty(model.PessoaFisica.Cpf))
				{
					_inconformidades.Add(new RegraInvalida("- Informe o CPF."));
				}
				else
				{
					if (!ValidarCpf(model.PessoaFisica.Cpf))
					{
						_inconformidades.Add(new RegraInvalida("- CPF inválido."));
					}
					else
					{
						// Mask characters are removed so the lookup compares plain digits, e.g.
						// "123.456.789-09" becomes "12345678909".
						string cpfValidacao = model.PessoaFisica.Cpf.Replace(".", "").Replace("/", "").Replace("-", "").Replace("_", "");
						PES_Pessoa_Fisica pessoaCPF = repositorio.Consulta<PES_Pessoa_Fisica>(x => x.Cpf == cpfValidacao).FirstOrDefault();
						// Only the first match is checked. It is ignored when it belongs to the
						// person being saved, so updating one's own record never counts as a
						// duplicate.
						if ((pessoaCPF != null) && (pessoaCPF.Id_Entidade != model.IdPessoa) && (!this._permiteCpfCnpjDuplicado))
						{
							_inconformidades.Add(new RegraInvalida("- A pessoa " + pessoaCPF.Id_Entidade + " está cadastrada com o CPF " + pessoaCPF.Cpf + "."));
						}
					}
				}

				// For individuals IE is optional, but once filled, its indicator must be at least
				// 1.
				if (!string.IsNullOrEmpty(model.PessoaFisica.Ie) && model.PessoaFisica.IndicadorIe < 1)
				{
					_inconformidades.Add(new RegraInvalida("- Informe o indicador de Inscrição Estadual."));
				}

				if (model.PessoaFisica.Sexo < 1)
				{
					_inconformidades.Add(new RegraInvalida("- Informe o sexo."));
				}
			}
			else
			{
				if (string.IsNullOrEmpty(model.Nome))
				{
					_inconformidades.Add(new RegraInvalida("- Informe a razão social."));
				}

				if (model.PessoaJuridica.IndicadorIe < 1)
				{
					_inconformidades.Add(new RegraInvalida("- Informe o indicador de Inscrição Estadual."));
				}

				if (model.PessoaJuridica.IndicadorIe == 1 && string.IsNullOrEmpty(model.PessoaJuridica.Ie))
				{
					_inconformidades.Add(new RegraInvalida("- Informe o campo IE quando for contribuinte do ICMS."));
				}

				#region Regras Para Provisória
				// Only digits count toward the 14 limit, so dots and dashes in the IE are not
				// counted.
				if (!string.IsNullOrEmpty(model.PessoaJuridica.Ie) && Regex.Replace(model.PessoaJuridica.Ie, @"[^\d]", "").Length > 14)
				{
					_inconformidades.Add(new RegraInvalida("- IE deve conter no máximo 14 caracteres."));
				}
				#endregion

				if (string.IsNullOrEmpty(model.PessoaJuridica.Cnpj))
				{
					_inconformidades.Add(new RegraInvalida("- Informe o CNPJ."));
				}
				else
				{
					if (!ValidarCnpj(model.PessoaJuridica.Cnpj))
					{
						_inconformidades.Add(new RegraInvalida("- CNPJ Inválido."));
					}
					else
					{
						string cnpjValidacao = model.PessoaJuridica.Cnpj.Replace(".", "").Replace("/", "").Replace("-", "").Replace("_", "");
						PES_Pessoa_Juridica pessoaCNPJ = repositorio.Consulta<PES_Pessoa_Juridica>(x => x.Cnpj == cnpjValidacao).FirstOrDefault();
						if ((pessoaCNPJ != null) && (pessoaCNPJ.Id_Entidade != model.IdPessoa) && (!this._permiteCpfCnpjDuplicado))
						{
							_inconformidades.Add(new RegraInvalida("- A pessoa " + pessoaCNPJ.Id_Entidade + " está cadastrada com o CNPJ " + pessoaCNPJ.Cnpj + "."));
						}
					}
				}
			}

			// From here on the checks apply to both person types.
			if (string.IsNullOrEmpty(model.Logradouro))
			{
				_inconformidades.Add(new RegraInvalida("- Informe o endereço."));
			}

			if (!string.IsNullOrEmpty(model.Logradouro) && model.Logradouro.Length > 80)
			{
				model.Logradouro = model.Logradouro.Substring(0, 80);
			}

			if (string.IsNullOrEmpty(model.Bairro))
			{
				_inconformidades.Add(new RegraInvalida("- Informe o bairro."));
			}

			// A null phone is treated as empty. The digits-only form is written back to the model.
			// Lengths 7 through 12 are accepted, e.g. "(11) 3333-4444" becomes "1133334444", 10
			// digits, valid.
			string valorTel1 = Regex.Replace(model.Fone1 ?? "", @"[^\d]", "");
			model.Fone1 = valorTel1;

			if (string.IsNullOrEmpty(valorTel1))
			{
				_inconformidades.Add(new RegraInvalida("- Informe o telefone."));
			}
			else if ((valorTel1.Length < 7) || valorTel1.Length > 12)
			{
				_inconformidades.Add(new RegraInvalida("- Número de telefone inválido."));
			}


			// Mobile and business phones are optional: when empty they are only cleared, and
			// otherwise they must have 7 to 12 digits.
			string valorCelular = Regex.Replace(model.Celular ?? "", @"[^\d]", "");
			model.Celular = valorCelular;
			if (!string.IsNullOrEmpty(valorCelular))
			{

				if ((valorCelular.Length < 7) || valorCelular.Length > 12)
				{
					_inconformidades.Add(new RegraInvalida("- Número de celular inválido."));
				}
			}

			string valorFoneComercial = Regex.Replace(model.FoneComercial ?? "", @"[^\d]", "");
			model.FoneComercial = valorFoneComercial;
			if (!string.IsNullOrEmpty(valorFoneComercial))
			{

				if ((valorFoneComercial.Length < 7) || valorFoneComercial.Length > 12)
				{
					_inconformidades.Add(new RegraInvalida("- Número de telefone comercial inválido."));
				}
			}

			// After stripping, the CEP must have exactly 8 digits, e.g. "01310-100" becomes
			// "01310100".
			string valorCep = Regex.Replace(model.Cep ?? "", @"[^\d]", "");
			model.Cep = valorCep;
			if (string.IsNullOrEmpty(valorCep))
			{
				_inconformidades.Add(new RegraInvalida("- Informe um CEP."));
			}
			else if (valorCep.Length > 0 && valorCep.Length != 8)
			{
				_inconformidades.Add(new RegraInvalida("- O CEP informado é inválido."));
			}

			if (model.Cidade < 1)
			{
				_inconformidades.Add(new RegraInvalida("- A cidade informada é inválida."));
			}

			// At least one of the six profile flags must be set.
			if (!model.FlagCliente && !model.FlagContador && !model.FlagFornecedor && !model.FlagFuncionario && !model.FlagGuia && !model.FlagTransportadora)
			{
				_inconformidades.Add(new RegraInvalida("- Ao menos um perfil de pessoa deve ser selecionado."));
			}

			int nFiliais = 0;
			// ListaFiliais must not be null. Only entries marked Autorizado count toward the
			// one-branch minimum.
			foreach (var f in model.ListaFiliais)
			{
				if (f.Autorizado) nFiliais++;
			}

			if (nFiliais == 0)
			{
				_inconformidades.Add(new RegraInvalida("- Selecione ao menos uma filial."));
			}

			if (model.IdPotencial < 1)
			{
				_inconformidades.Add(new RegraInvalida("- Informe o potencial da entidade."));
			}

			// Each contact needs a name. Its phone is optional but, when present, is stored as
			// digits and must have 7 to 12 of them.
			foreach (var c in model.ListaContatos)
			{
				if (string.IsNullOrEmpty(c.Nome))
				{
					_inconformidades.Add(new RegraInvalida("- Nome do contato inválido."));
				}

				string valorTelefone = Regex.Replace(c.Telefone ?? "", @"[^\d]", "");
				c.Telefone = valorTelefone;
				if (!string.IsNullOrEmpty(valorTelefone))
				{
					if ((valorTelefone.Length < 7) || valorTelefone.Length > 12)
					{
						_inconformidades.Add(new RegraInvalida(string.Format("- Telefone do contato {0} inválido.", c.Nome)));
					}
				}
			}
		}

		/// <summary>
		/// Valida um cnpj informado
		/// </summary>
		/// <param name="cnpj">CNPJ a ser validado.</param>
		/// <returns>Resultado da validação.</returns>
		private static bool ValidarCnpj(string cnpj)
		{
			// Any exception, such as null input or a non-digit passed to byte.Parse, is caught and
			// gives false.
			try
			{
				cnpj = cnpj.Trim();
				cnpj = cnpj.Replace(".", "");
				cnpj = cnpj.Replace("/", "");
				cnpj = cnpj.Replace("-", "");

				if (cnpj.Length != 14)
				{
					return false;
				}

				// The loop only runs to the end when every character equals the first, e.g.
				// "11111111111111", and such numbers are rejected.
				byte i;
				for (i = 1; i < cnpj.Length; i++)
				{
					if (cnpj.Substring(i, 1) != cnpj.Substring(0, 1))
					{
						break;
					}
				}
				if (i == cnpj.Length)
				{
					return false;
				}

				int iSoma = 0;
				// The first check digit weights the 12 base digits 5,4,3,2 and then 9 down to 2.
				int iPeso = 5;
				for (i = 0; i < 12; i++)
				{
					iSoma += (byte.Parse(cnpj.Substring(i, 1)) * iPeso--);
					if (iPeso == 1)
						iPeso = 9;
				}

				// A remainder below 2 gives digit 0; otherwise the digit is 11 minus the
				// remainder, e.g. remainder 7 gives 4.
				byte iResto = (byte)((iSoma % 11) < 2 ? 0 : 11 - (iSoma % 11));
				iSoma = 0;
				// The second digit weights 13 digits, the first check digit included, 6 down to 2
				// and then 9 down to 2.
				iPeso = 6;
				for (i = 0; i < 13; i++)
				{
					iSoma += (byte.Parse(cnpj.Substring(i, 1)) * iPeso--);
					if (iPeso == 1)
						iPeso = 9;
				}

				byte iResto2 = (byte)((iSoma % 11) < 2 ? 0 : 11 - (iSoma % 11));

				// The last two characters must equal both computed digits written side by side.
				return cnpj.Substring(12, 2) == (iResto.ToString().ToString() + iResto2.ToString());

			}
			catch { }

			return false;
		}

		/// <summary>
		/// Valida um cpf informado.
		/// </summary>
		/// <param name="cpf">CPF a ser validado.</param>
		/// <returns>Resultado da validação.</returns>
		private static bool ValidarCpf(string cpf)
		{
			try
			{
				cpf = cpf.Trim();
				cpf = cpf.Replace(".", "");
				cpf = cpf.Replace("-", "");
				if (cpf.Length != 11)
				{
					return false;
				}

				byte i;
				for (i = 1; i < cpf.Length; i++)
				{
					if (cpf.Substring(i, 1) != cpf.Substring(0, 1))
					{
						break;
					}
				}

				if (i == cpf.Length)
				{
					return false;
				}

				// The first check digit weights the nine base digits 10 down to 2.
				int iSoma = 0;
				for (i = 0; i < 9; i++)
				{
					iSoma += (10 - i) * byte.Parse(cpf.Substring(i, 1));
				}

				byte iResto = (byte)((iSoma % 11) < 2 ? 0 : 11 - (iSoma % 11));

				iSoma = 0;
				// The second digit weights the same nine digits 11 down to 3. The first check
				// digit is then added with weight 2.
				for (i = 0; i < 9; i++)
				{
					iSoma += (11 - i) * byte.Parse(cpf.Substring(i, 1));
				}

				iSoma += (iResto * 2);

				byte iResto2 = (byte)((iSoma % 11) < 2 ? 0 : 11 - (iSoma % 11));

				return cpf.Substring(9, 2) == (iResto.ToString().ToString() + iResto2.ToString());
			}
			catch { }

			return false;
		}

		/// <summary>
		/// Validar limite de crédito
		/// </summary>
		/// <param name="entidade">Entidade que será validada</param>
		/// <returns>True -> Limite disponível | False -> Limite esgotado</returns>
		public static bool ValidarLimiteCredito(PES_Pessoa entidade, decimal valor, out decimal saldoDisponivel)
		{
			IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();
			saldoDisponivel = entidade.Limite_Credito;

			PES_Potencial_Pessoa tipoPotencial = repositorio.Retorna<PES_Potencial_Pessoa>(entidade.Id_Potencial);
			if (tipoPotencial == null)
				return true;

			if (!tipoPotencial.Verifica_Limite_Credito)
				return true;

			decimal somaDevedor = 0;

			var valoresDevedor = repositorio.Consulta<FIN_Documento_Receber>(x => x.Pessoa == entidade && x.Situacao == SituacaoDocFinanceiro.Aberto);
			if (valoresDevedor.Count() > 0)
			{
				somaDevedor = valoresDevedor.Sum(x => x.Saldo);
			}

			saldoDisponivel = (entidade.Limite_Credito - somaDevedor);

			decimal valorDocumento = valor + somaDevedor;

			if (entidade.Limite_Credito >= valorDocumento)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// The same open-receivables sum as ValidarLimiteCredito, but with no potential check. The
		/// result is negative when debt exceeds the limit.
		/// </summary>
		public static decimal RetornaSaldoCliente(PES_Pessoa entidade)
		{
			IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();

			decimal limiteCredito = entidade.Limite_Credito;

			decimal somaDevedor = 0;

			var valoresDevedor = repositorio.Consulta<FIN_Documento_Receber>(x => x.Pessoa == entidade && x.Situacao == SituacaoDocFinanceiro.Aberto);
			if (valoresDevedor.Count() > 0)
			{
				somaDevedor = valoresDevedor.Sum(x => x.Saldo);
			}

			return limiteCredito - somaDevedor;
		}

		/// <summary>
		/// Two queries: first the branch ids linked to the user, then the branches with those ids
		/// that are not flagged inactive, sorted by Apelido.
		/// </summary>
		public static List<FIL_Filial> ListarFiliaisAutorizadas(short idUsuario)
		{
			IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();

			List<short> idFiliaisAutorizadas = repositorio.Consulta<SIS_Usuario_Filial>(x => x.Id_Usuario == idUsuario).Select(x => x.Id_Filial).ToList();

			return repositorio.Consulta<FIL_Filial>(x => idFiliaisAutorizadas.Contains(x.Id_Filial) && x.Inativa != true).OrderBy(x => x.Apelido).ToList();
		}

		#endregion
	}
}
