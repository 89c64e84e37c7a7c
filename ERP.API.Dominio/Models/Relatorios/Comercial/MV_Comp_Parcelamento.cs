/*
 * Describes a purchase split into instalments: the buyer and CPF/CNPJ, the purchase date and
 * amounts, and one row per instalment. Values are kept as text, so nothing here checks that the
 * instalments add up to Valor_Parcelado.
 */
using System.Collections.Generic;

namespace ERP.API.Dominio.Models.Relatorios.Comercial
{
    public class MV_Comp_Parcelamento
    {
        public MV_Comp_Parcelamento()
        {
            // Starts empty so instalment rows can be appended directly.
            Parcelas = new List<MV_Comp_Parcelamento_Parcelas>();
        }

        public string Entidade { get; set; }
        public string CpfCnpj { get; set; }
        public string Data_Compra { get; set; }
        public string Valor_Compra { get; set; }
        public string Valor_Parcelado { get; set; }
        public List<MV_Comp_Parcelamento_Parcelas> Parcelas { get; set; }
    }

    public class MV_Comp_Parcelamento_Parcelas
    {
        public string Documento { get; set; }
        public string Vencimento { get; set; }
        public string Valor { get; set; }
    }
}
