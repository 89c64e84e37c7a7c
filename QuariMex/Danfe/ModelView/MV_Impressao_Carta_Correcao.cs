using System;

namespace QuariMex.Danfe.ModelView
{
    /// <summary>
    /// Dados da impressão da carta de correção (CC-e) da NF-e: fonte "dts_relatorio" do relatório
    /// Rec_Danfe.CartaCorrecao; a chave, a data de emissão e o CNPJ do emitente também nomeiam a pasta e o PDF.
    /// </summary>
    public class MV_Impressao_Carta_Correcao
    {
        public string ChaveNota { get; set; }
        /// <summary>
        /// Never null; left unset it is DateTime.MinValue, and that value then goes into the folder
        /// and PDF name.
        /// </summary>
        public DateTime DataHoraEmissao { get; set; }
        public string CnpjEmitente { get; set; }
    }
}
