using QuariMex.BO.SAT;
using QuariMex.BO.SAT.SatFacede;
using System;
using System.Runtime.InteropServices;
using LorbeDex;

namespace QuariMex.BO.SAT
{
	public class SatElgin:ISat
	{
		public SATRetorno AtivarSAT( int numeroSessao, TipoSubComando tipoSubComando, string codigoDeAtivacao , string cnpj , int cUF)
		{
			try
			{
				int e = (int)tipoSubComando;
				IntPtr ptr = DLL_SatElgin.AtivarSAT(numeroSessao, e, codigoDeAtivacao, cnpj, cUF);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] as_ = s.Split('|');
				if (as_.Length == 0)
					return null;

				SATRetorno retorno = new SATRetorno();
				retorno.NumeroSessao = as_[0];
				retorno.EEEEE = as_[1];
				retorno.Mensagem = as_[2];
				retorno.Cod = as_[3];
				retorno.MensagemSefaz = as_[4];
				retorno.CSR = as_.Length > 5 ? as_[5] : null;			
				return retorno;

			}
			catch (Exception ex)
			{
				string erro = "Erro no método AtivarSAT";
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}
		public SATRetorno ComunicarCertificadoICPBRASIL(int numeroSessao, string codigoDeAtivacao , string certificado)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.ComunicarCertificadoICPBRASIL(numeroSessao, codigoDeAtivacao, certificado);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] as1 = s.Split('|');
				if (as1.Length == 0)
					return null;

				SATRetorno retorno = new SATRetorno();
				retorno.NumeroSessao = as1[0];
				retorno.EEEEE = as1[1];
				retorno.Mensagem = as1[2];
				retorno.Cod = as1[3];
				retorno.MensagemSefaz = as1[4];
				return retorno;
			}
			catch (Exception ex)
			{
				string erro = "Erro no método ComunicarCertificadoICPBRASIL";
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}
		public SATRetorno EnviarDadosVenda(int numeroSessao, string codigoDeAtivacao, string dadosVenda,int idNfe)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.EnviarDadosVenda(numeroSessao, codigoDeAtivacao, dadosVenda);
				string s = Marshal.PtrToStringAnsi(ptr);
				FileLogPelvotia.GravarLog(s);
				string[] as1 = s.Split('|');
				if (as1.Length == 0)
					return null;

				SATRetorno retorno = new SATRetorno();

				switch (as1.Length)
				{ 
					case 12:
						retorno.NumeroSessao = as1[0];
              			retorno.EEEEE = as1[1];
               			retorno.CCCC = as1[2];
               			retorno.Mensagem = as1[3];
               			retorno.Cod = as1[4];
						retorno.MensagemSefaz = as1[5];
						retorno.Arquivo_CF_e_SAT_base64 = as1[6];
						retorno.TimeStamp = as1[7];
						retorno.ChaveConsulta = as1[8];
						retorno.ValorTotalCFe = as1[9];
						retorno.CPFCNPJ = as1[10];
						retorno.AssinaturaQRCODE = as1[11];
						break;
					case 6:
						retorno.NumeroSessao = as1[0];
						retorno.EEEEE = as1[1];
						retorno.CCCC = as1[2];
						retorno.Mensagem = as1[3];
						retorno.Cod = as1[4];
						retorno.MensagemSefaz = as1[5];
						break;
					case 1: //RETORNO EM CASO DE EXCEÇÃO
						retorno.MensagemSefaz = as1[0];
						break;
					default:
						retorno.EEEEE = as1[0];
						retorno.Mensagem = as1[1];
						break;
				}

				return retorno;
			}
			catch (Exception ex)
			{
				string erro = "Erro no método EnviarDadosVenda. Msg Erro: " + ex.Message;
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}
		public SATRetorno CancelarUltimaVenda(int numeroSessao, string codigoDeAtivacao, string chave , string dadosVenda)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.CancelarUltimaVenda(numeroSessao, codigoDeAtivacao, chave, dadosVenda);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] as1 = s.Split('|');
				if (as1.Length == 0)
					return null;

				SATRetorno retorno = new SATRetorno();
				switch (as1.Length)
				{
					case 12:
						retorno.NumeroSessao = as1[0];
						retorno.EEEEE = as1[1];
						retorno.CCCC = as1[2];
						retorno.Mensagem = as1[3];
						retorno.Cod = as1[4];
						retorno.MensagemSefaz = as1[5];
						retorno.Arquivo_CF_e_SAT_base64 = as1[6];
						retorno.TimeStamp = as1[7];
						retorno.ChaveConsulta = as1[8];
						retorno.ValorTotalCFe = as1[9];
						retorno.CPFCNPJ = as1[10];
						retorno.AssinaturaQRCODE = as1[11];
						break;
					case 6:
						retorno.NumeroSessao = as1[0];
						retorno.EEEEE = as1[1];
						retorno.CCCC = as1[2];
						retorno.Mensagem = as1[3];
						retorno.Cod = as1[4];
						retorno.MensagemSefaz = as1[5];
						break;
					case 1:
						retorno.MensagemSefaz = as1[0];
						break;
					default:
						retorno.EEEEE = as1[0];
						retorno.Mensagem = as1[1];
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
		public SATRetorno ConsultarSAT(int numeroSessao)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.ConsultarSAT(numeroSessao);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] as1 = s.Split('|');
				if (as1.Length == 0)
					return null;
				
				SATRetorno retorno = new SATRetorno();
				retorno.NumeroSessao = as1[0];
				retorno.EEEEE = as1[1];
				retorno.Mensagem = as1[2];
				retorno.Cod = as1[3];
				retorno.MensagemSefaz = as1[4];

				return retorno;
			}
			catch (Exception ex)
			{
				string erro = "Erro no método ConsultarSAT";
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}
		public SATRetorno TesteFimAFim(int numeroSessao , string codigoDeAtivacao , string dadosVenda)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.TesteFimAFim(numeroSessao, codigoDeAtivacao, dadosVenda);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] as1 = s.Split('|');
				if (as1.Length == 0)
					return null;

				SATRetorno retorno = new SATRetorno();
				if (as1.Length == 10)
				{
					retorno.NumeroSessao = as1[0];
					retorno.EEEEE = as1[1];
					retorno.CCCC = as1[2];
					retorno.Mensagem = as1[3];
					retorno.Cod = as1[4];
					retorno.MensagemSefaz = as1[5];
					retorno.Arquivo_CF_e_SAT_base64 = as1[6];
					retorno.TimeStamp = as1[7];
					retorno.NumeroDocFiscal = as1[8];
					retorno.ChaveConsulta = as1[9];
				}
				else
				{
					retorno.NumeroSessao = as1[0];
					retorno.EEEEE = as1[1];
					retorno.Mensagem = as1[2];
					retorno.Cod = as1[3];
					retorno.MensagemSefaz = as1[4];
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
		public SATRetorno ConsultarStatusOperacional(int numeroSessao , string codigoDeAtivacao , string dadosVenda)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.ConsultarStatusOperacional(numeroSessao, codigoDeAtivacao);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] as1 = s.Split('|');
				if (as1.Length == 0)
					return null;
				
				SATRetorno retorno = new SATRetorno();
				if (as1.Length == 6)
				{
					retorno.NumeroSessao = as1[0];
					retorno.EEEEE = as1[1];
					retorno.Mensagem = as1[2];
					retorno.Cod = as1[3];
					retorno.MensagemSefaz = as1[4];
					retorno.ConteudoRetorno = as1[5];
				}
				else
				{
					retorno.NumeroSessao = as1[0];
					retorno.EEEEE = as1[1];
					retorno.Mensagem = as1[2];
					retorno.Cod = as1[3];
					retorno.MensagemSefaz = as1[4];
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
		public SATRetorno ConsultarNumeroSessao(int numeroSessao , string codigoDeAtivacao , int conNumeroSessao)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.ConsultarNumeroSessao(numeroSessao, codigoDeAtivacao, conNumeroSessao);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] as1 = s.Split('|');
				if (as1.Length == 0)
					return null;
				
				SATRetorno retorno = new SATRetorno();
				retorno.NumeroSessao = as1[0];
				retorno.EEEEE = as1[1];
				retorno.Mensagem = as1[2];
				retorno.Cod = as1[3];
				retorno.MensagemSefaz = as1[4];

				return retorno;
			}
			catch (Exception ex)
			{
				string erro = "Erro no método ConsultarNumeroSessao";
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}
		public SATRetorno ConfigurarInterfaceDeRede(int numeroSessao , string codigoDeAtivacao , string dadosConfiguracao)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.ConfigurarInterfaceDeRede(numeroSessao, codigoDeAtivacao, dadosConfiguracao);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] as1 = s.Split('|');
				if (as1.Length == 0)
					return null;

				SATRetorno retorno = new SATRetorno();
				retorno.NumeroSessao = as1[0];
				retorno.EEEEE = as1[1];
				retorno.Mensagem = as1[2];
				retorno.Cod = as1[3];
				retorno.MensagemSefaz = as1[4];

				return retorno;
			}
			catch (Exception ex)
			{
				string erro = "Erro no método ConfigurarInterfaceDeRede";
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}
		public SATRetorno AssociarAssinatura(int numeroSessao , string codigoDeAtivacao , string CNPJDesenv , string assinaturaCNPJs)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.AssociarAssinatura(numeroSessao, codigoDeAtivacao, CNPJDesenv, assinaturaCNPJs);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] as1 = s.Split('|');
				if (as1.Length == 0)
					return null;

				SATRetorno retorno = new SATRetorno();
				if (as1.Length == 6)
				{
					retorno.NumeroSessao = as1[0];
					retorno.EEEEE = as1[1];
					retorno.CCCC = as1[2];
					retorno.Mensagem = as1[3];
					retorno.Cod = as1[4];
					retorno.MensagemSefaz = as1[5];
				}
				else
				{
					retorno.NumeroSessao = as1[0];
					retorno.EEEEE = as1[1];
					retorno.Mensagem = as1[2];
					retorno.Cod = as1[3];
					retorno.MensagemSefaz = as1[4];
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
		public SATRetorno AtualizarSoftwareSAT(int numeroSessao , string codigoDeAtivacao)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.AtualizarSoftwareSAT(numeroSessao, codigoDeAtivacao);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] as1 = s.Split('|');
				if (as1.Length == 0)
					return null;

				SATRetorno retorno = new SATRetorno();
				retorno.NumeroSessao = as1[0];
				retorno.EEEEE = as1[1];
				retorno.Mensagem = as1[2];
				retorno.Cod = as1[3];
				retorno.MensagemSefaz = as1[4];

				return retorno;
			}
			catch (Exception ex)
			{
				string erro = "Erro no método AtualizarSoftwareSAT";
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}
		public SATRetorno ExtrairLogs(int numeroSessao , string codigoDeAtivacao)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.ExtrairLogs(numeroSessao, codigoDeAtivacao);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] as1 = s.Split('|');
				if (as1.Length == 0)
					return null;

				SATRetorno retorno = new SATRetorno();
				if (as1.Length == 6)
				{
					retorno.NumeroSessao = as1[0];
					retorno.EEEEE = as1[1];
					retorno.Mensagem = as1[2];
					retorno.Cod = as1[3];
					retorno.MensagemSefaz = as1[4];
					retorno.Arquivo_CF_e_SAT_base64 = as1[5];
				}
				else
				{
					retorno.NumeroSessao = as1[0];
					retorno.EEEEE = as1[1];
					retorno.Mensagem = as1[2];
					retorno.Cod = as1[3];
					retorno.MensagemSefaz = as1[4];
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
		public SATRetorno BloquearSAT(int numeroSessao , string codigoDeAtivacao )
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.BloquearSAT(numeroSessao, codigoDeAtivacao);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] as1 = s.Split('|');
				if (as1.Length == 0)
					return null;

				SATRetorno retorno = new SATRetorno();
				retorno.NumeroSessao = as1[0];
				retorno.EEEEE = as1[1];
				retorno.Mensagem = as1[2];
				retorno.Cod = as1[3];
				retorno.MensagemSefaz = as1[4];

				return retorno;
			}
			catch (Exception ex)
			{
				string erro = "Erro no método BloquearSAT";
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}
		public SATRetorno DesbloquearSAT(int numeroSessao , string codigoDeAtivacao)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.DesbloquearSAT(numeroSessao, codigoDeAtivacao);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] as1 = s.Split('|');
				if (as1.Length == 0)
					return null;
				
				SATRetorno retorno = new SATRetorno();
				retorno.NumeroSessao = as1[0];
				retorno.EEEEE = as1[1];
				retorno.Mensagem = as1[2];
				retorno.Cod = as1[3];
				retorno.MensagemSefaz = as1[4];

				return retorno;
			}
			catch (Exception ex)
			{
				string erro = "Erro no método DesbloquearSAT";
				FileLogPelvotia.GravarLog(ex, erro);
				throw new SATHelperException(erro, ex);
			}
		}
		public SATRetorno TrocarCodigoDeAtivacao(int numeroSessao , string codigoDeAtivacao , int opcao , string novoCodigo , string confNovoCodigo)
		{
			try
			{
				IntPtr ptr = DLL_SatElgin.TrocarCodigoDeAtivacao(numeroSessao,codigoDeAtivacao,opcao,novoCodigo,confNovoCodigo);
				string s = Marshal.PtrToStringAnsi(ptr);
				string[] as1 = s.Split('|');
				if (as1.Length == 0)
					return null;

				SATRetorno retorno = new SATRetorno();
				retorno.NumeroSessao = as1[0];
				retorno.EEEEE = as1[1];
				retorno.Mensagem = as1[2];
				retorno.Cod = as1[3];
				retorno.MensagemSefaz = as1[4];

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
