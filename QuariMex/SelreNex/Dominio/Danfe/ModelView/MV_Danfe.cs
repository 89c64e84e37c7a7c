/*
 * Carries data only, as auto-properties: issuer, recipient, delivery and carrier fields, tax and
 * total amounts, volume data and two images. It has every property of MV_Danfe_Header under the
 * same name and with the same type, except DataEntSai. It adds TituloCanhotoSuperiro, SiteEmi,
 * CepEmi, EmailEmi, the Entrega fields and LogoDanfe.
 */
using System;

namespace SelreNex.Dominio.Danfe.ModelView
{
    public class MV_Danfe
    {
        
        public String TituloCanhotoSuperiro { get; set; }
        
        /// <summary>
        /// EntradaSaida and TipoFrete are plain Int32 codes that default to 0; this class gives no
        /// meaning to their values.
        /// </summary>
        public Int32 EntradaSaida { get; set; }

        public String ChaveDeAcesso { get; set; }

        /// <summary>
        /// DataRecebimento and DataEmissao are non-nullable DateTime values, so an unset one reads
        /// as DateTime.MinValue rather than empty; code that prints them has to tell that apart
        /// from a real date.
        /// </summary>
        public DateTime DataRecebimento { get; set; }

        public String Telefone_FaxEmi { get; set; }

        public String CNPJEmi { get; set; }

        public String Endereco_Numero_Bairro_Cidade_Estado_CepEmi { get; set; }

        public String SiteEmi { get; set; }

        public String CepEmi { get; set; }

        public String EmailEmi { get; set; }

        public String NumNFe { get; set; }

        public String Serie { get; set; }

        public String NOP { get; set; }

        public String RazaoSocEmi { get; set; }

        public String ProtocoloAutorizaUso { get; set; }

        public String IEEmi { get; set; }

        public String IESubstTri { get; set; }

        public String RazaoSocDest { get; set; }

        public String CNPJCPFDest { get; set; }

        public DateTime DataEmissao { get; set; }

        /// <summary>
        /// DataEntSai and HoraEntSai are strings here, whereas MV_Danfe_Header keeps DataEntSai as
        /// a DateTime, so copying between the two classes needs a conversion for that one field.
        /// </summary>
        public String DataEntSai { get; set; }

        public String HoraEntSai { get; set; }

        public String CepDest { get; set; }

        public String BairroDest { get; set; }

        public String EnderecoDest { get; set; }

        public String MunDest { get; set; }

        public String FoneFaxDest { get; set; }

        public String UFDest { get; set; }

        public String IEDest { get; set; }

        public String EntregaRazaoSocial { get; set; }

        public String EntregaCpfCnpj { get; set; }

        public String EntregaIe { get; set; }

        public String EntregaLogradouro { get; set; }

        public String EntregaBairro { get; set; }

        public String EntregaCep { get; set; }

        public String EntregaMunicipio { get; set; }

        public String EntregaUf { get; set; }

        public String EntregaFone { get; set; }

        /// <summary>
        /// The amounts are decimals that default to 0 and are not tied to each other; ValorTotNota
        /// is not computed from the other values here.
        /// </summary>
        public decimal BsCalICMS { get; set; }

        public decimal ValorICMS { get; set; }

        public decimal BsCalICMSst { get; set; }

        public decimal ValorICMSst { get; set; }

        public decimal ValorTotProd { get; set; }

        public decimal ValorFrete { get; set; }

        public decimal ValorSeguro { get; set; }

        public decimal Desconto { get; set; }

        public decimal OutrasDespAces { get; set; }

        public decimal ValorIPI { get; set; }

        public decimal ValorTotNota { get; set; }

        public String RazaoSocTrans { get; set; }

        public Int32 TipoFrete { get; set; }

        public String CodigoANTT { get; set; }

        public String PlacaVeic { get; set; }

        public String UFTrans { get; set; }

        public String CNPJCPFTrans { get; set; }

        public String IETrans { get; set; }

        public String UFPlaca { get; set; }

        public String MunTrans { get; set; }

        public String EnderecoTrans { get; set; }

        /// <summary>
        /// QuantProd and BsCalISSQN are strings even though the nearby quantities and amounts are
        /// decimals, so they are assigned already formatted.
        /// </summary>
        public String QuantProd { get; set; }

        public String EspecieProd { get; set; }

        public String MarcaProd { get; set; }

        public String NumeracaoPrdo { get; set; }

        public decimal PesoBruto { get; set; }

        public decimal PesoLiquido { get; set; }

        public String IMunISSQN { get; set; }

        public decimal ValorTotSevicoISSQN { get; set; }

        public String BsCalISSQN { get; set; }

        public decimal ValorISSQN { get; set; }

        public String InfCompl { get; set; }

        public String ReserFisco { get; set; }

        public Byte[]  CodBarras { get; set; }

        public Byte[] LogoDanfe { get; set; }
        
        
    }
}
