/*
 * Reads typed values from SIS_Parametro rows by exact key, and rewrites a row's value. Every
 * reader follows the same path: it rejects a null or blank key, queries the first row whose Chave
 * equals the key, and passes that row to the repository's Atualizar. It then parses the string
 * Valor, returning null when the key is blank, no row matches or parsing fails. AlterarValor uses
 * the same lookup, then assigns the new text and calls Salva.
 */
using System;
using System.Linq;
using ERP.API.Dominio;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Entidades.Sistema;
using ERP.API.Framework.Repositorio;
using ERP.API.Dominio.Models.Sistema;

namespace ERP.API.RegraDeNegocio.Regras.Parametros
{
	public class ParametroHelper
	{
		/// <summary>
		/// Because the field is static, one repository instance is created on first use of the
		/// class and is shared by every call.
		/// </summary>
		private static IRepositorio<SIS_Parametro> repParametro = RepositorioFactory<SIS_Parametro>.CriarRepositorio();

		public static int? RetornaValorInt(string chave)
		{
			if (chave == null)
				return null;
			// A whitespace-only key returns null, but other keys are not trimmed, so " X " is
			// queried with its spaces.
			if (chave.Trim() == string.Empty)
				return null;

			SIS_Parametro parametro = repParametro.Consulta(x => x.Chave == chave).FirstOrDefault();

			if (parametro == null)
				return null;

			repParametro.Atualizar(parametro);
			int valorConvertido = 0;
			// TryParse fails on non-numeric text and on overflow: "42" gives 42, while "abc" or
			// "3000000000" gives null.
			if (Int32.TryParse(parametro.Valor, out valorConvertido))
				return valorConvertido;

			return null;
		}

		public static long? RetornaValorLong(string chave)
		{
			if (chave == null)
				return null;
			if (chave.Trim() == string.Empty)
				return null;

			SIS_Parametro parametro = repParametro.Consulta(x => x.Chave == chave).FirstOrDefault();

			if (parametro == null)
				return null;

			repParametro.Atualizar(parametro);
			long valorConvertido = 0;
			if (long.TryParse(parametro.Valor, out valorConvertido))
				return valorConvertido;

			return null;
		}

		public static string RetornaValorStr(string chave)
		{
			if (chave == null)
				return null;
			if (chave.Trim() == string.Empty)
				return null;

			SIS_Parametro parametro = repParametro.Consulta(x => x.Chave == chave).FirstOrDefault();

			if (parametro == null)
				return null;

			repParametro.Atualizar(parametro);

			return parametro.Valor;
		}

		public static decimal? RetornaValorDecimal(string chave)
		{
			if (chave == null)
				return null;
			if (chave.Trim() == string.Empty)
				return null;

			SIS_Parametro parametro = repParametro.Consulta(x => x.Chave == chave).FirstOrDefault();

			if (parametro == null)
				return null;

			repParametro.Atualizar(parametro);
			decimal valorConvertido = 0;
			// decimal.TryParse uses the current culture, so the decimal separator expected in
			// Valor follows that culture.
			if (decimal.TryParse(parametro.Valor, out valorConvertido))
				return valorConvertido;

			return null;
		}

		public static short? RetornaValorShort(string chave)
		{
			if (chave == null)
				return null;
			if (chave.Trim() == string.Empty)
				return null;

			SIS_Parametro parametro = repParametro.Consulta(x => x.Chave == chave).FirstOrDefault();

			if (parametro == null)
				return null;

			repParametro.Atualizar(parametro);
			short valorConvertido = 0;
			// Values outside -32768..32767, such as "40000", fail to parse and return null.
			if (short.TryParse(parametro.Valor, out valorConvertido))
				return valorConvertido;

			return null;
		}

		public static bool? RetornaValorBool(string chave)
		{
			if (chave == null)
				return null;
			if (chave.Trim() == string.Empty)
				return null;

			SIS_Parametro parametro = repParametro.Consulta(x => x.Chave == chave).FirstOrDefault();

			if (parametro == null)
				return null;

			repParametro.Atualizar(parametro);
			bool valorConvertido = false;
			// Only "true" or "false" in any letter case parse, so "1" or "sim" return null.
			if (!bool.TryParse(parametro.Valor, out valorConvertido))
				return null;

			return valorConvertido;
		}

		public static DateTime? RetornaValorDateTime(string chave)
		{
			if (chave == null)
				return null;
			if (chave.Trim() == string.Empty)
				return null;

			SIS_Parametro parametro = repParametro.Consulta(x => x.Chave == chave).FirstOrDefault();

			if (parametro == null)
				return null;

			repParametro.Atualizar(parametro);
			DateTime valorConvertido = DateTime.Now;
			// TryParse overwrites the DateTime.Now seed, and on failure the method returns null,
			// so the seed never reaches the caller.
			if (DateTime.TryParse(parametro.Valor, out valorConvertido))
				return valorConvertido;

			return null;
		}

		public static bool AlterarValor(string chave, string valor)
		{
			if (chave == null)
				return false;
			if (chave.Trim() == string.Empty)
				return false;
			if (valor == null)
				return false;
			// A blank new value is refused with false, as is an unknown key, so this method cannot
			// set a stored value to empty.
			if (valor.Trim() == string.Empty)
				return false;

			SIS_Parametro parametro = repParametro.Consulta(x => x.Chave == chave).FirstOrDefault();

			if (parametro == null)
				return false;

			repParametro.Atualizar(parametro);

			parametro.Valor = valor;

			// The method returns true once Salva has been called, and any exception from Salva
			// propagates to the caller.
			repParametro.Salva(parametro);

			return true;
		}
	}
}
