/*
 * Referenced fiscal document row in which the model enum chooses the kind of document. Fields for
 * an access key, issuer identity, series and number, and ECF sequence and COO all coexist without
 * validation, and DataEmissao may be absent.
 */
using static Lansazo.Dominio.Entidades.Enumerados;
using System;

namespace Lansazo.Dominio.Models.Fiscal
{
    public class MV_NotaReferenciada
    {
        public int IdReferenciada { get; set; }
        public ModeloDocumentoFiscalReferenciado ModeloReferenciado { get; set; }
        public string ChaveAcesso { get; set; }
        public string CpfCnpjEmitente { get; set; }
        public string IeEmitente { get; set; }
        public int CodigoUfEmitente { get; set; }
        public DateTime? DataEmissao { get; set; }
        public int Serie { get; set; }
        public int Numero { get; set; }
        public int EcfNumeroSequencial { get; set; }
        public int EcfCoo { get; set; }
    }
}
