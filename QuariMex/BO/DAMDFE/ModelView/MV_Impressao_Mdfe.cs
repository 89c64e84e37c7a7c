/*
 * Flat row bound to the main report as dataset "dts_mdfe". Dates, numbers and the protocol arrive
 * already formatted as strings, and the barcode, QR code and logo arrive as image bytes.
 */
namespace QuariMex.BO.DAMDFE.ModelView {
    public class MV_Impressao_Mdfe {
        public string Emit_Razao_Social { get; set; }
        public string Emit_Logradouro { get; set; }
        public string Emit_Cidade { get; set; }
        public string Emit_Cep { get; set; }
        /// <summary>
        /// Holds the CNPJ when present, otherwise the CPF, otherwise "".
        /// </summary>
        public string Emit_CpfCnpj { get; set; }
        public string Emit_IE { get; set; }
        public string Emit_Rntrc { get; set; }
        public byte[] Emit_Logo { get; set; }

        public string Modelo { get; set; }
        public string Serie { get; set; }
        public string Numero { get; set; }
        public string Data_Hora_Emissao { get; set; }
        public string UF_Carregamento { get; set; }
        public string UF_Descarregamento { get; set; }

        public string Chave_Acesso { get; set; }
        public string Protocolo_Autorizacao { get; set; }

        public decimal Valor_Total { get; set; }
        public decimal Peso_Total { get; set; }
        /// <summary>
        /// Document counts are held as decimal, like the value and weight totals.
        /// </summary>
        public decimal Quantidade_Nfe { get; set; }
        public decimal Quantidade_Cte { get; set; }
        public byte[] Cod_Barras { get; set; }
        public byte[] QR_Code { get; set; }

        public string Observacoes { get; set; }

        public string Veiculo_Placa {get;set;}

        public string Veiculo_Rntrc {get;set;}

      
    }
}
