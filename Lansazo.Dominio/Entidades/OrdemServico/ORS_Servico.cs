/*
 * Service catalog entity that service-order lines refer to. It holds a name, situation code, unit,
 * price, classification, group and CNAE configuration, plus tax settings for ISS, ISSQN, PIS,
 * COFINS, INSS, IR and CSLL. It also has an optional billing product and flags for scheduling and
 * billing. ToString returns the name when one is set.
 */
using System;
using Lansazo.Dominio.Entidades.Pessoas;
using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Entidades.OrdemServico
{
    public class ORS_Servico : IEntidade
    {
        public virtual int Id_Servico { get; set; }

        public virtual string Nome { get; set; }

        public virtual Int16 Situacao { get; set; }

        public virtual bool Ausente { get; set; }

        public virtual LGT_Unidade_Medida Unidade_Medida { get; set; }

        public virtual decimal Preco { get; set; }

        public virtual ORS_Classificacao_Servico Classificacao_Servico { get; set; }

        public virtual PES_Configuracao_Filial_Cnae Configuracao_Filial_Cnae { get; set; }

        /// <summary>
        /// Each tax has an aliquota and a Fator_Base_Calculo, and ISSQN, PIS and COFINS also carry
        /// an Int16 situation code. This class only stores these values and applies no formula to
        /// them.
        /// </summary>
        public virtual decimal Aliquota_Iss { get; set; }

        public virtual Int16 Id_Situacao_Tributaria_Issqn { get; set; }

        public virtual decimal Aliquota_Issqn { get; set; }

        public virtual decimal Fator_Base_Calculo_Issqn { get; set; }

        public virtual Int16 Id_Situacao_Tributaria_Pis { get; set; }

        public virtual decimal Aliquota_Pis { get; set; }

        public virtual decimal Fator_Base_Calculo_Pis { get; set; }

        /// <summary>
        /// PIS and COFINS each have an extra St aliquota and factor pair.
        /// </summary>
        public virtual decimal Aliquota_Pis_St { get; set; }

        public virtual decimal Fator_Base_Calculo_Pis_St { get; set; }

        public virtual Int16 Id_Situacao_Tributaria_Cofins { get; set; }

        public virtual decimal Aliquota_Cofins { get; set; }

        public virtual decimal Fator_Base_Calculo_Cofins { get; set; }

        public virtual decimal Aliquota_Cofins_St { get; set; }

        public virtual decimal Fator_Base_Calculo_Cofins_St { get; set; }

        public virtual decimal Aliquota_Inss { get; set; }

        public virtual decimal Fator_Base_Calculo_Inss { get; set; }

        public virtual decimal Aliquota_Ir { get; set; }

        public virtual decimal Fator_Base_Calculo_Ir { get; set; }

        public virtual decimal Fator_Base_Calculo_Iss { get; set; }

        /// <summary>
        /// CSLL has only this retention factor, with no aliquota or base factor of its own.
        /// </summary>
        public virtual decimal Fator_Retencao_CSLL { get; set; }

        public virtual string CodigoMunicipalServico { get; set; }

        public virtual bool Exibir_Agendamento { get; set; }

        public virtual bool Nao_Considerar_Faturamento { get; set; }

        public virtual ORS_Grupo_Servico Grupo_Servico { get; set; }

        public virtual LGT_Produto Produto_Faturamento { get; set; }

        public virtual string Codigo_Importacao { get; set; }

        /// <summary>
        /// The indicator codes are kept as raw Int16 values; Exigibilidade_Iss is a separate entity
        /// reference.
        /// </summary>
        public virtual Int16 Indicador_Exigibilidade_Iss { get; set; }

        public virtual Int16 Indicador_Incentivo_Fiscal { get; set; }

        public virtual ORS_Servico_Exigibilidade Exigibilidade_Iss { get; set; }

        public virtual bool Servico_Faturamento_Portal { get; set; }

        public virtual int Dias_Criar_Tarefa { get; set; }

        /// <summary>
        /// Falls back to the inherited object text when Nome is null or empty.
        /// </summary>
        public override string ToString()
        {
            if (!String.IsNullOrEmpty(this.Nome))
            {
                return this.Nome;
            }
            else
            {
                return base.ToString();
            }
        }
    }
}
