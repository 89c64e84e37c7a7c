/*
 * Implements ISat over the native DLL_SatTanca functions. Each method hands its arguments to the
 * matching native call, reads the returned pointer as an ANSI string and splits it on '|' into
 * positional fields copied into a new SATRetorno. Which positions are read depends on how many
 * pieces came back, so one property can sit at different positions in different methods or answer
 * shapes. Each method logs any exception to the file log under its own name and rethrows it as
 * SATHelperException with the original inside. No state is kept between calls.
 */
using System;
using System.Runtime.InteropServices;
using Lansazo.Framework.Util;
using QuariMex.BO.SAT.SatFacede;
using FileLog = LorbeDex.FileLogPelvotia;

namespace QuariMex.BO.SAT
{
    public class SatTanca : ISat
    {

		/// <summary>
		/// Casts the enum to its integer value for the native call. The answer has five fixed
		/// fields and an optional sixth stored as CSR: "1|2|3|4|5|6" gives six pieces and CSR "6",
		/// while a five-piece answer leaves CSR unset.
		/// </summary>
		public SATRetorno AtivarSAT(int numeroSessao, TipoSubComando tipoSubComando, string codigoDeAtivacao, string cnpj, int cUF)
		{
			try
			{
				int subComando = (int)tipoSubComando;
											   

				IntPtr retorno = DLL_SatTanca.AtivarSAT(numeroSessao, subComando, codigoDeAtivacao, cnpj, cUF);

				// PtrToStringAnsi copies the native text up to its terminating null into a managed
				// string; a zero pointer yields null, and the Split below then throws inside the
				// try, ending in SATHelperException.
				string retornoDll = Marshal.PtrToStringAnsi(retorno);

				// Split keeps empty pieces, so two adjacent pipes still take a position and later
				// fields stay aligned; an answer with fewer than five pieces throws
				// IndexOutOfRangeException on the reads below.
				string[] listaRetorno = retornoDll.Split('|');

				if (listaRetorno.Length == 0)
					return null;

				SATRetorno satRetorno = new SATRetorno();

				// Positions are fixed for this call: 0 session, 1 EEEEE, 2 Mensagem, 3 Cod, 4
				// MensagemSefaz.
				satRetorno.NumeroSessao = listaRetorno[0];
				satRetorno.EEEEE = listaRetorno[1];
				satRetorno.Mensagem = listaRetorno[2];
				satRetorno.Cod = listaRetorno[3];
				satRetorno.MensagemSefaz = listaRetorno[4];
				if (listaRetorno.Length > 5)
					satRetorno.CSR = listaRetorno[5];
				return satRetorno;
			}
			catch (Exception ex)
			{
				// Each catch builds a fixed message naming its method, and FileLog records the
				// exception before it is rethrown, so the log entry exists even if the caller
				// ignores the wrapper.
				var mensagemErro = "Erro no método AtivarSAT";
				FileLog.GravarLog(ex, mensagemErro);
				// The wrapper keeps the original as InnerException, so the native or parsing error
				// stays reachable by callers.
				throw new SATHelperException(mensagemErro, ex);

			}
		}

		/// <summary>
		/// Same five-field layout as ConsultarSAT; any pieces beyond the fifth are ignored.
		/// </summary>
		public SATRetorno ComunicarCertificadoICPBRASIL(int numeroSessao, string codigoDeAtivacao, string certificado)
		{
			try
			{
				IntPtr retorno = DLL_SatTanca.ComunicarCertificadoICPBRASIL(numeroSessao, codigoDeAtivacao, certificado);

				string retornoDll = Marshal.PtrToStringAnsi(retorno);

				string[] listaRetorno = retornoDll.Split('|');

				if (listaRetorno.Length == 0)
					return null;

				SATRetorno satRetorno = new SATRetorno();

				satRetorno.NumeroSessao = listaRetorno[0];
				satRetorno.EEEEE = listaRetorno[1];
				satRetorno.Mensagem = listaRetorno[2];
				satRetorno.Cod = listaRetorno[3];
				satRetorno.MensagemSefaz = listaRetorno[4];

				return satRetorno;
			}
			catch (Exception ex)
			{
				var mensagemErro = "Erro no método ComunicarCertificadoICPBRASIL";
				FileLog.GravarLog(ex, mensagemErro);
				throw new SATHelperException(mensagemErro, ex);

			}
		}

		/// <summary>
		/// The layout is chosen by piece count. Twelve pieces fill the full sale answer, including
		/// the Base64 CF-e, timestamp, key, total, CPF/CNPJ and QR signature. Six fill only the
		/// header with CCCC. Any other count is read as a two-field answer, EEEEE first and
		/// Mensagem second.
		/// </summary>
		public SATRetorno EnviarDadosVenda(int numeroSessao, string codigoDeAtivacao, string dadosVenda, int idNfe)
		{
			try
			{
				IntPtr retorno = DLL_SatTanca.EnviarDadosVenda(numeroSessao, codigoDeAtivacao, dadosVenda);

				string retornoDll = Marshal.PtrToStringAnsi(retorno);

				string[] listaRetorno = retornoDll.Split('|');

				if (listaRetorno.Length == 0)
					return null;

				SATRetorno satRetorno = new SATRetorno();
				// For example, "A|B" has two pieces and sets only EEEEE = "A" and Mensagem = "B",
				// leaving NumeroSessao null. A single piece throws on index 1 and is wrapped
				// below.
				switch (listaRetorno.Length)
				{
					//Venda autorizada pra envar ao SEFAZ
					case 12:
						satRetorno.NumeroSessao = listaRetorno[0];
						satRetorno.EEEEE = listaRetorno[1];
						satRetorno.CCCC = listaRetorno[2];
						satRetorno.Mensagem = listaRetorno[3];
						satRetorno.Cod = listaRetorno[4];
						satRetorno.MensagemSefaz = listaRetorno[5];
						satRetorno.Arquivo_CF_e_SAT_base64 = listaRetorno[6];
						satRetorno.TimeStamp = listaRetorno[7];
						satRetorno.ChaveConsulta = listaRetorno[8];
						satRetorno.ValorTotalCFe = listaRetorno[9];
						satRetorno.CPFCNPJ = listaRetorno[10];
						satRetorno.AssinaturaQRCODE = listaRetorno[11];
						break;
					//Venda rejeitada por algum motivo
					case 6:
						satRetorno.NumeroSessao = listaRetorno[0];
						satRetorno.EEEEE = listaRetorno[1];
						satRetorno.CCCC = listaRetorno[2];
						satRetorno.Mensagem = listaRetorno[3];
						satRetorno.Cod = listaRetorno[4];
						satRetorno.MensagemSefaz = listaRetorno[5];

						break;
					//Quando essa DLL não conectar com o sistema do SAT a mensagem é diferente, pois essa DLL não conecta o SAT
					default:
						satRetorno.EEEEE = listaRetorno[0];
						satRetorno.Mensagem = listaRetorno[1];
						break;
						
				}



				return satRetorno;

			}
			catch (Exception ex)
			{
				// Unlike the other methods, this message also carries the inner exception's text,
				// both in the log and in the wrapper.
				var mensagemErro = "Erro no método EnviarDadosVenda. Msg Erro: " + ex.Message;
				FileLog.GravarLog(ex, mensagemErro);
				throw new SATHelperException(mensagemErro, ex);

			}
		}

		/// <summary>
		/// Parses with the same three shapes as EnviarDadosVenda: twelve pieces, six pieces, or any
		/// other count read as two fields. chave and dadosVenda go to the native call unchanged.
		/// </summary>
		public SATRetorno CancelarUltimaVenda(int numeroSessao, string codigoDeAtivacao, string chave, string dadosVenda)
		{
			try
			{
				IntPtr retorno = DLL_SatTanca.CancelarUltimaVenda(numeroSessao, codigoDeAtivacao, chave, dadosVenda);

				string retornoDll = Marshal.PtrToStringAnsi(retorno);

				string[] listaRetorno = retornoDll.Split('|');

				if (listaRetorno.Length == 0)
					return null;

				// A twelve-piece cancellation answer carries its own Base64 CF-e, timestamp and
				// key, which CancelamentoSat.ProcessarRetorno copies into the Sat_Can_ fields.
				SATRetorno satRetorno = new SATRetorno();
				switch (listaRetorno.Length)
				{
					case 12:
						satRetorno.NumeroSessao = listaRetorno[0];
						satRetorno.EEEEE = listaRetorno[1];
						satRetorno.CCCC = listaRetorno[2];
						satRetorno.Mensagem = listaRetorno[3];
						satRetorno.Cod = listaRetorno[4];
						satRetorno.MensagemSefaz = listaRetorno[5];
						satRetorno.Arquivo_CF_e_SAT_base64 = listaRetorno[6];
						satRetorno.TimeStamp = listaRetorno[7];
						satRetorno.ChaveConsulta = listaRetorno[8];
						satRetorno.ValorTotalCFe = listaRetorno[9];
						satRetorno.CPFCNPJ = listaRetorno[10];
						satRetorno.AssinaturaQRCODE = listaRetorno[11];
						break;
					case 6:
						satRetorno.NumeroSessao = listaRetorno[0];
						satRetorno.EEEEE = listaRetorno[1];
						satRetorno.CCCC = listaRetorno[2];
						satRetorno.Mensagem = listaRetorno[3];
						satRetorno.Cod = listaRetorno[4];
						satRetorno.MensagemSefaz = listaRetorno[5];
						break;
					default:
						satRetorno.EEEEE = listaRetorno[0];
						satRetorno.Mensagem = listaRetorno[1];
						break;

				}
				return satRetorno;
			}
			catch (Exception ex)
			{
				var mensagemErro = "Erro no método CancelarUltimaVenda";
				FileLog.GravarLog(ex, mensagemErro);
				throw new SATHelperException(mensagemErro, ex);

			}
		}

		/// <summary>
		/// Takes only a session number and reads the common five-field layout without CCCC.
		/// </summary>
		public SATRetorno ConsultarSAT(int numeroSessao)
		{
			try
			{
				IntPtr retorno = DLL_SatTanca.ConsultarSAT(numeroSessao);

				string retornoDll = Marshal.PtrToStringAnsi(retorno);

				string[] listaRetorno = retornoDll.Split('|');

				if (listaRetorno.Length == 0)
					return null;

				SATRetorno satRetorno = new SATRetorno();

				satRetorno.NumeroSessao = listaRetorno[0];
				satRetorno.EEEEE = listaRetorno[1];
				satRetorno.Mensagem = listaRetorno[2];
				satRetorno.Cod = listaRetorno[3];
				satRetorno.MensagemSefaz = listaRetorno[4];

				return satRetorno;
			}
			catch (Exception ex)
			{
				var mensagemErro = "Erro no método ConsultarSAT";
				FileLog.GravarLog(ex, mensagemErro);
				throw new SATHelperException(mensagemErro, ex);

			}
		}

		/// <summary>
		/// Exactly ten pieces select the full layout, which puts NumeroDocFiscal at position 8 and
		/// ChaveConsulta at 9, unlike the twelve-piece sale answer where the key sits at 8; every
		/// other count uses the five-field layout without CCCC.
		/// </summary>
		public SATRetorno TesteFimAFim(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
		{
			try
			{
				IntPtr retorno = DLL_SatTanca.TesteFimAFim(numeroSessao, codigoDeAtivacao, dadosVenda);

				string retornoDll = Marshal.PtrToStringAnsi(retorno);

				string[] listaRetorno = retornoDll.Split('|');

				if (listaRetorno.Length == 0)
					return null;

				SATRetorno satRetorno = new SATRetorno();
				if (listaRetorno.Length == 10)
				{
					satRetorno.NumeroSessao = listaRetorno[0];
					satRetorno.EEEEE = listaRetorno[1];
					satRetorno.CCCC = listaRetorno[2];
					satRetorno.Mensagem = listaRetorno[3];
					satRetorno.Cod = listaRetorno[4];
					satRetorno.MensagemSefaz = listaRetorno[5];
					satRetorno.Arquivo_CF_e_SAT_base64 = listaRetorno[6];
					satRetorno.TimeStamp = listaRetorno[7];
					satRetorno.NumeroDocFiscal = listaRetorno[8];
					satRetorno.ChaveConsulta = listaRetorno[9];
				}
				else
				{
					satRetorno.NumeroSessao = listaRetorno[0];
					satRetorno.EEEEE = listaRetorno[1];
					satRetorno.Mensagem = listaRetorno[2];
					satRetorno.Cod = listaRetorno[3];
					satRetorno.MensagemSefaz = listaRetorno[4];
				}

				return satRetorno;
			}
			catch (Exception ex)
			{
				var mensagemErro = "Erro no método TesteFimAFim";
				FileLog.GravarLog(ex, mensagemErro);
				throw new SATHelperException(mensagemErro, ex);

			}
		}
		 
		/// <summary>
		/// Six pieces add ConteudoRetorno as the sixth field; the first five are read the same way
		/// in both branches, so only that extra field differs.
		/// </summary>
		public SATRetorno ConsultarStatusOperacional(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
		{
			try
			{ 
				IntPtr retorno = DLL_SatTanca.ConsultarStatusOperacional(numeroSessao, codigoDeAtivacao, dadosVenda);

				string retornoDll = Marshal.PtrToStringAnsi(retorno);

				string[] listaRetorno = retornoDll.Split('|');

				if (listaRetorno.Length == 0)
					return null;

				SATRetorno satRetorno = new SATRetorno();
				if (listaRetorno.Length == 6)
				{
					satRetorno.NumeroSessao = listaRetorno[0];
					satRetorno.EEEEE = listaRetorno[1];
					satRetorno.Mensagem = listaRetorno[2];
					satRetorno.Cod = listaRetorno[3];
					satRetorno.MensagemSefaz = listaRetorno[4];
					satRetorno.ConteudoRetorno = listaRetorno[5];
				}
				else
				{
					satRetorno.NumeroSessao = listaRetorno[0];
					satRetorno.EEEEE = listaRetorno[1];
					satRetorno.Mensagem = listaRetorno[2];
					satRetorno.Cod = listaRetorno[3];
					satRetorno.MensagemSefaz = listaRetorno[4];
				} 

				return satRetorno;
			}
			catch (Exception ex)
			{
				var mensagemErro = "Erro no método ConsultarStatusOperacional";
				FileLog.GravarLog(ex, mensagemErro);
				throw new SATHelperException(mensagemErro, ex);
			}
		}

		/// <summary>
		/// Both session numbers reach the native call, numeroSessao first and conNumeroSessao
		/// third; the answer is read with the five-field layout.
		/// </summary>
		public SATRetorno ConsultarNumeroSessao(int numeroSessao, string codigoDeAtivacao, int conNumeroSessao)
		{
			try
			{
				IntPtr retorno = DLL_SatTanca.ConsultarNumeroSessao(numeroSessao, codigoDeAtivacao, conNumeroSessao);

				string retornoDll = Marshal.PtrToStringAnsi(retorno);

				string[] listaRetorno = retornoDll.Split('|');

				if (listaRetorno.Length == 0)
					return null;

				SATRetorno satRetorno = new SATRetorno();

				satRetorno.NumeroSessao = listaRetorno[0];
				satRetorno.EEEEE = listaRetorno[1];
				satRetorno.Mensagem = listaRetorno[2];
				satRetorno.Cod = listaRetorno[3];
				satRetorno.MensagemSefaz = listaRetorno[4];

				return satRetorno;
			}
			catch (Exception ex)
			{
				var mensagemErro = "Erro no método ConsultarNumeroSessao";
				FileLog.GravarLog(ex, mensagemErro);
				throw new SATHelperException(mensagemErro, ex);							
			}
		}
		 
		/// <summary>
		/// dadosConfiguracao is passed unchanged to the native call; the answer uses the five-field
		/// layout.
		/// </summary>
		public SATRetorno ConfigurarInterfaceDeRede(int numeroSessao, string codigoDeAtivacao, string dadosConfiguracao)
		{
			try
			{
				IntPtr retorno = DLL_SatTanca.ConfigurarInterfaceDeRede(numeroSessao, codigoDeAtivacao, dadosConfiguracao);

				string retornoDll = Marshal.PtrToStringAnsi(retorno);

				string[] listaRetorno = retornoDll.Split('|');

				if (listaRetorno.Length == 0)
					return null;

				SATRetorno satRetorno = new SATRetorno();

				satRetorno.NumeroSessao = listaRetorno[0];
				satRetorno.EEEEE = listaRetorno[1];
				satRetorno.Mensagem = listaRetorno[2];
				satRetorno.Cod = listaRetorno[3];
				satRetorno.MensagemSefaz = listaRetorno[4];

				return satRetorno;
			}
			catch (Exception ex)
			{
				var mensagemErro = "Erro no método ConfigurarInterfaceDeRede";
				FileLog.GravarLog(ex, mensagemErro);
				throw new SATHelperException(mensagemErro, ex);
			}
		}

		/// <summary>
		/// CNPJDesenv and assinaturaCNPJs go to the native call as given; AssociarAssinaturaSat
		/// supplies the signature as Base64 text.
		/// </summary>
		public SATRetorno AssociarAssinatura(int numeroSessao, string codigoDeAtivacao, string CNPJDesenv, string assinaturaCNPJs)
		{
			try
			{
				IntPtr retorno = DLL_SatTanca.AssociarAssinatura(numeroSessao, codigoDeAtivacao, CNPJDesenv, assinaturaCNPJs);

				string retornoDll = Marshal.PtrToStringAnsi(retorno);

				string[] listaRetorno = retornoDll.Split('|');

				if (listaRetorno.Length == 0)
					return null;

				SATRetorno satRetorno = new SATRetorno();

				// With six pieces CCCC sits at position 2 and pushes Mensagem, Cod and
				// MensagemSefaz one place right. Any other count uses the five-field layout, so a
				// six-piece and a five-piece answer put Mensagem at different positions.
				if (listaRetorno.Length == 6)
				{ 
					satRetorno.NumeroSessao = listaRetorno[0];
					satRetorno.EEEEE = listaRetorno[1];
					satRetorno.CCCC = listaRetorno[2];
					satRetorno.Mensagem = listaRetorno[3];
					satRetorno.Cod = listaRetorno[4];
					satRetorno.MensagemSefaz = listaRetorno[5];
				}
				else
				{
					satRetorno.NumeroSessao = listaRetorno[0];
					satRetorno.EEEEE = listaRetorno[1];
					satRetorno.Mensagem = listaRetorno[2];
					satRetorno.Cod = listaRetorno[3];
					satRetorno.MensagemSefaz = listaRetorno[4];
				}


				return satRetorno;
			}
			catch (Exception ex)
			{

				var mensagemErro = "Erro no método AssociarAssinatura";
				FileLog.GravarLog(ex, mensagemErro);
				throw new SATHelperException(mensagemErro, ex);
			}
		}

		/// <summary>
		/// Five-field layout only; extra pieces are ignored.
		/// </summary>
		public SATRetorno AtualizarSoftwareSAT(int numeroSessao, string codigoDeAtivacao)
		{
			try
			{
				IntPtr retorno = DLL_SatTanca.AtualizarSoftwareSAT(numeroSessao, codigoDeAtivacao);

				string retornoDll = Marshal.PtrToStringAnsi(retorno);

				string[] listaRetorno = retornoDll.Split('|');

				if (listaRetorno.Length == 0)
					return null;

				SATRetorno satRetorno = new SATRetorno();

				satRetorno.NumeroSessao = listaRetorno[0];
				satRetorno.EEEEE = listaRetorno[1];
				satRetorno.Mensagem = listaRetorno[2];
				satRetorno.Cod = listaRetorno[3];
				satRetorno.MensagemSefaz = listaRetorno[4];

				return satRetorno;
			}
			catch (Exception ex)
			{
				var mensagemErro = "Erro no método AtualizarSoftwareSAT";
				FileLog.GravarLog(ex, mensagemErro);
				throw new SATHelperException(mensagemErro, ex);

			}
		}
		 
		/// <summary>
		/// A six-piece answer stores its sixth field in Arquivo_CF_e_SAT_base64 with no CCCC shift,
		/// so here that property holds this call's extra field rather than a sale's CF-e.
		/// </summary>
		public SATRetorno ExtrairLogs(int numeroSessao, string codigoDeAtivacao)
		{
			try
			{
				IntPtr retorno = DLL_SatTanca.ExtrairLogs(numeroSessao, codigoDeAtivacao);

				string retornoDll = Marshal.PtrToStringAnsi(retorno);

				string[] listaRetorno = retornoDll.Split('|');

				if (listaRetorno.Length == 0)
					return null;

				SATRetorno satRetorno = new SATRetorno();

				if (listaRetorno.Length == 6)
				{ 
					satRetorno.NumeroSessao = listaRetorno[0];
					satRetorno.EEEEE = listaRetorno[1];
					satRetorno.Mensagem = listaRetorno[2];
					satRetorno.Cod = listaRetorno[3];
					satRetorno.MensagemSefaz = listaRetorno[4];
					satRetorno.Arquivo_CF_e_SAT_base64 = listaRetorno[5];
				}
				else
				{
					satRetorno.NumeroSessao = listaRetorno[0];
					satRetorno.EEEEE = listaRetorno[1];
					satRetorno.Mensagem = listaRetorno[2];
					satRetorno.Cod = listaRetorno[3];
					satRetorno.MensagemSefaz = listaRetorno[4];
				}

				return satRetorno;
			}
			catch (Exception ex)
			{
				var mensagemErro = "Erro no método ExtrairLogs";
				FileLog.GravarLog(ex, mensagemErro);
				throw new SATHelperException(mensagemErro, ex);
			}
		}

		/// <summary>
		/// Sends only the session and the code, then reads the five-field layout and ignores any
		/// further pieces.
		/// </summary>
		public SATRetorno BloquearSAT(int numeroSessao, string codigoDeAtivacao)
		{
			try
			{
				IntPtr retorno = DLL_SatTanca.BloquearSAT(numeroSessao, codigoDeAtivacao);

				string retornoDll = Marshal.PtrToStringAnsi(retorno);

				string[] listaRetorno = retornoDll.Split('|');

				if (listaRetorno.Length == 0)
					return null;

				SATRetorno satRetorno = new SATRetorno();

				satRetorno.NumeroSessao = listaRetorno[0];
				satRetorno.EEEEE = listaRetorno[1];
				satRetorno.Mensagem = listaRetorno[2];
				satRetorno.Cod = listaRetorno[3];
				satRetorno.MensagemSefaz = listaRetorno[4];

				return satRetorno;
			}
			catch (Exception ex)
			{
				var mensagemErro = "Erro no método BloquearSAT";
				FileLog.GravarLog(ex, mensagemErro);
				throw new SATHelperException(mensagemErro, ex);
			}
		}

		/// <summary>
		/// Same shape as BloquearSAT: two arguments out, five fields read back.
		/// </summary>
		public SATRetorno DesbloquearSAT(int numeroSessao, string codigoDeAtivacao)
		{
			try
			{
				IntPtr retorno = DLL_SatTanca.DesbloquearSAT(numeroSessao, codigoDeAtivacao);

				string retornoDll = Marshal.PtrToStringAnsi(retorno);

				string[] listaRetorno = retornoDll.Split('|');

				if (listaRetorno.Length == 0)
					return null;

				SATRetorno satRetorno = new SATRetorno();

				satRetorno.NumeroSessao = listaRetorno[0];
				satRetorno.EEEEE = listaRetorno[1];
				satRetorno.Mensagem = listaRetorno[2];
				satRetorno.Cod = listaRetorno[3];
				satRetorno.MensagemSefaz = listaRetorno[4];

				return satRetorno;

			}
			catch (Exception ex)
			{
				var mensagemErro = "Erro no método DesbloquearSAT";
				FileLog.GravarLog(ex, mensagemErro);
				throw new SATHelperException(mensagemErro, ex);

			}
		}

		/// <summary>
		/// The two new-code strings are not compared here; opcao, novoCodigo and confNovoCodigo all
		/// go to the native call unchanged.
		/// </summary>
		public SATRetorno TrocarCodigoDeAtivacao(int numeroSessao, string codigoDeAtivacao, int opcao, string novoCodigo, string confNovoCodigo)
		{
			try
			{
				IntPtr retorno = DLL_SatTanca.TrocarCodigoDeAtivacao(numeroSessao, codigoDeAtivacao, opcao, novoCodigo, confNovoCodigo);

				string retornoDll = Marshal.PtrToStringAnsi(retorno);

				string[] listaRetorno = retornoDll.Split('|');

				if (listaRetorno.Length == 0)
					return null;

				SATRetorno satRetorno = new SATRetorno();

				satRetorno.NumeroSessao = listaRetorno[0];
				satRetorno.EEEEE = listaRetorno[1];
				satRetorno.Mensagem = listaRetorno[2];
				satRetorno.Cod = listaRetorno[3];
				satRetorno.MensagemSefaz = listaRetorno[4];

				return satRetorno;
			}
			catch (Exception ex)
			{
				var mensagemErro = "Erro no método TrocarCodigoDeAtivacao";
				FileLog.GravarLog(ex, mensagemErro);
				throw new SATHelperException(mensagemErro, ex);			
			}
		}

		 

	}

    
}
