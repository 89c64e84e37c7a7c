/*
 * Checks that the sub-command integer is a defined TipoSubComando value, then asks SatFacede to
 * activate the device of the given model with a random session number from 0 to 999998. Ativar
 * returns nothing, so failures reach the caller only as exceptions.
 */
using System;
using QuariMex.BO.SAT.SatFacede;
using SelreNex.Dominio.Entidades;

namespace QuariMex.BO.SAT
{
	public class AtivarSat
	{

		public void Ativar(ModeloSAT modeloSat, string codigoAtivacao, int tipoSubComando, string cnpj, int codUf)
		{
			try
			{
				if (!Enum.IsDefined(typeof(TipoSubComando), tipoSubComando))
				{
					throw new Exception("O valor do tipo sub comando não é válido.");
				}

				int numeroSessao = new Random().Next(999999);
				SatFacede.SatFacede sf = new SatFacede.SatFacede(modeloSat);
				SatFacede.SATRetorno res = sf.AtivarSAT(numeroSessao, (TipoSubComando)tipoSubComando, codigoAtivacao, cnpj, codUf);
			}
			catch (Exception ex)
			{
				throw ex;
			}




		}

	}



}
