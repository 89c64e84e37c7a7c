/*
 * Sends a status query through SatFacede with a random session number and an empty third argument;
 * Consultar returns nothing.
 */
using System;
using QuariMex.BO.SAT.SatFacede;
using QuariMex.BO.SAT;

namespace QuariMex.BO.SAT
{
	public class ConsultarStatusOperacional
	{
		public void Consultar(string codigoAtivacao, ModeloSAT modeloSat)
		{
			int numeroSessao = new Random().Next(999999);
			SatFacede.SatFacede sf = new SatFacede.SatFacede(modeloSat);
			SatFacede.SATRetorno res = sf.ConsultarStatusOperacional(numeroSessao, codigoAtivacao, "");
		}
	}
}
