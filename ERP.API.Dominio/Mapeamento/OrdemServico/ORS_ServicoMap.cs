/*
 * Stores the service entity in the servico table: its name, status and price, and per tax its
 * rate, base-calculation factor and, for some taxes, a tax-situation id, plus municipal code,
 * flags, and references to unit of measure, classification and group. Tax columns are all required
 * and use precision 5 with scale 2. The constructor only declares the mapping for NHibernate to
 * read at configuration time.
 */
using ERP.API.Dominio.Entidades.Logistica;
using ERP.API.Dominio.Entidades.OrdemServico;
using FluentNHibernate.Mapping;
using System;

namespace ERP.API.Dominio.Mapeamento.OrdemServico
{
    /// <summary>
    /// Mapa da entidade ORS_Servico que representa o serviço de ordem de serviço
    /// </summary>
    public class ORS_ServicoMap : ClassMap<ORS_Servico>
    {
        /// <summary>
        /// Construtor da classe
        /// </summary>
        public ORS_ServicoMap()
        {
            this.Table("servico");

            Id(x => x.Id_Servico, "id_servico").GeneratedBy.Native();
            Map(x => x.Nome, "nome").Length(60).Not.Nullable();
            Map(x => x.Situacao, "situacao").Not.Nullable();
            // Precision 12 with scale 2 allows up to 9999999999.99.
            Map(x => x.Preco, "preco").Precision(12).Scale(2).Not.Nullable();

            //Iss
            Map(x => x.Aliquota_Iss, "aliquota_iss").Precision(5).Scale(2).Not.Nullable();
            // The tax-situation ids are plain integer columns, not References, so no related
            // entity is loaded for them.
            Map(x => x.Id_Situacao_Tributaria_Issqn, "id_situacao_tributaria_issqn").Not.Nullable();
            Map(x => x.Aliquota_Issqn, "aliquota_issqn").Precision(5).Scale(2).Not.Nullable();
            // Precision 5 with scale 2 caps rates and factors at 999.99, so a factor of 100.00
            // fits but 1000.00 does not.
            Map(x => x.Fator_Base_Calculo_Issqn, "fator_base_calculo_issqn").Precision(5).Scale(2).Not.Nullable();

            //Pis
            Map(x => x.Id_Situacao_Tributaria_Pis, "id_situacao_tributaria_pis").Not.Nullable();
            Map(x => x.Aliquota_Pis, "aliquota_pis").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Fator_Base_Calculo_Pis, "fator_base_calculo_pis").Precision(5).Scale(2).Not.Nullable();

            //Pis St
            Map(x => x.Aliquota_Pis_St, "aliquota_pis_st").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Fator_Base_Calculo_Pis_St, "fator_base_calculo_pis_st").Precision(5).Scale(2).Not.Nullable();

            //Cofins
            Map(x => x.Id_Situacao_Tributaria_Cofins, "id_situacao_tributaria_cofins").Not.Nullable();
            Map(x => x.Aliquota_Cofins, "aliquota_cofins").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Fator_Base_Calculo_Cofins, "fator_base_calculo_cofins").Precision(5).Scale(2).Not.Nullable();

            //Cofins St
            Map(x => x.Aliquota_Cofins_St, "aliquota_cofins_st").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Fator_Base_Calculo_Cofins_St, "fator_base_calculo_cofins_st").Precision(5).Scale(2).Not.Nullable();

            //Csll
            Map(x => x.Fator_Retencao_CSLL, "fator_retencao_csll").Precision(5).Scale(2).Not.Nullable();

            //Inss
            Map(x => x.Aliquota_Inss, "aliquota_inss").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Fator_Base_Calculo_Inss, "fator_base_calculo_inss").Precision(5).Scale(2).Not.Nullable();

            //Ir
            Map(x => x.Aliquota_Ir, "aliquota_ir").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Fator_Base_Calculo_Ir, "fator_base_calculo_ir").Precision(5).Scale(2).Not.Nullable();

            //Iss
            Map(x => x.Fator_Base_Calculo_Iss, "fator_base_calculo_iss").Precision(5).Scale(2).Not.Nullable();          

            // The property name differs from the cod_municipal_servico column it is stored in, and
            // the value is limited to 10 characters.
            Map(x => x.CodigoMunicipalServico, "cod_municipal_servico").Length(10);
            // Unlike the tax columns, these flags are not declared Not.Nullable.
            Map(x => x.Ausente, "ausente");
            Map(x => x.Exibir_Agendamento, "exibir_agendamento");
            // Default sets the column default in generated schema DDL only; it does not set the
            // property on a new entity.
            Map(x => x.Nao_Considerar_Faturamento, "nao_considerar_faturamento").Default("false");

            // Unit of measure and classification are required foreign keys, while the group
            // reference at the next lines may be left empty.
            References(x => x.Unidade_Medida, "id_unidade_medida").Not.Nullable();
            References(x => x.Classificacao_Servico, "id_classificacao_servico").Not.Nullable();
            References(x => x.Grupo_Servico, "id_grupo_servico");

            // Holds a code of up to 200 characters and is optional.
            Map(x => x.Codigo_Importacao, "codigo_importacao").Length(200);

        }

    }
}
