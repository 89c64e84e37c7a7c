/*
 * Maps ORS_Objeto_Ordem_Servico_Otica to table objeto_ordem_servico_oticas. The ODL, ODP, OEL and
 * OEP groups each map Esferico, Cilindrico and DNP as required decimals, and Eixo with no
 * constraints. Next come the OD/OE Adicao and pupil height columns, several measurement columns,
 * four dates, two long text fields and four many-to-one links.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.OrdemServico;


namespace Lansazo.Dominio.Mapeamento.OrdemServico
{
    public class ORS_Objeto_Ordem_Servico_OticaMap : ClassMap<ORS_Objeto_Ordem_Servico_Otica>
    {
        public ORS_Objeto_Ordem_Servico_OticaMap()
        {
            Table("objeto_ordem_servico_oticas");
            Id(x => x.Id_Objeto_Ordem_Servico_Otica, "id_objeto_ordem_servico_otica")
                .GeneratedBy.Native();

            // Precision 5 with scale 2 keeps three integer digits and two decimals, so values from
            // -999.99 to 999.99 fit (for example -2.25); a value with more integer digits does not
            // fit the column.
            Map(x => x.ODL_Esferico, "odl_esferico")
                .Precision(5)
                .Scale(2)
                .Not.Nullable();

            Map(x => x.ODL_Cilindrico, "odl_cilindrico")
                .Precision(5)
                .Scale(2)
                .Not.Nullable();


            // Eixo has no precision or nullability set, so it takes the column type and
            // nullability implied by its property type.
            Map(x => x.ODL_Eixo, "odl_eixo");


            Map(x => x.ODL_DNP, "odl_dnp")
               .Precision(5)
               .Scale(2)
               .Not.Nullable();

            Map(x => x.ODP_Esferico, "odp_esferico")
                .Precision(5)
                .Scale(2)
                .Not.Nullable();

            Map(x => x.ODP_Cilindrico, "odp_cilindrico")
                .Precision(5)
                .Scale(2)
                .Not.Nullable();

            Map(x => x.ODP_Eixo, "odp_eixo");


            Map(x => x.ODP_DNP, "odp_dnp")
               .Precision(5)
               .Scale(2)
               .Not.Nullable();



            Map(x => x.OEL_Esferico, "oel_esferico")
                .Precision(5)
                .Scale(2)
                .Not.Nullable();

            Map(x => x.OEL_Cilindrico, "oel_cilindrico")
                .Precision(5)
                .Scale(2)
                .Not.Nullable();

            Map(x => x.OEL_Eixo, "oel_eixo");


            Map(x => x.OEL_DNP, "oel_dnp")
               .Precision(5)
               .Scale(2)
               .Not.Nullable();


            Map(x => x.OEP_Esferico, "oep_esferico")
                .Precision(5)
                .Scale(2)
                .Not.Nullable();


            Map(x => x.OEP_Cilindrico, "oep_cilindrico")
                .Precision(5)
                .Scale(2)
                .Not.Nullable();

            Map(x => x.OEP_Eixo, "oep_eixo");

            Map(x => x.OEP_DNP, "oep_dnp")
               .Precision(5)
               .Scale(2)
               .Not.Nullable();



            // Both Adicao columns are required, although the pupil heights and measurements below
            // are not.
            Map(x => x.OD_Adicao, "od_adicao")
            .Precision(5)
            .Scale(2)
            .Not.Nullable();


            Map(x => x.OE_Adicao, "oe_adicao")
            .Precision(5)
            .Scale(2)
            .Not.Nullable();


            Map(x => x.OD_Altura_Pupila, "od_altura_pupila");
            Map(x => x.OE_Altura_Pupila, "oe_altura_pupila");

            Map(x => x.Distancia_Pupilar, "distancia_pupilar");
            Map(x => x.Ponte, "ponte");
            Map(x => x.Aro, "aro");
            Map(x => x.Diagonal_Maior, "diagonal_maior");
            Map(x => x.Diametro_Apurado, "diametro_apurado");


            // None of the four dates is required, so a record can be saved before Data_Entrega is
            // filled.
            Map(x => x.Data_Receita, "data_receita");
            Map(x => x.Data_Vencimento_Receita, "data_vencimento_receita");
            Map(x => x.Data_Prev_Entrega, "data_prev_entrega");
            Map(x => x.Data_Entrega, "data_entrega");

            // Length(5000) sizes both free-text columns at 5000 characters in the generated
            // schema.
            Map(x => x.Instrucoes, "instrucoes").Length(5000);
            Map(x => x.Observacoes, "observacoes").Length(5000);

            // The composite foreign key must list id_ordem_servico before id_objeto to match the
            // order of the referenced key.
            References(x => x.Objeto_Ordem_Servico).Columns(new[] { "id_ordem_servico", "id_objeto" });
            // Entidade_Laboratorio, Entidade_Medico and Usuario_Entrega are optional many-to-one
            // links, each on a single column.
            References(x => x.Entidade_Laboratorio, "id_laboratorio");
            References(x => x.Entidade_Medico, "id_medico");
            References(x => x.Usuario_Entrega, "id_usuario_entrega");
        }
    }
}
