using System;
using System.Text;
using QuariMex.BO.SAT.SatFacede;
using QuariMex.BO.SAT;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

namespace QuariMex.BO.SAT
{
	public class AssociarAssinaturaSat
	{
		/// <summary>
		/// Signs the two CNPJs, developer's first, with the certificate's private key and sends the
		/// signature as Base64 through the facade. Next(999999) gives a session number from 0 to
		/// 999998.
		/// </summary>
		public void Associar(ModeloSAT modeloSat, string codigoAtivacao, string cnpjDesenv, string cnpjContribuinte, X509Certificate2 certificado)
		{
			// gera um número aleatório de seis dígitos.
			int numeroSessao = new Random().Next(999999);
			// concatena string (referente ao procedimento 4.2.3 do Manual). 
			string concatenado = cnpjDesenv + cnpjContribuinte;
			// encode do conteúdo da variável concatenado
			string assinaturaBase64 = Convert.ToBase64String(Sign(concatenado, certificado));
			// carrega o objeto da classe de integração.
			SatFacede.SatFacede sf = new SatFacede.SatFacede(modeloSat);
			var sat = sf.AssociarAssinatura(numeroSessao, codigoAtivacao, cnpjDesenv, assinaturaBase64);
		}

		/// <summary>
		/// The certificate must expose its private key as an RSACryptoServiceProvider; any other
		/// key type makes the cast throw. The formatter signs a precomputed digest, so the name
		/// passed to SetHashAlgorithm must stay SHA256 to match the hash computed below.
		/// </summary>
		private static byte[] Sign(string text, X509Certificate2 certificado)
		{
			// encoding do conteúdo da string já concatenada.
			byte[] dados = Encoding.UTF8.GetBytes(text);

			// utilizando o certificado digital para assinar os dados de entrada.
			using (RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)certificado.PrivateKey)
			{
				// criação de HASH SHA256 da informação
				SHA256 sha256 = SHA256.Create();
				byte[] hash = sha256.ComputeHash(dados);

				// assinatura com a chave privada do certificado digital.
				RSAPKCS1SignatureFormatter rsaFormatter = new RSAPKCS1SignatureFormatter(rsa);

				// hash cryptography SHA-256.
				rsaFormatter.SetHashAlgorithm("SHA256");

				// retorno da assinatura.
				return rsaFormatter.CreateSignature(hash);
			}
		}

	}
}
