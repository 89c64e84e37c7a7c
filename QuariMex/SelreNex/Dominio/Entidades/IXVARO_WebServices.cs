/*
 * Data-only record pairing a SiglaUF string and integer Ambiente and Versao with six endpoint URL
 * strings; no member is generic, so the Entidade helpers copy and compare all of them.
 */
using System;
using Lansazo.Framework.Util;

namespace SelreNex.Dominio.Entidades
{
    [Serializable]
    public class IXVARO_WebServices : IEntidade
    {
        public virtual int Id { get; set; }
        public virtual string SiglaUF { get; set; }
        public virtual int Ambiente { get; set; }
        public virtual int Versao { get; set; }
        public virtual string UrlWebServiceCancelamento { get; set; }
        public virtual string UrlWebServiceRecepcao { get; set; }
        public virtual string UrlWebServiceConsulta { get; set; }
        public virtual string UrlWebServiceInutilizacao { get; set; }
        public virtual string UrlWebServiceStatusServico { get; set; }
        public virtual string UrlWebServicesRetornoRecepcao { get; set; }

        

    }
}
