/*
 * One row of the drivers subreport dataset "dts_mdfe_condutores", copied from a driver record.
 */
namespace QuariMex.BO.DAMDFE.ModelView {
    public class MV_Impressao_Mdfe_Condutores {
        public string Condutor_Cpf { get; set; }
        public string Condutor_Nome { get; set; }        
    }
}
