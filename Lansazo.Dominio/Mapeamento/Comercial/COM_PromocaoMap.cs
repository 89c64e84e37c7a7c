/*
 * Maps promocao rows: a named promotion with a required validity date range, an active flag,
 * per-weekday flags, an optional time window, several type and origin codes, and audit data on who
 * created and last changed it. The filial, hierarquia, pacote and produto mappings in this folder
 * all point back to it through id_promocao.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;
using NHibernate.Type;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_PromocaoMap : ClassMap<COM_Promocao>
    {
        public COM_PromocaoMap()
        {
            base.Table("promocao");
            // GeneratedBy.Native lets the database dialect supply the key value rather than the
            // application.
            base.Id(x => x.Id_Promocao, "id_promocao").GeneratedBy.Native();
            base.Map(x => x.Nome, "nome").Length(100).Not.Nullable();
            base.Map(x => x.Data_Inicial, "data_inicial").Not.Nullable();
            base.Map(x => x.Data_Final, "data_final").Not.Nullable();
            base.Map(x => x.Ativo, "ativo").Not.Nullable();
            base.Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro").Not.Nullable();
            // Alteration time and user stay nullable, so a promotion that was never edited is
            // still valid.
            base.Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");
            base.Map(x => x.Email_Marketing_Enviado, "email_marketing_enviado").Not.Nullable();
            base.Map(x => x.Tipo_Promocao, "tipo_promocao");
            // The seven weekday flags carry no Not.Nullable, so their columns may hold null.
            base.Map(x => x.Aplicar_Segunda, "aplicar_segunda");
            base.Map(x => x.Aplicar_Terca, "aplicar_terca");
            base.Map(x => x.Aplicar_Quarta, "aplicar_quarta");
            base.Map(x => x.Aplicar_Quinta, "aplicar_quinta");
            base.Map(x => x.Aplicar_Sexta, "aplicar_sexta");
            base.Map(x => x.Aplicar_Sabado, "aplicar_sabado");
            base.Map(x => x.Aplicar_Domingo, "aplicar_domingo");
            // TimeAsTimeSpanType stores only a time of day in a SQL time column and exposes it as
            // a TimeSpan, e.g. 08:30 becomes a span of 8.5 hours.
            base.Map(x => x.Hora_Inicio, "hora_inicio").CustomType<TimeAsTimeSpanType>();
            base.Map(x => x.Hora_Fim, "hora_fim").CustomType<TimeAsTimeSpanType>();
            // The property and column names differ here, which matters when writing raw SQL
            // against this table.
            base.Map(x => x.Forcar_Aplicar_Sobre_Tabela_Preco, "forcar_sobre_tabela_preco");
            base.Map(x => x.Descricao, "descricao");
            base.Map(x => x.Autor, "autor");
            // Limite_Promocoes_Por_Ticket is stored in the column limite_promocoes_venda.
            base.Map(x => x.Limite_Promocoes_Por_Ticket, "limite_promocoes_venda");
            base.Map(x => x.Tipo, "tipo");
            base.Map(x => x.Tipo_Condicoes, "tipo_condicoes");
            base.Map(x => x.Origem, "origem");
            base.Map(x => x.Id_Promocao_Scanntech, "id_promocao_scanntech");
            base.Map(x => x.Tipo_Loja_Virtual, "tipo_loja_virtual");
            base.References(x => x.Usuario_Cadastro, "id_usuario_cadastro").Not.Nullable();
            base.References(x => x.Usuario_Alteracao, "id_usuario_alteracao");
        }
    }
}
