/*
 * Maps a history record of accounting data exports to dados_contabilidade_historico. Each record
 * holds the generation time, a sent-to-accountant flag, a note, a file path, the start and end
 * dates of the data period, the branch and the generating user.
 */
namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    using FluentNHibernate.Mapping;
    using Lansazo.Dominio.Entidades.Fiscal;

    public class FIS_Dados_Contabilidade_HistoricoMap : ClassMap<FIS_Dados_Contabilidade_Historico>
    {
        public FIS_Dados_Contabilidade_HistoricoMap()
        {
            this.Table("dados_contabilidade_historico");
            this.Id(x => x.Id_Dados_Contabilidade_Historico, "id_dados_contabilidade_historico").GeneratedBy.Native();
            this.Map(x => x.Data_Hora_Geracao, "data_hora_geracao");
            this.Map(x => x.Enviado_Contador, "enviado_contador");
            this.Map(x => x.Observacao, "observacao").Length(500);
            // Observacao and Caminho_Arquivos are both sized to 500 characters.
            this.Map(x => x.Caminho_Arquivos, "caminho_arquivos").Length(500);
            this.Map(x => x.Data_Inicio_Dados, "data_inicio_dados");
            this.Map(x => x.Data_Final_Dados, "data_final_dados");
            this.References(x => x.Filial, "id_filial");
            // Usuario is stored under id_usuario_geracao rather than a column named after the
            // property.
            this.References(x => x.Usuario, "id_usuario_geracao");
        }
    }
}
