/*
 * Data record for one document found by the NSU query, filled from either resNFe or nfeProc.
 * Situacao_Confirmacao stays 0 when cSitConf is absent, and Digest_Value_NFe may be null for
 * nfeProc documents.
 */
using System;
namespace QuariMex.BO
{
    public class NFeDestinada
    {
        public virtual int Nsu_NFe { get; set; }
        public virtual string Chave_NFe { get; set; }
        public virtual string Cnpj_Emitente { get; set; }
        public virtual string Cpf_Emitente { get; set; }
        public virtual string Nome_Emitente { get; set; }
        public virtual string Ie_Emitente { get; set; }
        public virtual DateTime Data_Emissao_NFe { get; set; }
        public virtual short Tipo_Operacao_NFe { get; set; }
        public virtual decimal Valor_Total_NFe { get; set; }
        public virtual string Digest_Value_NFe { get; set; }
        public virtual short Situacao_NFe { get; set; }
        public virtual short Situacao_Confirmacao { get; set; }
    }
}
