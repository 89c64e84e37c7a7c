/*
 * Validates a vale-credito model before insertion and builds its locator code. Validar dispatches
 * on the validation type, and only inclusion runs checks. Each failed check appends a message to
 * the shared inconformidades list instead of throwing. GerarCodigoLocalizador is static and
 * separate: it needs an existing filial, consumes one value of a named sequence and adds a
 * two-digit random suffix.
 */
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Pessoas;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using ERP.API.Dominio.Models.Pessoas;
using ERP.API.Framework.Repositorio;
using ERP.API.RegraDeNegocio.Regras.Geral;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ERP.API.RegraDeNegocio.Regras.Pessoa
{
	public class PES_Vale_CreditoRN : EntidadeRN
	{
		#region Construtores

		public PES_Vale_CreditoRN(IModel model, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades)
			: base(model, tipoVal, inconformidades) { }

		#endregion

		#region Métodos

		public override IList<RegraInvalida> Validar()
		{
			switch (_tipoDeValidacao)
			{
				case TipoDeValidacao.AoIncluir:
					ValidarAoIncluir();
					break;
				case TipoDeValidacao.AoAtualizar:
					// Update and delete add nothing, so the list is returned as received.
					break;
				case TipoDeValidacao.AoExcluir:
					break;
			}

			return _inconformidades;
		}

		private void ValidarAoIncluir()
		{
			this.ValidarInformacoes();
		}

		private void ValidarInformacoes()
		{
			IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();

			// This is an as-cast, so a model of another type yields null and the next line throws.
			ValeCreditoModel model = _model as ValeCreditoModel;

			if (string.IsNullOrEmpty(model.Codigo))
			{
				this._inconformidades.Add(new RegraInvalida("- Informe o código."));
			}

			// Ids below 1 are reported without a query, and only positive ids are looked up as
			// PES_Pessoa by Id_Entidade, so each failing client adds exactly one message.
			if (model.Id_Cliente < 1)
			{
				this._inconformidades.Add(new RegraInvalida("- Cliente inválido ou não cadastrado."));
			}
			else if (repositorio.Consulta<PES_Pessoa>(x => x.Id_Entidade == model.Id_Cliente).FirstOrDefault() == null)
			{
				this._inconformidades.Add(new RegraInvalida("- Cliente inválido ou não cadastrado."));
			}

			// Only negative values are flagged here, so 0 passes this check.
			if (model.Valor < 0)
			{
				this._inconformidades.Add(new RegraInvalida("- O valor deve ser maior que 0."));
			}
		}

		public static string GerarCodigoLocalizador(short idFilial)
		{
			IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();

			FIL_Filial modelFilial = repositorio.Retorna<FIL_Filial>(idFilial);
			if (modelFilial == null)
			{
				throw new RegraDeNegocioException("Registro da filial não encontrado.");
			}

			// The sequence is incremented through the same repository session that loaded the
			// filial.
			int sequencia = GER_SequenciaRN.IncrementarSequencia(repositorio.RepositorioSession, "CodigoLocalizadorValeCompra");

			byte[] bytesAleatorios = new byte[4];
			using (RNGCryptoServiceProvider gerador = new RNGCryptoServiceProvider())
			{
				gerador.GetBytes(bytesAleatorios);
			}
			// The remainder by 99 gives 0..98, which is padded to two digits. For example, filial
			// 3, sequence 157 and remainder 7 give "3-157-07".
			int valorAleatorio = (int)(BitConverter.ToUInt32(bytesAleatorios, 0) % 99);
			string valorComplemento = valorAleatorio.ToString().PadLeft(2, '0');

			return string.Format("{0}-{1}-{2}", modelFilial.Id_Filial.ToString(), sequencia, valorComplemento);
		}

		#endregion
	}
}
