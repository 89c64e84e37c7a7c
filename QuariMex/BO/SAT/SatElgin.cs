/*
 * Wraps a native SAT library, reached through DLL_SatElgin, behind the ISat interface. Each public
 * method forwards its arguments to the native function of the same name and reads the returned
 * pointer as an ANSI string. It splits that string on '|' and copies the fields by position into a
 * new SATRetorno. Which property gets which field depends on the operation and, for several
 * operations, on how many fields came back. The class has no fields, so calls share no state, and
 * the caller supplies the session number on every call. An exception from the native call or the
 * parsing is logged through FileLogPelvotia and rethrown as a SATHelperException that carries the
 * original as its inner exception.
 */
using QuariMex.BO.SAT;
using QuariMex.BO.SAT.SatFacede;
using System;
using System.Runtime.InteropServices;
using LorbeDex;

namespace QuariMex.BO.SAT
{
	/// <summary>
	/// Stateless ISat implementation, so one instance can serve any sequence of calls, and nothing
	/// here orders them.
	/// </summary>
	public class SatElgin:ISat
	{
		/// <summary>
		/// Maps the reply by fixed position: NumeroSessao, EEEEE, Mensagem, Cod and MensagemSefaz
		/// from fields 0 to 4, and CSR from field 5 when present. For example, "a|b|c|d|e" sets
		/// five properties and leaves CSR null, while "a|b|c|d|e|" yields a sixth empty field, so
		/// CSR becomes "".
		/// </summary>
		public SATRetorno AtivarSAT( int numeroSessao, TipoSubComando tipoSubComando, string codigoDeAtivacao , string cnpj , int cUF)
		{
			try
			{
				// The native function takes the sub-command as a plain int, so the enum's
				// underlying value is what crosses the boundary.
				int e = (int)tipoSubComando;
				IntPtr ptr = DLL_SatElgin.AtivarSAT(numeroSessao, e, codigoDeAtivacao, cnpj, cUF);
				// Copies the native characters up to the first null into a managed string, and
				// every later step works on that copy.
				string s = Marshal.PtrToStringAnsi(ptr);
				// Split keeps empty fields, so adjacent pipes still count as positions and the
				// indexes below stay aligned with the native layout.
				string[] campos = s.Split('|');
				if (campos.Length == 0)
					return null;

				SATRetorno retorno = new SATRetorno();
				// A reply with fewer than five fields makes one of these index reads throw
				// IndexOutOfRangeException, which the catch below logs and wraps.
				retorno.NumeroSessao = campos[0];
				retorno.EEEEE = campos[1];
				retorno.Mensagem = campos[2];
				retorno.Cod = campos[3];
				retorno.MensagemSefaz = campos[4];
				// Only the sixth field is optional here, so its length is checked before reading
				// it.
				retorno.CSR = campos.Length > 5 ? campos[5] : null;			
				return retorno;

			}
			catch (Exception ex)
			{
				// The text is fixed per method, so the log and the wrapped exception name the
				// failing operation even when the inner message is vague.
				string erro = "Erro no método AtivarSAT";
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}
		/// <summary>
		/// Uses the same five-field layout as AtivarSAT without the optional sixth field, and any
		/// fields past the fifth are ignored.
		/// </summary>
		public SATRetorno ComunicarCertificadoICPBRASIL(int numeroSessao, string codigoDeAtivacao , string certificado)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.ComunicarCertificadoICPBRASIL(numeroSessao, codigoDeAtivacao, certificado);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] campos = s.Split('|');
				if (campos.Length == 0)
					return null;

				SATRetorno retorno = new SATRetorno();
				retorno.NumeroSessao = campos[0];
				retorno.EEEEE = campos[1];
				retorno.Mensagem = campos[2];
				retorno.Cod = campos[3];
				retorno.MensagemSefaz = campos[4];
				return retorno;
			}
			catch (Exception ex)
			{
				string erro = "Erro no método ComunicarCertificadoICPBRASIL";
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}
		/// <summary>
		/// Chooses a layout by field count rather than by a status value. Twelve fields is the full
		/// reply, six a short reply, and one a bare message. Any other count is read as EEEEE plus
		/// Mensagem. idNfe is accepted but is not passed to the native call.
		/// </summary>
		public SATRetorno EnviarDadosVenda(int numeroSessao, string codigoDeAtivacao, string dadosVenda,int idNfe)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.EnviarDadosVenda(numeroSessao, codigoDeAtivacao, dadosVenda);
				string s = Marshal.PtrToStringAnsi(ptr);
				// The raw reply is written to the log before parsing, so a reply that later fails
				// to parse is still on record.
				FileLogPelvotia.GravarLog(s);
				string[] campos = s.Split('|');
				if (campos.Length == 0)
					return null;

				SATRetorno retorno = new SATRetorno();

				switch (campos.Length)
				{ 
					// Full layout: the receipt as Base64 in field 6, then TimeStamp,
					// ChaveConsulta, ValorTotalCFe, CPFCNPJ and AssinaturaQRCODE in fields 7 to
					// 11.
					case 12:
						retorno.NumeroSessao = campos[0];
              			retorno.EEEEE = campos[1];
               			retorno.CCCC = campos[2];
               			retorno.Mensagem = campos[3];
               			retorno.Cod = campos[4];
						retorno.MensagemSefaz = campos[5];
						retorno.Arquivo_CF_e_SAT_base64 = campos[6];
						retorno.TimeStamp = campos[7];
						retorno.ChaveConsulta = campos[8];
						retorno.ValorTotalCFe = campos[9];
						retorno.CPFCNPJ = campos[10];
						retorno.AssinaturaQRCODE = campos[11];
						break;
					// In this layout CCCC sits at index 2, which shifts Mensagem to 3, Cod to 4
					// and MensagemSefaz to 5, one place later than in the five-field layout of the
					// other methods.
					case 6:
						retorno.NumeroSessao = campos[0];
						retorno.EEEEE = campos[1];
						retorno.CCCC = campos[2];
						retorno.Mensagem = campos[3];
						retorno.Cod = campos[4];
						retorno.MensagemSefaz = campos[5];
						break;
					// A string with no pipe splits into a single field, and that whole text goes
					// to MensagemSefaz.
					case 1: //RETORNO EM CASO DE EXCEÇÃO
						retorno.MensagemSefaz = campos[0];
						break;
					// Covers counts such as 2 to 5 and 7 to 11. A reply "x|y|z" sets EEEEE to "x"
					// and Mensagem to "y" and drops "z".
					default:
						retorno.EEEEE = campos[0];
						retorno.Mensagem = campos[1];
						break;
				}

				return retorno;
			}
			catch (Exception ex)
			{
				// Unlike the other methods, the message also embeds the inner exception's text, so
				// the log line shows the cause directly.
				string erro = "Erro no método EnviarDadosVenda. Msg Erro: " + ex.Message;
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}
		/// <summary>
		/// Parses the reply with the same count-based switch as EnviarDadosVenda, with identical
		/// positions for the 12, 6 and 1 field cases and the fallback. Changes to one layout should
		/// be mirrored in the other.
		/// </summary>
		public SATRetorno CancelarUltimaVenda(int numeroSessao, string codigoDeAtivacao, string chave , string dadosVenda)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.CancelarUltimaVenda(numeroSessao, codigoDeAtivacao, chave, dadosVenda);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] campos = s.Split('|');
				if (campos.Length == 0)
					return null;

				SATRetorno retorno = new SATRetorno();
				switch (campos.Length)
				{
					case 12:
						retorno.NumeroSessao = campos[0];
						retorno.EEEEE = campos[1];
						retorno.CCCC = campos[2];
						retorno.Mensagem = campos[3];
						retorno.Cod = campos[4];
						retorno.MensagemSefaz = campos[5];
						retorno.Arquivo_CF_e_SAT_base64 = campos[6];
						retorno.TimeStamp = campos[7];
						retorno.ChaveConsulta = campos[8];
						retorno.ValorTotalCFe = campos[9];
						retorno.CPFCNPJ = campos[10];
						retorno.AssinaturaQRCODE = campos[11];
						break;
					case 6:
						retorno.NumeroSessao = campos[0];
						retorno.EEEEE = campos[1];
						retorno.CCCC = campos[2];
						retorno.Mensagem = campos[3];
						retorno.Cod = campos[4];
						retorno.MensagemSefaz = campos[5];
						break;
					case 1:
						retorno.MensagemSefaz = campos[0];
						break;
					default:
						retorno.EEEEE = campos[0];
						retorno.Mensagem = campos[1];
						break;
				}

				return retorno;
			}
			catch (Exception ex)
			{
				string erro = "Erro no método CancelarUltimaVenda";
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}
		/// <summary>
		/// Takes only the session number and reads the common five-field layout.
		/// </summary>
		public SATRetorno ConsultarSAT(int numeroSessao)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.ConsultarSAT(numeroSessao);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] campos = s.Split('|');
				if (campos.Length == 0)
					return null;
				
				SATRetorno retorno = new SATRetorno();
				retorno.NumeroSessao = campos[0];
				retorno.EEEEE = campos[1];
				retorno.Mensagem = campos[2];
				retorno.Cod = campos[3];
				retorno.MensagemSefaz = campos[4];

				return retorno;
			}
			catch (Exception ex)
			{
				string erro = "Erro no método ConsultarSAT";
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}
		/// <summary>
		/// Ten fields is the full reply, with NumeroDocFiscal at 8 and ChaveConsulta at 9. Any
		/// other count uses the five-field layout, so a reply with fewer than five fields throws
		/// and is wrapped.
		/// </summary>
		public SATRetorno TesteFimAFim(int numeroSessao , string codigoDeAtivacao , string dadosVenda)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.TesteFimAFim(numeroSessao, codigoDeAtivacao, dadosVenda);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] campos = s.Split('|');
				if (campos.Length == 0)
					return null;

				SATRetorno retorno = new SATRetorno();
				// This layout has CCCC at index 2, so Mensagem moves to 3, unlike the fallback
				// branch below.
				if (campos.Length == 10)
				{
					retorno.NumeroSessao = campos[0];
					retorno.EEEEE = campos[1];
					retorno.CCCC = campos[2];
					retorno.Mensagem = campos[3];
					retorno.Cod = campos[4];
					retorno.MensagemSefaz = campos[5];
					retorno.Arquivo_CF_e_SAT_base64 = campos[6];
					retorno.TimeStamp = campos[7];
					retorno.NumeroDocFiscal = campos[8];
					retorno.ChaveConsulta = campos[9];
				}
				else
				{
					retorno.NumeroSessao = campos[0];
					retorno.EEEEE = campos[1];
					retorno.Mensagem = campos[2];
					retorno.Cod = campos[3];
					retorno.MensagemSefaz = campos[4];
				}


				return retorno;
			}
			catch (Exception ex)
			{
				string erro = "Erro no método TesteFimAFim";
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}
		/// <summary>
		/// dadosVenda is accepted for the interface but is not passed to the native call, which
		/// receives only the session and activation code.
		/// </summary>
		public SATRetorno ConsultarStatusOperacional(int numeroSessao , string codigoDeAtivacao , string dadosVenda)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.ConsultarStatusOperacional(numeroSessao, codigoDeAtivacao);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] campos = s.Split('|');
				if (campos.Length == 0)
					return null;
				
				SATRetorno retorno = new SATRetorno();
				// With six fields the extra sixth value goes to ConteudoRetorno, and the first
				// five keep the common positions.
				if (campos.Length == 6)
				{
					retorno.NumeroSessao = campos[0];
					retorno.EEEEE = campos[1];
					retorno.Mensagem = campos[2];
					retorno.Cod = campos[3];
					retorno.MensagemSefaz = campos[4];
					retorno.ConteudoRetorno = campos[5];
				}
				else
				{
					retorno.NumeroSessao = campos[0];
					retorno.EEEEE = campos[1];
					retorno.Mensagem = campos[2];
					retorno.Cod = campos[3];
					retorno.MensagemSefaz = campos[4];
				}

				return retorno;
			}
			catch (Exception ex)
			{
				string erro = "Erro no método ConsultarStatusOperacional";
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}
		/// <summary>
		/// conNumeroSessao is the session being queried and numeroSessao the one for this call. The
		/// reply is read with the common five-field layout.
		/// </summary>
		public SATRetorno ConsultarNumeroSessao(int numeroSessao , string codigoDeAtivacao , int conNumeroSessao)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.ConsultarNumeroSessao(numeroSessao, codigoDeAtivacao, conNumeroSessao);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] campos = s.Split('|');
				if (campos.Length == 0)
					return null;
				
				SATRetorno retorno = new SATRetorno();
				retorno.NumeroSessao = campos[0];
				retorno.EEEEE = campos[1];
				retorno.Mensagem = campos[2];
				retorno.Cod = campos[3];
				retorno.MensagemSefaz = campos[4];

				return retorno;
			}
			catch (Exception ex)
			{
				string erro = "Erro no método ConsultarNumeroSessao";
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}
		/// <summary>
		/// dadosConfiguracao is passed through untouched, and the reply uses the five-field layout.
		/// </summary>
		public SATRetorno ConfigurarInterfaceDeRede(int numeroSessao , string codigoDeAtivacao , string dadosConfiguracao)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.ConfigurarInterfaceDeRede(numeroSessao, codigoDeAtivacao, dadosConfiguracao);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] campos = s.Split('|');
				if (campos.Length == 0)
					return null;

				SATRetorno retorno = new SATRetorno();
				retorno.NumeroSessao = campos[0];
				retorno.EEEEE = campos[1];
				retorno.Mensagem = campos[2];
				retorno.Cod = campos[3];
				retorno.MensagemSefaz = campos[4];

				return retorno;
			}
			catch (Exception ex)
			{
				string erro = "Erro no método ConfigurarInterfaceDeRede";
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}
		/// <summary>
		/// Six fields means CCCC is present at index 2 and the rest shift by one. Any other count
		/// is read with the common five-field layout.
		/// </summary>
		public SATRetorno AssociarAssinatura(int numeroSessao , string codigoDeAtivacao , string CNPJDesenv , string assinaturaCNPJs)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.AssociarAssinatura(numeroSessao, codigoDeAtivacao, CNPJDesenv, assinaturaCNPJs);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] campos = s.Split('|');
				if (campos.Length == 0)
					return null;

				SATRetorno retorno = new SATRetorno();
				// Here the sixth field shifts the others rather than being appended, unlike the
				// six-field case in ExtrairLogs and ConsultarStatusOperacional.
				if (campos.Length == 6)
				{
					retorno.NumeroSessao = campos[0];
					retorno.EEEEE = campos[1];
					retorno.CCCC = campos[2];
					retorno.Mensagem = campos[3];
					retorno.Cod = campos[4];
					retorno.MensagemSefaz = campos[5];
				}
				else
				{
					retorno.NumeroSessao = campos[0];
					retorno.EEEEE = campos[1];
					retorno.Mensagem = campos[2];
					retorno.Cod = campos[3];
					retorno.MensagemSefaz = campos[4];
				}

				return retorno;
			}
			catch (Exception ex)
			{
				string erro = "Erro no método AssociarAssinatura";
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}
		/// <summary>
		/// Reads the common five-field layout and ignores any further fields.
		/// </summary>
		public SATRetorno AtualizarSoftwareSAT(int numeroSessao , string codigoDeAtivacao)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.AtualizarSoftwareSAT(numeroSessao, codigoDeAtivacao);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] campos = s.Split('|');
				if (campos.Length == 0)
					return null;

				SATRetorno retorno = new SATRetorno();
				retorno.NumeroSessao = campos[0];
				retorno.EEEEE = campos[1];
				retorno.Mensagem = campos[2];
				retorno.Cod = campos[3];
				retorno.MensagemSefaz = campos[4];

				return retorno;
			}
			catch (Exception ex)
			{
				string erro = "Erro no método AtualizarSoftwareSAT";
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}
		/// <summary>
		/// A sixth field, when present, holds the log content and is stored in
		/// Arquivo_CF_e_SAT_base64, a property shared with the sale reply.
		/// </summary>
		public SATRetorno ExtrairLogs(int numeroSessao , string codigoDeAtivacao)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.ExtrairLogs(numeroSessao, codigoDeAtivacao);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] campos = s.Split('|');
				if (campos.Length == 0)
					return null;

				SATRetorno retorno = new SATRetorno();
				// The first five positions are the same in both branches, so only the trailing
				// field differs.
				if (campos.Length == 6)
				{
					retorno.NumeroSessao = campos[0];
					retorno.EEEEE = campos[1];
					retorno.Mensagem = campos[2];
					retorno.Cod = campos[3];
					retorno.MensagemSefaz = campos[4];
					retorno.Arquivo_CF_e_SAT_base64 = campos[5];
				}
				else
				{
					retorno.NumeroSessao = campos[0];
					retorno.EEEEE = campos[1];
					retorno.Mensagem = campos[2];
					retorno.Cod = campos[3];
					retorno.MensagemSefaz = campos[4];
				}

				return retorno;
			}
			catch (Exception ex)
			{
				string erro = "Erro no método ExtrairLogs";
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}
		/// <summary>
		/// Same call shape and five-field parsing as DesbloquearSAT.
		/// </summary>
		public SATRetorno BloquearSAT(int numeroSessao , string codigoDeAtivacao )
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.BloquearSAT(numeroSessao, codigoDeAtivacao);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] campos = s.Split('|');
				if (campos.Length == 0)
					return null;

				SATRetorno retorno = new SATRetorno();
				retorno.NumeroSessao = campos[0];
				retorno.EEEEE = campos[1];
				retorno.Mensagem = campos[2];
				retorno.Cod = campos[3];
				retorno.MensagemSefaz = campos[4];

				return retorno;
			}
			catch (Exception ex)
			{
				string erro = "Erro no método BloquearSAT";
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}
		/// <summary>
		/// Mirrors BloquearSAT, differing only in the native entry point.
		/// </summary>
		public SATRetorno DesbloquearSAT(int numeroSessao , string codigoDeAtivacao)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.DesbloquearSAT(numeroSessao, codigoDeAtivacao);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] campos = s.Split('|');
				if (campos.Length == 0)
					return null;
				
				SATRetorno retorno = new SATRetorno();
				retorno.NumeroSessao = campos[0];
				retorno.EEEEE = campos[1];
				retorno.Mensagem = campos[2];
				retorno.Cod = campos[3];
				retorno.MensagemSefaz = campos[4];

				return retorno;
			}
			catch (Exception ex)
			{
				string erro = "Erro no método DesbloquearSAT";
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}
		/// <summary>
		/// opcao, novoCodigo and confNovoCodigo are passed through unchecked, so the native side
		/// decides how they are validated. The reply uses the five-field layout.
		/// </summary>
		public SATRetorno TrocarCodigoDeAtivacao(int numeroSessao , string codigoDeAtivacao , int opcao , string novoCodigo , string confNovoCodigo)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.TrocarCodigoDeAtivacao(numeroSessao,codigoDeAtivacao,opcao,novoCodigo,confNovoCodigo);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] campos = s.Split('|');
				if (campos.Length == 0)
					return null;

				SATRetorno retorno = new SATRetorno();
				retorno.NumeroSessao = campos[0];
				retorno.EEEEE = campos[1];
				retorno.Mensagem = campos[2];
				retorno.Cod = campos[3];
				retorno.MensagemSefaz = campos[4];

				return retorno;
			}
			catch (Exception ex)
			{
				string erro = "Erro no método TrocarCodigoDeAtivacao";
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}

		
	}
}
