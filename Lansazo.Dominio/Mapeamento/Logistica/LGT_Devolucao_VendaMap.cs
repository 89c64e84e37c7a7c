/*
 * Maps a sale return to table devolucao_venda, tying it to a branch, users, customer, entry
 * invoice, referenced PDV operation and salesperson, and owning its items and financial entries.
 * Registration data, status and locator code are required. Alteration and cancellation data are
 * optional.
 */
using System;
using Lansazo.Dominio.Entidades.Fiscal;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.PDV;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Devolucao_VendaMap : FluentNHibernate.Mapping.ClassMap<LGT_Devolucao_Venda>
    {
        public LGT_Devolucao_VendaMap()
        {
            Table("devolucao_venda");
            // Native lets the database's own identity or sequence mechanism produce the id on
            // insert.
            Id(x => x.Id_Devolucao_Venda, "id_devolucao_venda").GeneratedBy.Native();

            Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro").Not.Nullable();
            Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");
            Map(x => x.Situacao, "situacao").Not.Nullable();
            Map(x => x.Codigo_Localizador, "codigo_localizador").Length(20).Not.Nullable();
            Map(x => x.Data_Hora_Cancelamento, "data_hora_cancelamento");
            Map(x => x.Motivo_Cancelamento, "motivo_cancelamento").Length(40);
            // Stock document and stock location are stored as raw ids, so no entity is loaded for
            // them.
            Map(x => x.Id_Documento_Estoque_Entrada, "id_documento_estoque_entrada");
            Map(x => x.Id_Local_Estoque, "id_local_estoque");

            // Only the branch and registering user are required references. The others may be
            // null, for example before the return is altered or cancelled.
            References(x => x.Filial, "id_filial").Not.Nullable();
            References(x => x.Usuario_Cadastro, "id_usuario_cadastro").Not.Nullable();
            References(x => x.Usuario_Alteracao, "id_usuario_alteracao");
            References(x => x.Entidade_Cliente, "id_entidade_cliente");
            References(x => x.Usuario_Cancelamento, "id_usuario_cancelamento");
            References(x => x.Nota_Fiscal_Entrada, "id_nota_fiscal_entrada");
            References(x => x.Operacao_Pdv_Referenciada, "id_operacao_pdv_referenciada");
            References(x => x.Usuario_Vendedor, "id_usuario_vendedor");

            // With Inverse, the child rows write the foreign key themselves, so each item must
            // point back to this return. AllDeleteOrphan saves and deletes items with the return
            // and deletes any item removed from the collection.
            HasMany(x => x.ItensDevolucao).KeyColumns.Add("id_devolucao_venda").Cascade.AllDeleteOrphan().Inverse();
            HasMany(x => x.LancamentosDevolucao).KeyColumns.Add("id_devolucao_venda").Cascade.AllDeleteOrphan().Inverse();
        }
    }
}
