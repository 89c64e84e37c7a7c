/*
 * Maps FIN_Plano_De_Contas onto the plano_de_contas table with FluentNHibernate, listing the
 * account columns, three custom-typed columns and two optional many-to-one links. An account can
 * point to a parent account through id_conta_pai. FIN_Documento_ReceberMap refers to this table
 * through its own id_conta column.
 */
using System;
using Lansazo.Dominio.Entidades.Financeiro;
using static Lansazo.Dominio.Entidades.Enumerados;

namespace Lansazo.Dominio.Mapeamento.Financeiro
{
    public class FIN_Plano_De_ContasMap : FluentNHibernate.Mapping.ClassMap<FIN_Plano_De_Contas>
    {
        public FIN_Plano_De_ContasMap()
        {
            Table("plano_de_contas");
            Id(x => x.Id_Conta).Column("id_conta").GeneratedBy.Native();
            Map(x => x.Descricao).Column("descricao").Length(150);
            Map(x => x.Classificacao_Contabil).Column("classificacao_contabil").Length(50);
            // Int32.MaxValue replaces NHibernate's default string length, so long observation text
            // is not limited to a short column.
            Map(x => x.Observacao).Column("observacao").Length(Int32.MaxValue);
            Map(x => x.Aceita_Lancamento).Column("aceita_lancamento");
            Map(x => x.Tipo_Debito).Column("tipo_debito");
            Map(x => x.Sequencia).Column("sequencia");
            Map(x => x.Tipo_Conta_Dre).Column("tipo_conta_dre");
            // Default("False") only sets the column default in generated schema, and the property
            // must still hold a value when saved.
            Map(x => x.Inativa).Column("inativa").Not.Nullable().Default("False");
            Map(x => x.Data_Hora_Cadastro).Column("data_hora_cadastro");
            // Each CustomType argument decides how these values are converted to and from the
            // column. The first two are declared nullable, and Tipo_Plano_Conta is not.
            Map(x => x.Tipo_Natureza_Conta).Column("tipo_natureza_conta").CustomType<TipoNaturezaConta>().Nullable();
            Map(x => x.Indicador_Conta).Column("indicador_conta").CustomType<IndicadorConta>().Nullable();
            Map(x => x.Nivel).Column("nivel");
            Map(x => x.Codigo_Conta).Column("codigo_conta");
            Map(x => x.Codigo_Conta_Referenciado_RFB).Column("codigo_conta_referenciado_rfb");
            Map(x => x.CNPJ_Estabelecimento).Column("cnpj_estabelecimento");
            Map(x => x.Tipo_Plano_Conta).Column("tipo_plano_conta").CustomType<TipoPlanoConta>();
            Map(x => x.Tipo_Ocorrencia).Column("tipo_ocorrencia");

            // id_conta_pai is optional, so accounts without a parent can be stored.
            References(x => x.Conta_Pai).Column("id_conta_pai");
            References(x => x.Categoria_Dre).Column("id_categoria_dre");
        }
    }

    
}
