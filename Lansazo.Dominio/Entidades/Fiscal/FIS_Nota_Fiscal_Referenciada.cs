/*
 * Describes a document that a fiscal note refers to. It has room for an access key, the issuer's
 * identity and UF code, an issue date, series and number, and ECF counter fields.
 * Modelo_Referenciado records which kind of document it is.
 */
using Lansazo.Framework.Util;
using System;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Nota_Fiscal_Referenciada : IEntidade
    {
        public virtual int Id_Nota_Fiscal_Referenciada { get; set; }

        public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }

        public virtual Enumerados.ModeloDocumentoFiscalReferenciado Modelo_Referenciado { get; set; }

        public virtual string Chave_Acesso { get; set; }

        public virtual string Cpf_Cnpj_Emitente { get; set; }

        public virtual string Ie_Emitente { get; set; }

        public virtual int Codigo_Uf_Emitente { get; set; }

        /// <summary>
        /// This is nullable, so a reference can carry no date.
        /// </summary>
        public virtual DateTime? Data_Emissao { get; set; }

        public virtual int Serie { get; set; }

        public virtual int Numero { get; set; }

        public virtual int Ecf_Numero_Sequencial { get; set; }     

        public virtual int Ecf_Coo { get; set; }
    }
}
