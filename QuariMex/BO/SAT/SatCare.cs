/*
 * Wraps each native SAT library call behind the ISat interface. Every method follows the same
 * path: it calls the matching DLL_SatCare function, reads the returned pointer as an ANSI string,
 * splits it on '|' and copies the pieces by position into a fresh SATRetorno. Each method picks a
 * layout from how many pieces came back, and methods that return more data have more layouts. Any
 * exception along the way, including a short reply indexed past its end, is written to the file
 * log and rethrown as SATHelperException. The class keeps no state between calls.
 */
using System;
using System.Runtime.InteropServices;
using Lansazo.Framework.Util;

using QuariMex.BO.SAT.SatFacede;
using FileLog = LorbeDex.FileLogPelvotia;

namespace QuariMex.BO.SAT
{
   /// <summary>
   /// Has no fields, so calls share nothing here. Any session or activation state lives in the
   /// native library and in the numbers and codes the caller passes in.
   /// </summary>
   public class SatCare : ISat
	{
    /// <summary>
    /// Returns the five common fields, plus CSR when the reply has a sixth piece. A reply of four
    /// or fewer pieces fails on the missing index and ends as SATHelperException. Pieces after the
    /// sixth are ignored.
    /// </summary>
    public SATRetorno AtivarSAT(int numeroSessao, TipoSubComando tipoSubComando, string codigoDeAtivacao, string cnpj, int cUF)
    {
      try
      {
        // Passes the enum to the native call as its underlying integer value, so the enum's member
        // values must match what the library expects.
        var tpSubComando = (int) tipoSubComando;
        var retPonteiro = DLL_SatCare.AtivarSAT(numeroSessao, tpSubComando, codigoDeAtivacao, cnpj, cUF);

        // Copies the native buffer into a managed string. If the library returns a null pointer,
        // the result is null, the Split below throws, and the catch wraps that exception.
        var retornoSAT = Marshal.PtrToStringAnsi(retPonteiro);
        // Split keeps empty pieces, so a field left blank between two bars still takes its own
        // index. The positions used below stay aligned because of this.
        var retFormatado = retornoSAT.Split('|');
        if (retFormatado.Length == 0) { return null; }

        var retorno = new SATRetorno();

        retorno.NumeroSessao = retFormatado[0];
        retorno.EEEEE = retFormatado[1];
        retorno.Mensagem = retFormatado[2];
        retorno.Cod = retFormatado[3];
        retorno.MensagemSefaz = retFormatado[4];
        // Reads the sixth piece only when it exists, so both a five-piece and a six-piece reply
        // parse without error.
        if (retFormatado.Length > 5) retorno.CSR = retFormatado[5];

        return retorno;
      }
      catch (Exception ex)
      {
        // The message names the method, and the original exception stays attached as the inner
        // exception, so callers see one exception type from every method.
        var msgErro = "Erro no método AtivarSAT";
        FileLog.GravarLog(ex, msgErro);
        throw new SATHelperException(msgErro, ex);
      }
    }

    /// <summary>
    /// Uses the same fixed five-field layout as the other plain commands. Only the first five
    /// pieces are read, and a reply with fewer pieces ends in SATHelperException.
    /// </summary>
    public SATRetorno ComunicarCertificadoICPBRASIL(int numeroSessao, string codigoDeAtivacao, string certificado)
    {
      try
      {
        var retPonteiro = DLL_SatCare.ComunicarCertificadoICPBRASIL(numeroSessao, codigoDeAtivacao, certificado);

        var retornoSAT = Marshal.PtrToStringAnsi(retPonteiro);
        var retFormatado = retornoSAT.Split('|');
        if (retFormatado.Length == 0) { return null; }

        var retorno = new SATRetorno();
        retorno.NumeroSessao = retFormatado[0];
        retorno.EEEEE = retFormatado[1];
        retorno.Mensagem = retFormatado[2];
        retorno.Cod = retFormatado[3];
        retorno.MensagemSefaz = retFormatado[4];

        return retorno;
      }
      catch (Exception ex)
      {
        var msgErro = "Erro no método ComunicarCertificadoICPBRASIL";
        FileLog.GravarLog(ex, msgErro);
        throw new SATHelperException(msgErro, ex);
      }
    }

    /// <summary>
    /// The only method that logs the raw reply before parsing it, and the only one whose error
    /// message also carries the inner exception's text.
    /// </summary>
    public SATRetorno EnviarDadosVenda(int numeroSessao, string codigoDeAtivacao, string dadosVenda, int idNfe)
    {
      try
      {
        var retPonteiro = DLL_SatCare.EnviarDadosVenda(numeroSessao, codigoDeAtivacao, dadosVenda);

        var retornoSAT = Marshal.PtrToStringAnsi(retPonteiro);

        // Gerar log do retorno da DLLs
        FileLog.GravarLog(retornoSAT);

        // The piece count alone decides which of the four layouts below applies. No field contents
        // are checked.
        var retFormatado = retornoSAT.Split('|');
        if (retFormatado.Length == 0) { return null; }
        var retorno = new SATRetorno();

        // Campos retornados 
        switch (retFormatado.Length)
        {
          // Full twelve-piece layout. It carries the extra CCCC piece at index 2, which moves
          // Mensagem and the later fields one position right compared with the five-field
          // commands.
          case 12:
            retorno.NumeroSessao = retFormatado[0];
            retorno.EEEEE = retFormatado[1];
            retorno.CCCC = retFormatado[2];
            retorno.Mensagem = retFormatado[3];
            retorno.Cod = retFormatado[4];
            retorno.MensagemSefaz = retFormatado[5];
            retorno.Arquivo_CF_e_SAT_base64 = retFormatado[6];
            retorno.TimeStamp = retFormatado[7];
            retorno.ChaveConsulta = retFormatado[8];
            retorno.ValorTotalCFe = retFormatado[9];
            retorno.CPFCNPJ = retFormatado[10];
            retorno.AssinaturaQRCODE = retFormatado[11];
            break;

          // Six pieces fill the header fields only, again with CCCC at index 2. For example,
          // "1|06000|0|ok|cod|sefaz" gives Mensagem "ok" from index 3, not "0".
          case 6:
            retorno.NumeroSessao = retFormatado[0];
            retorno.EEEEE = retFormatado[1];
            retorno.CCCC = retFormatado[2];
            retorno.Mensagem = retFormatado[3];
            retorno.Cod = retFormatado[4];
            retorno.MensagemSefaz = retFormatado[5];
            break;

          // A single piece with no bar at all is stored whole in MensagemSefaz, so callers can
          // still read a bare text reply.
          case 1:
            retorno.MensagemSefaz = retFormatado[0];
            break;

          // Covers every other count, from 2 to 5 and from 7 to 11. Only the first two pieces are
          // read, so a 3-piece reply "a|b|c" keeps EEEEE "a" and Mensagem "b" and drops "c".
          default:
            retorno.EEEEE = retFormatado[0];
            retorno.Mensagem = retFormatado[1];
            break;
        }
        return retorno;
      }
      catch (Exception ex)
      {
        // Adding ex.Message gives the log and the caller the underlying cause in the same string.
        var msgErro = "Erro no método EnviarDadosVenda. Msg Erro: " + ex.Message;
        FileLog.GravarLog(ex, msgErro);
        throw new SATHelperException(msgErro, ex);
      }
    }

    /// <summary>
    /// Parses the reply with the same four count-based layouts as the sale call, but without
    /// logging the raw reply first.
    /// </summary>
    public SATRetorno CancelarUltimaVenda(int numeroSessao, string codigoDeAtivacao, string chave, string dadosVenda)
     {
       try
       {
         var retPonteiro = DLL_SatCare.CancelarUltimaVenda(numeroSessao, codigoDeAtivacao, chave, dadosVenda);

         var retornoSAT = Marshal.PtrToStringAnsi(retPonteiro);
         var retFormatado = retornoSAT.Split('|');
         if (retFormatado.Length == 0) { return null; }

         var retorno = new SATRetorno();

         // Campos retornados 
         switch (retFormatado.Length)
         {
           // Twelve pieces: the full layout, the same positions as a completed sale reply.
           case 12:
             retorno.NumeroSessao = retFormatado[0];
             retorno.EEEEE = retFormatado[1];
             retorno.CCCC = retFormatado[2];
             retorno.Mensagem = retFormatado[3];
             retorno.Cod = retFormatado[4];
             retorno.MensagemSefaz = retFormatado[5];
             retorno.Arquivo_CF_e_SAT_base64 = retFormatado[6];
             retorno.TimeStamp = retFormatado[7];
             retorno.ChaveConsulta = retFormatado[8];
             retorno.ValorTotalCFe = retFormatado[9];
             retorno.CPFCNPJ = retFormatado[10];
             retorno.AssinaturaQRCODE = retFormatado[11];
             break;
           
           // Six pieces: header only, with CCCC at index 2 moving Mensagem to index 3.
           case 6:
             retorno.NumeroSessao = retFormatado[0];
             retorno.EEEEE = retFormatado[1];
             retorno.CCCC = retFormatado[2];
             retorno.Mensagem = retFormatado[3];
             retorno.Cod = retFormatado[4];
             retorno.MensagemSefaz = retFormatado[5];
             break;

           // A reply with no separator goes into MensagemSefaz as-is.
           case 1:
             retorno.MensagemSefaz = retFormatado[0];
             break;

           // Any other count reads just two leading pieces into EEEEE and Mensagem.
           default:
             retorno.EEEEE = retFormatado[0];
             retorno.Mensagem = retFormatado[1];
             break;
         }
         return retorno;
       }
       catch (Exception ex)
       {
         var msgErro = "Erro no método CancelarUltimaVenda";
         FileLog.GravarLog(ex, msgErro);
         throw new SATHelperException(msgErro, ex);
       }
    }
     
    /// <summary>
    /// Sends only the session number to the native call. The reply is read with the fixed
    /// five-field layout.
    /// </summary>
    public SATRetorno ConsultarSAT(int numeroSessao)
    {
      try
      {
        var retPonteiro = DLL_SatCare.ConsultarSAT(numeroSessao);

        var retornoSAT = Marshal.PtrToStringAnsi(retPonteiro);
        var retFormatado = retornoSAT.Split('|');
        if (retFormatado.Length == 0) { return null; }

        var retorno = new SATRetorno();

        retorno.NumeroSessao = retFormatado[0];
        retorno.EEEEE = retFormatado[1];
        retorno.Mensagem = retFormatado[2];
        retorno.Cod = retFormatado[3];
        retorno.MensagemSefaz = retFormatado[4];

        return retorno;
      }
      catch (Exception ex)
      {
        var msgErro = "Erro no método ConsultarSAT";
        FileLog.GravarLog(ex, msgErro);
        throw new SATHelperException(msgErro, ex);
      }
    }

    /// <summary>
    /// Two layouts. Ten pieces add the document data, and any other count is read as the five-field
    /// header.
    /// </summary>
    public SATRetorno TesteFimAFim(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
    {
      try
      {
        var retPonteiro = DLL_SatCare.TesteFimAFim(numeroSessao, codigoDeAtivacao, dadosVenda);

        var retornoSAT = Marshal.PtrToStringAnsi(retPonteiro);
        var retFormatado = retornoSAT.Split('|');
        if (retFormatado.Length == 0) { return null; }

        var retorno = new SATRetorno();

        // Campos retornados 
        if (retFormatado.Length == 10)
        {
          // Ten-piece layout. It differs from the sale reply: NumeroDocFiscal sits at index 8,
          // ChaveConsulta at index 9, and there are no total, CPF/CNPJ or QR code pieces.
          retorno.NumeroSessao = retFormatado[0];
          retorno.EEEEE = retFormatado[1];
          retorno.CCCC = retFormatado[2];
          retorno.Mensagem = retFormatado[3];
          retorno.Cod = retFormatado[4];
          retorno.MensagemSefaz = retFormatado[5];
          retorno.Arquivo_CF_e_SAT_base64 = retFormatado[6];
          retorno.TimeStamp = retFormatado[7];
          retorno.NumeroDocFiscal = retFormatado[8];
          retorno.ChaveConsulta = retFormatado[9];
        }
        else
        {
          // Fallback for any count but ten. It reads indexes 0 to 4 without CCCC, so a reply of
          // fewer than five pieces throws and gets wrapped.
          retorno.NumeroSessao = retFormatado[0];
          retorno.EEEEE = retFormatado[1];
          retorno.Mensagem = retFormatado[2];
          retorno.Cod = retFormatado[3];
          retorno.MensagemSefaz = retFormatado[4];
        }

        return retorno;
      }
      catch (Exception ex)
      {
        var msgErro = "Erro no método TesteFimAFim";
        FileLog.GravarLog(ex, msgErro);
        throw new SATHelperException(msgErro, ex);
      }
    }

    /// <summary>
    /// Only the session number and activation code reach the native call. The reply has two
    /// layouts, chosen by whether a sixth piece is present.
    /// </summary>
    public SATRetorno ConsultarStatusOperacional(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
    {
      try
      {
        var retPonteiro = DLL_SatCare.ConsultarStatusOperacional(numeroSessao, codigoDeAtivacao);

        var retornoSAT = Marshal.PtrToStringAnsi(retPonteiro);
        var retFormatado = retornoSAT.Split('|');
        if (retFormatado.Length == 0) { return null; }

        var retorno = new SATRetorno();

        // Campos retornados 
        if (retFormatado.Length == 6)
        {
          // With six pieces, the five header fields keep their usual positions and the sixth is
          // kept whole in ConteudoRetorno. Its own content is not split further here.
          retorno.NumeroSessao = retFormatado[0];
          retorno.EEEEE = retFormatado[1];
          retorno.Mensagem = retFormatado[2];
          retorno.Cod = retFormatado[3];
          retorno.MensagemSefaz = retFormatado[4];
          // If the status content had its own '|' characters, the split would give more than six
          // pieces and the fallback layout would drop the content.
          retorno.ConteudoRetorno = retFormatado[5];
        }
        else
        {
          // Any count other than six fills the header fields only, and any extra pieces are
          // ignored.
          retorno.NumeroSessao = retFormatado[0];
          retorno.EEEEE = retFormatado[1];
          retorno.Mensagem = retFormatado[2];
          retorno.Cod = retFormatado[3];
          retorno.MensagemSefaz = retFormatado[4];
        }

        return retorno;
      }
      catch (Exception ex)
      {
        var msgErro = "Erro no método ConsultarStatusOperacional";
        FileLog.GravarLog(ex, msgErro);
        throw new SATHelperException(msgErro, ex);
      }
    }

    /// <summary>
    /// Passes two session numbers: the current call's and the one being looked up. Only the first
    /// five pieces are mapped.
    /// </summary>
    public SATRetorno ConsultarNumeroSessao(int numeroSessao, string codigoDeAtivacao, int conNumeroSessao)
    {
      try
      {
        // The third argument is the session whose result is requested, separate from the
        // numeroSessao that tags this call.
        var retPonteiro = DLL_SatCare.ConsultarNumeroSessao(numeroSessao, codigoDeAtivacao, conNumeroSessao);

        var retornoSAT = Marshal.PtrToStringAnsi(retPonteiro);
        var retFormatado = retornoSAT.Split('|');
        if (retFormatado.Length == 0) { return null; }

        var retorno = new SATRetorno();

        retorno.NumeroSessao = retFormatado[0];
        retorno.EEEEE = retFormatado[1];
        retorno.Mensagem = retFormatado[2];
        retorno.Cod = retFormatado[3];
        retorno.MensagemSefaz = retFormatado[4];

        return retorno;
      }
      catch (Exception ex)
      {
        var msgErro = "Erro no método ConsultarNumeroSessao";
        FileLog.GravarLog(ex, msgErro);
        throw new SATHelperException(msgErro, ex);
      }
    }

    /// <summary>
    /// The configuration text is passed through unchanged. The reply is read with the five-field
    /// layout.
    /// </summary>
    public SATRetorno ConfigurarInterfaceDeRede(int numeroSessao, string codigoDeAtivacao, string dadosConfiguracao)
    {
      try
      {
        var retPonteiro = DLL_SatCare.ConfigurarInterfaceDeRede(numeroSessao, codigoDeAtivacao, dadosConfiguracao);

        var retornoSAT = Marshal.PtrToStringAnsi(retPonteiro);
        var retFormatado = retornoSAT.Split('|');
        if (retFormatado.Length == 0) { return null; }

        var retorno = new SATRetorno();

        retorno.NumeroSessao = retFormatado[0];
        retorno.EEEEE = retFormatado[1];
        retorno.Mensagem = retFormatado[2];
        retorno.Cod = retFormatado[3];
        retorno.MensagemSefaz = retFormatado[4];

        return retorno;
      }
      catch (Exception ex)
      {
        var msgErro = "Erro no método ConfigurarInterfaceDeRede";
        FileLog.GravarLog(ex, msgErro);
        throw new SATHelperException(msgErro, ex);
      }
    }

    /// <summary>
    /// Six pieces and any other count map differently. The six-piece form has CCCC at index 2, like
    /// the sale header.
    /// </summary>
    public SATRetorno AssociarAssinatura(int numeroSessao, string codigoDeAtivacao, string CNPJDesenv, string assinaturaCNPJs)
    {
      try
      {
        var retPonteiro = DLL_SatCare.AssociarAssinatura(numeroSessao, codigoDeAtivacao, CNPJDesenv, assinaturaCNPJs);

        var retornoSAT = Marshal.PtrToStringAnsi(retPonteiro);
        var retFormatado = retornoSAT.Split('|');
        if (retFormatado.Length == 0) { return null; }

        var retorno = new SATRetorno();

        // Campos retornados 
        if (retFormatado.Length == 6)
        {
          // A six-piece reply uses the CCCC-shifted positions, so Mensagem comes from index 3.
          retorno.NumeroSessao = retFormatado[0];
          retorno.EEEEE = retFormatado[1];
          retorno.CCCC = retFormatado[2];
          retorno.Mensagem = retFormatado[3];
          retorno.Cod = retFormatado[4];
          retorno.MensagemSefaz = retFormatado[5];
        }
        else
        {
          // Otherwise the five-field positions apply, so the same reply text can place Mensagem at
          // a different index depending on the count.
          retorno.NumeroSessao = retFormatado[0];
          retorno.EEEEE = retFormatado[1];
          retorno.Mensagem = retFormatado[2];
          retorno.Cod = retFormatado[3];
          retorno.MensagemSefaz = retFormatado[4];
        }

        return retorno;
      }
      catch (Exception ex)
      {
        var msgErro = "Erro no método AssociarAssinatura";
        FileLog.GravarLog(ex, msgErro);
        throw new SATHelperException(msgErro, ex);
      }
    }

    /// <summary>
    /// Fixed five-field layout, with the first five pieces mapped and the rest ignored.
    /// </summary>
    public SATRetorno AtualizarSoftwareSAT(int numeroSessao, string codigoDeAtivacao)
    {
      try
      {
        var retPonteiro = DLL_SatCare.AtualizarSoftwareSAT(numeroSessao, codigoDeAtivacao);

        var retornoSAT = Marshal.PtrToStringAnsi(retPonteiro);
        var retFormatado = retornoSAT.Split('|');
        if (retFormatado.Length == 0) { return null; }

        var retorno = new SATRetorno();

        retorno.NumeroSessao = retFormatado[0];
        retorno.EEEEE = retFormatado[1];
        retorno.Mensagem = retFormatado[2];
        retorno.Cod = retFormatado[3];
        retorno.MensagemSefaz = retFormatado[4];

        return retorno;
      }
      catch (Exception ex)
      {
        var msgErro = "Erro no método AtualizarSoftwareSAT";
        FileLog.GravarLog(ex, msgErro);
        throw new SATHelperException(msgErro, ex);
      }
    }

    /// <summary>
    /// A sixth piece, when present, holds the extracted log payload. It is stored in the same
    /// property that sales use for their file content.
    /// </summary>
    public SATRetorno ExtrairLogs(int numeroSessao, string codigoDeAtivacao)
    {
      try
      {
        var retPonteiro = DLL_SatCare.ExtrairLogs(numeroSessao, codigoDeAtivacao);

        var retornoSAT = Marshal.PtrToStringAnsi(retPonteiro);
        var retFormatado = retornoSAT.Split('|');
        if (retFormatado.Length == 0) { return null; }

        var retorno = new SATRetorno();

        // Campos retornados 
        if (retFormatado.Length == 6)
        {
          // Six pieces: the usual header at indexes 0 to 4, without CCCC, then the payload at
          // index 5.
          retorno.NumeroSessao = retFormatado[0];
          retorno.EEEEE = retFormatado[1];
          retorno.Mensagem = retFormatado[2];
          retorno.Cod = retFormatado[3];
          retorno.MensagemSefaz = retFormatado[4];
          // Callers read the log payload from Arquivo_CF_e_SAT_base64, because SATRetorno has no
          // separate log property.
          retorno.Arquivo_CF_e_SAT_base64 = retFormatado[5];
        }
        else
        {
          retorno.NumeroSessao = retFormatado[0];
          retorno.EEEEE = retFormatado[1];
          retorno.Mensagem = retFormatado[2];
          retorno.Cod = retFormatado[3];
          retorno.MensagemSefaz = retFormatado[4];
        }

        return retorno;
      }
      catch (Exception ex)
      {
        var msgErro = "Erro no método ExtrairLogs";
        FileLog.GravarLog(ex, msgErro);
        throw new SATHelperException(msgErro, ex);
      }
    }

    /// <summary>
    /// Fixed five-field layout. Whether the command succeeded must be read from the returned
    /// fields, because only exceptions become SATHelperException.
    /// </summary>
    public SATRetorno BloquearSAT(int numeroSessao, string codigoDeAtivacao)
    {
      try
      {
        var retPonteiro = DLL_SatCare.BloquearSAT(numeroSessao, codigoDeAtivacao);

        var retornoSAT = Marshal.PtrToStringAnsi(retPonteiro);
        var retFormatado = retornoSAT.Split('|');
        if (retFormatado.Length == 0) { return null; }

        var retorno = new SATRetorno();

        retorno.NumeroSessao = retFormatado[0];
        retorno.EEEEE = retFormatado[1];
        retorno.Mensagem = retFormatado[2];
        retorno.Cod = retFormatado[3];
        retorno.MensagemSefaz = retFormatado[4];

        return retorno;
      }
      catch (Exception ex)
      {
        var msgErro = "Erro no método BloquearSAT";
        FileLog.GravarLog(ex, msgErro);
        throw new SATHelperException(msgErro, ex);
      }
    }

    /// <summary>
    /// Same fixed five-field mapping as the block call.
    /// </summary>
    public SATRetorno DesbloquearSAT(int numeroSessao, string codigoDeAtivacao)
    {
      try
      {
        var retPonteiro = DLL_SatCare.DesbloquearSAT(numeroSessao, codigoDeAtivacao);

        var retornoSAT = Marshal.PtrToStringAnsi(retPonteiro);
        var retFormatado = retornoSAT.Split('|');
        if (retFormatado.Length == 0) { return null; }

        var retorno = new SATRetorno();

        retorno.NumeroSessao = retFormatado[0];
        retorno.EEEEE = retFormatado[1];
        retorno.Mensagem = retFormatado[2];
        retorno.Cod = retFormatado[3];
        retorno.MensagemSefaz = retFormatado[4];

        return retorno;
      }
      catch (Exception ex)
      {
        var msgErro = "Erro no método DesbloquearSAT";
        FileLog.GravarLog(ex, msgErro);
        throw new SATHelperException(msgErro, ex);
      }
    }

    /// <summary>
    /// The option, the new code and its confirmation are passed straight to the library. No check
    /// that the two codes match is made here.
    /// </summary>
    public SATRetorno TrocarCodigoDeAtivacao(int numeroSessao, string codigoDeAtivacao, int opcao, string novoCodigo, string confNovoCodigo)
    {
      try
      {
        // Arguments reach the native call in the declared order, so swapping the new code and the
        // confirmation would send them in the wrong positions.
        var retPonteiro = DLL_SatCare.TrocarCodigoDeAtivacao(numeroSessao, codigoDeAtivacao, opcao, novoCodigo, confNovoCodigo);

        var retornoSAT = Marshal.PtrToStringAnsi(retPonteiro);
        var retFormatado = retornoSAT.Split('|');
        if (retFormatado.Length == 0) { return null; }

        var retorno = new SATRetorno();

        retorno.NumeroSessao = retFormatado[0];
        retorno.EEEEE = retFormatado[1];
        retorno.Mensagem = retFormatado[2];
        retorno.Cod = retFormatado[3];
        retorno.MensagemSefaz = retFormatado[4];

        return retorno;
      }
      catch (Exception ex)
      {
        var msgErro = "Erro no método TrocarCodigoDeAtivacao";
        FileLog.GravarLog(ex, msgErro);
        throw new SATHelperException(msgErro, ex);
      }
    }

	}
}
