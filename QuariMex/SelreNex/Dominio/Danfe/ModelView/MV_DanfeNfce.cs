/*
 * Two data-only classes: MV_DanfeNfce holds one document's printable fields, and
 * MV_DanfeNfce_FormaPag holds one payment line. Apart from the two images, every field is a
 * string, including QtdTotalItens, ValorTotal and ValorTotalTrib, so numbers and dates arrive
 * already formatted.
 */
using System;

namespace SelreNex.Dominio.Danfe.ModelView
{
    public class MV_DanfeNfce 
    {
        public Byte[] LogoContribuinte { get; set; }

        public Byte[] ImagemQR { get; set; }

        public String RazaoSocialEmi { get; set; }

        public String RazaoSocialCons { get; set; }

        public String CnpjEmi { get; set; }

        public String IeEmi { get; set; }

        public String ImEmi { get; set; }

        public String EnderecoCompEmi { get; set; }

        public String EnderecoCompCons { get; set; }

        public String NumeroNFCe { get; set; }

        public String SerieNFCe { get; set; }

        public String DataHoraEmissao { get; set; }

        public String EnderecoEletronicoConsulta { get; set; }

        public String ChaveAcesso { get; set; }

        public String ProtocoloAut { get; set; }

        public String CnpjCpfConsumidor { get; set; }
        
        public String QtdTotalItens { get; set; }

        public String ValorTotal { get; set; }

        public String ValorTotalTrib { get; set; }

        public String InfoComplementares { get; set; }

        public String DataHoraAut { get; set; }

    }

    /// <summary>
    /// Both members are strings, so Valor is shown as given and is not summed or checked against
    /// ValorTotal.
    /// </summary>
    public class MV_DanfeNfce_FormaPag
    {
        public String Forma { get; set; }

        public String Valor { get; set; }
    }
}
