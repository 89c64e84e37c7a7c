using System;
using System.Management;
using System.Windows;

namespace DalriTec
{
    /// <summary>
    /// Classe para simbolizar a geração de chave internamente pela Pelvotia - Equivalente à classe de controle de licença
    /// </summary>
    public static class LicenciamentoInternal
    {
        #region Geração de chave
        public static string GerarChaveAutorizacao(string chaveSolicitacao, LorbeDex.Licenciamento.TipoLicenca tipoLicenca, LorbeDex.Licenciamento.VersaoProduto versaoProduto, short? diasExpiracao)
        {
            if (chaveSolicitacao.Trim() == "")
                throw new Exception("A chave de solicitação informada é inválida.");

            if (tipoLicenca == LorbeDex.Licenciamento.TipoLicenca.Demonstracao)
            {
                if (diasExpiracao == null || (diasExpiracao != null && diasExpiracao <= 0))
                    throw new Exception("Deve ser informado o número de dias para expiração da licença de demonstração");
            }

            string dias = "0".PadLeft(6, '0');
            if (diasExpiracao != null)
                dias = diasExpiracao.ToString().PadLeft(6, '0');

            switch (tipoLicenca)
            {
                case LorbeDex.Licenciamento.TipoLicenca.Demonstracao:
                    {
                        string limitador = "DEMONSTRAÇÃO" + dias + "|" + chaveSolicitacao + "|" + (short)versaoProduto + "|D";
                        limitador += dias + "|" + chaveSolicitacao + "|" + (short)versaoProduto + "|D";
                        limitador += dias + "|" + chaveSolicitacao + "|" + (short)versaoProduto;
                        return LorbeDex.Licenciamento.GerarChave(limitador, 5, 4);
                    }
                case LorbeDex.Licenciamento.TipoLicenca.Full:
                    {
                        string limitador = "FULL" + "|" + chaveSolicitacao + "|" + (short)versaoProduto + "|FULL";
                        limitador += "|" + chaveSolicitacao + "|" + (short)versaoProduto + "|FULL";
                        limitador += "|" + chaveSolicitacao + "|" + (short)versaoProduto;
                        return LorbeDex.Licenciamento.GerarChave(limitador, 5, 4);
                    }
                default:
                    {
                        return "";
                    }
            }
        }
        #endregion
    }
}
