/*
 * Thin pass-throughs to SatFacede for the chosen model: Consultar returns only the answer's
 * message text, while ExtrairLogs returns the whole SATRetorno for the caller's session number.
 */
using QuariMex.BO.SAT.SatFacede;

namespace QuariMex.BO.SAT
{
	public class ConsultarSat
	{
		public string Consultar(ModeloSAT modeloSat, int sessao)
		{
			SatFacede.SatFacede sts = new SatFacede.SatFacede(modeloSat);
			var status = sts.ConsultarSAT(sessao);
			return status.Mensagem;

		}

		public SATRetorno ExtrairLogs(ModeloSAT modeloSat, int sessao, string codigoAtivacao)
		{
			SatFacede.SatFacede sts = new SatFacede.SatFacede(modeloSat);
			var status = sts.ExtrairLogs(sessao, codigoAtivacao);
			return status;

		}
	}
}
