/*
 * Picks one ISat implementation from a ModeloSAT value and exposes the full SAT command set
 * through it, so callers work against a single class whatever device model is configured. The
 * constructor is the only place the implementation is chosen. Every public method after it passes
 * its arguments unchanged to _sat and returns whatever SATRetorno that implementation builds.
 * SATRetorno carries the parsed fields of a device reply, and TipoSubComando supplies the
 * activation mode. SATHelperException is raised both here, for an unsupported model, and by the
 * implementations when a call fails.
 */
using System;

namespace QuariMex.BO.SAT.SatFacede
{
    public class SatFacede
    {
        /// <summary>
        /// Holds the implementation chosen in the constructor. Because the setter is public, a
        /// caller may replace it after construction, and every later call then goes to the new
        /// object.
        /// </summary>
        public ISat _sat { get; set; }

        public SatFacede(ModeloSAT modeloSAT)
        {

            // Each case creates a new implementation object, so two facades built for the same
            // model never share an instance.
            switch (modeloSAT)
            {
                case ModeloSAT.Bematech:
                    {
                        _sat = new SatBematech();
                        break;
                    }
                case ModeloSAT.Gertec:
                    {
                        _sat = new SatGertec();
                        break;
                    }

                case ModeloSAT.Urano:
                    {
                        _sat = new SatUrano();
                        break;
                    }
                case ModeloSAT.Generica:
                    {
                        _sat = new SatGenerica();
                        break;
                    }
                case ModeloSAT.Sweda:
                    {
                        _sat = new SatSweda();
                        break;
                    }
                case ModeloSAT.Tanca:
                    {
                        _sat = new SatTanca();
                        break;
                    }
                case ModeloSAT.Dimep:
                    {
                        _sat = new SatDimep();
                        break;
                    }
                case ModeloSAT.Nitere:
                    {
                        _sat = new SatNitere();
                        break;
                    }
                case ModeloSAT.Elgin:
                    {
                        _sat = new SatElgin();
                        break;
                    }
                case ModeloSAT.Care:
                    {
                        _sat = new SatCare();
                        break;
                    }

                case ModeloSAT.Epson:
                    {
                        _sat = new SatEpson();
                        break;
                    }

                case ModeloSAT.ControlId:
                    {
                        _sat = new ControlId();
                        break;
                    }

                case ModeloSAT.Mfe:
                    {
                        _sat = new Mfe();
                        break;
                    }
                // Any ModeloSAT value without a case ends here, including an unlisted integer cast
                // to the enum. The constructor then throws and no facade is returned.
                default:
                    {
                        throw new SATHelperException("Modelo de SAT não implementado");
                    }
            }
        }

        /// <summary>
        /// The enum is passed through as is, and the implementation decides how to send it.
        /// SatGertec, for example, casts it to its integer value.
        /// </summary>
        public SATRetorno AtivarSAT(int numeroSessao, TipoSubComando tipoSubComando, string codigoDeAtivacao, string cnpj, int cUF)
        {
            return _sat.AtivarSAT(numeroSessao,tipoSubComando,codigoDeAtivacao,cnpj,cUF);
        }

        public SATRetorno ComunicarCertificadoICPBRASIL(int numeroSessao, string codigoDeAtivacao, string certificado)
        {
            return _sat.ComunicarCertificadoICPBRASIL(numeroSessao, codigoDeAtivacao, certificado);
        }

        public SATRetorno EnviarDadosVenda(int numeroSessao, string codigoDeAtivacao, string dadosVenda, int idNfe)
        {
            return _sat.EnviarDadosVenda(numeroSessao, codigoDeAtivacao, dadosVenda, idNfe);
        }

        public SATRetorno CancelarUltimaVenda(int numeroSessao, string codigoDeAtivacao, string chave, string dadosVenda)
        {
            return _sat.CancelarUltimaVenda(numeroSessao, codigoDeAtivacao, chave, dadosVenda);
        }

        /// <summary>
        /// The one command that takes only the session number, with no activation code.
        /// </summary>
        public SATRetorno ConsultarSAT(int numeroSessao)
        {
            return _sat.ConsultarSAT(numeroSessao);
        }

        public SATRetorno TesteFimAFim(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
        {
            return _sat.TesteFimAFim(numeroSessao, codigoDeAtivacao, dadosVenda);
        }

        public SATRetorno ConsultarStatusOperacional(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
        {
            return _sat.ConsultarStatusOperacional(numeroSessao, codigoDeAtivacao, dadosVenda);
        }

        public SATRetorno ConsultarNumeroSessao(int numeroSessao, string codigoDeAtivacao, int conNumeroSessao)
        {
            return _sat.ConsultarNumeroSessao(numeroSessao, codigoDeAtivacao, conNumeroSessao);
        }

        public SATRetorno ConfigurarInterfaceDeRede(int numeroSessao, string codigoDeAtivacao, string dadosConfiguracao)
        {
            return _sat.ConfigurarInterfaceDeRede(numeroSessao, codigoDeAtivacao, dadosConfiguracao);
        }

        public SATRetorno AssociarAssinatura(int numeroSessao, string codigoDeAtivacao, string CNPJDesenv, string assinaturaCNPJs)
        {
           return _sat.AssociarAssinatura(numeroSessao, codigoDeAtivacao, CNPJDesenv, assinaturaCNPJs);
        }

        public SATRetorno AtualizarSoftwareSAT(int numeroSessao, string codigoDeAtivacao)
        {
            return _sat.AtualizarSoftwareSAT(numeroSessao, codigoDeAtivacao);
        }

        public SATRetorno ExtrairLogs(int numeroSessao, string codigoDeAtivacao)
        {
            return _sat.ExtrairLogs(numeroSessao, codigoDeAtivacao);
        }

        public SATRetorno BloquearSAT(int numeroSessao, string codigoDeAtivacao)
        {
            return _sat.BloquearSAT(numeroSessao, codigoDeAtivacao);
        }

        public SATRetorno DesbloquearSAT(int numeroSessao, string codigoDeAtivacao)
        {
            return _sat.DesbloquearSAT(numeroSessao, codigoDeAtivacao);
        }

        /// <summary>
        /// This method does not compare novoCodigo with confNovoCodigo; opcao and both strings are
        /// forwarded exactly as given.
        /// </summary>
        public SATRetorno TrocarCodigoDeAtivacao(int numeroSessao, string codigoDeAtivacao, int opcao, string novoCodigo, string confNovoCodigo)
        {
            return _sat.TrocarCodigoDeAtivacao(numeroSessao, codigoDeAtivacao, opcao, novoCodigo, confNovoCodigo);
        }
    }

        /// <summary>
        /// Flat container for one device reply. Every field is a string, and any field that a given
        /// reply does not fill stays null, so readers must check before use. For example,
        /// SatGertec's ConsultarSAT fills only NumeroSessao, EEEEE, Mensagem, Cod and
        /// MensagemSefaz. CCCC, ChaveConsulta and every other field are left null.
        /// </summary>
        public class SATRetorno
        {
            public string NumeroSessao { get; set; }
            public string NumeroDocFiscal { get; set; }
            public string EEEEE { get; set; }
            public string CCCC { get; set; }
            public string Mensagem { get; set; }
            public string Cod { get; set; }
            public string MensagemSefaz { get; set; }
            public string Arquivo_CF_e_SAT_base64 { get; set; }
            public string TimeStamp { get; set; }
            public string ChaveConsulta { get; set; }
            public string ValorTotalCFe { get; set; }
            public string CPFCNPJ { get; set; }
            public string AssinaturaQRCODE { get; set; }

            public string CSR { get; set; }
            public string ConteudoRetorno { get; set; }
            public string XML_Envio { get; set; }
            public string XML_Cancelamento { get; set; }
        }

        /// <summary>
        /// The explicit values 1 to 3 matter because SatGertec sends the integer, not the name, to
        /// the device library. Renumbering or reordering these members changes what is sent.
        /// </summary>
        public enum TipoSubComando
        {
            AC_SAT_SEFAZ = 1,
            ICP_BRASIL = 2,
            RENOVACAO_ICP_BRASIL = 3
        }

        /// <summary>
        /// Exceção usada para as exceções ocorridas no uso do componente
        /// </summary>
        public class SATHelperException : Exception
        {
            public SATHelperException()
            {
            }
            public SATHelperException(string message)
                : base(message)
            {
            }
            /// <summary>
            /// Keeps the original exception as InnerException. SatGertec uses this overload, so the
            /// library or parsing error behind a failed call stays available to the caller.
            /// </summary>
            public SATHelperException(string message, Exception inner)
                : base(message, inner)
            {
            }
        }

}
