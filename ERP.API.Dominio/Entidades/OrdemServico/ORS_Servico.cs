/*
 * Describes a billable service: name, status, unit, price, classification and group, and its tax
 * codes. Rates and base-calculation factors are stored for ISS, ISSQN, PIS, COFINS, INSS, IR and
 * CSLL retention. It also holds a municipal code, scheduling and billing flags, and an import
 * code. ToString shows the name when one is present.
 */
using System;

namespace ERP.API.Dominio.Entidades.OrdemServico
{
	/// <summary>
	/// Objeto que representa a tabela [ORS_SERVICO]
	/// </summary>
	public class ORS_Servico : IEntidade
	{
		public virtual Int32 Id_Servico { get; set; }

		public virtual String Nome { get; set; }

		public virtual Int16 Situacao { get; set; }

		public virtual Boolean Ausente { get; set; }

		public virtual Dominio.Entidades.Logistica.LGT_Unidade_Medida Unidade_Medida { get; set; }

		public virtual Decimal Preco { get; set; }

        public virtual ORS_Classificacao_Servico Classificacao_Servico { get; set; }

		/// <summary>
		/// Each tax is a rate and a base factor stored separately. This class applies neither, so
		/// any tax calculation happens in the code that reads them.
		/// </summary>
		public virtual Decimal Aliquota_Iss { get; set; }

		public virtual Int16 Id_Situacao_Tributaria_Issqn { get; set; }

		public virtual Decimal Aliquota_Issqn { get; set; }

		public virtual Decimal Fator_Base_Calculo_Issqn { get; set; }

		public virtual Int16 Id_Situacao_Tributaria_Pis { get; set; }

		public virtual Decimal Aliquota_Pis { get; set; }

		public virtual Decimal Fator_Base_Calculo_Pis { get; set; }

		public virtual Decimal Aliquota_Pis_St { get; set; }

		public virtual Decimal Fator_Base_Calculo_Pis_St { get; set; }

		public virtual Int16 Id_Situacao_Tributaria_Cofins { get; set; }

		public virtual Decimal Aliquota_Cofins { get; set; }

		public virtual Decimal Fator_Base_Calculo_Cofins { get; set; }

		public virtual Decimal Aliquota_Cofins_St { get; set; }

		public virtual Decimal Fator_Base_Calculo_Cofins_St { get; set; }

		public virtual Decimal Aliquota_Inss { get; set; }

		public virtual Decimal Fator_Base_Calculo_Inss { get; set; }

		public virtual Decimal Aliquota_Ir { get; set; }

		public virtual Decimal Fator_Base_Calculo_Ir { get; set; }

		public virtual Decimal Fator_Base_Calculo_Iss { get; set; }

		public virtual Decimal Fator_Retencao_CSLL { get; set; }

		public virtual String CodigoMunicipalServico { get; set; }

		public virtual Boolean Exibir_Agendamento { get; set; }

		public virtual Boolean Nao_Considerar_Faturamento { get; set; }

        public virtual ORS_Grupo_Servico Grupo_Servico { get; set; }

        public virtual string Codigo_Importacao { get; set; }

        /// <summary>
        /// Returns Nome when it is neither null nor empty, so a service named "Instalacao" prints
        /// as that. Otherwise it falls back to the base ToString.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(this.Nome))
            {
                return this.Nome;
            }
            return base.ToString();
        }
    }
}
