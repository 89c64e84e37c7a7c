using System;

namespace SelreNex.Dominio.Entidades
{
    /// <summary>
    /// BA01: Documentos Referenciados - Representação do XML
    /// </summary>
    public class NFe_Referenciada : Lansazo.Framework.Util.IEntidade
    {
        public virtual int Id { get; set; }
        /// <summary>
        /// Owning note; each referenced-document row points back to one NFe.
        /// </summary>
        public virtual NFe NFe { get; set; }

        /// <summary>
        /// Access key of the referenced NF-e, held as text so leading zeros survive. The nullable
        /// Extras fields describe a reference by its parts (UF, month, CNPJ/CPF, series, number)
        /// instead of by a key.
        /// </summary>
        public virtual string ChaveAcessoNFReferenciada { get; set; }

        /// <summary>
        /// Access key of a referenced CT-e, kept apart from the NF-e key.
        /// </summary>
        public virtual string ChaveAcessoCTe { get; set; }

        #region Extras

        //BA03 - Código do UF da NFE referenciada
        public virtual Nullable<int> CodUFEmitente { get; set; }

        //BA04 - Ano e Mês da NFE referenciada
        public virtual string AnoMesEmissao { get; set; }

        //BA05 - Cnpj da NF referenciada subgrupo Cnpj/Cpf
        public virtual string CNPJ_CPF { get; set; }

        //BA07 - Ie do Emitente da NFE da Nota referenciada
        public virtual string IeEmitente { get; set; }

        //BA08 - Modelo do documento fiscal
        public virtual string ModeloDocumentoFiscal { get; set; }

        //BA10 - serie da Nota Referenciada
        public virtual Nullable<int> Serie { get; set; }

        //BA11 - Número da Nota Fiscal referenciada
        public virtual Nullable<int> NumeroNF { get; set; }

        //BA13 - Número de ordem sequencial do ECF
        public virtual Nullable<int> NumeroSeqECF { get; set; }

        //BA14 - Número do Contador de ordem de operação – COO
        public virtual Nullable<int> NumeroCOO { get; set; }

        #endregion
    }
}
