/*
 * Maps two child tables of an invoice, referenced documents and XML-access entries. Each row is
 * bound to its NFe through a non-null Id_NFE column.
 */
using FluentNHibernate.Mapping;
using SelreNex.Dominio.Entidades;

namespace SelreNex.Dominio
{
    public class NFe_ReferenciadaMap : ClassMap<NFe_Referenciada>
    {
        public NFe_ReferenciadaMap()
        {
            Table("nfe_referenciada");
            Id(x => x.Id, "Id").GeneratedBy.Native();
            // 44 characters fit a complete access key, such as the 43 digits plus check digit that
            // GerarChaveCompleta returns.
            Map(x => x.ChaveAcessoNFReferenciada, "ChaveAcessoNFReferenciada").Length(44);
            Map(x => x.ChaveAcessoCTe, "ChaveAcessoCTe").Length(44);
            Map(x => x.CodUFEmitente, "CodUFEmitente");
            Map(x => x.AnoMesEmissao, "AnoMesEmissao").Length(10);
            Map(x => x.CNPJ_CPF, "CNPJ_CPF").Length(14);
            Map(x => x.IeEmitente, "IeEmitente").Length(14);
            Map(x => x.ModeloDocumentoFiscal, "ModeloDocumentoFiscal").Length(2);
            Map(x => x.Serie, "Serie");
            Map(x => x.NumeroNF, "NumeroNF");
            Map(x => x.NumeroSeqECF, "NumeroSeqECF");
            Map(x => x.NumeroCOO, "NumeroCOO");
            References(x => x.NFe, "Id_NFE").Not.Nullable();
        }
    }

    public class NFe_Autorizado_XmlMap : ClassMap<NFe_Autorizado_Xml>
    {
        public NFe_Autorizado_XmlMap()
        {
            Table("nfe_autorizado_xml");
            Id(x => x.Id, "Id").GeneratedBy.Native();
            // Lengths 14 and 11 leave room only for the digits of a CNPJ or a CPF. Nothing in this
            // mapping requires exactly one of the two to be filled.
            Map(x => x.CNPJ, "CNPJ").Length(14);
            Map(x => x.CPF, "CPF").Length(11);
            References(x => x.NFe, "Id_NFE").Not.Nullable();
        }
    }
}
