/*
 * Maps the comanda payment entity to the comanda_forma_pgto table for NHibernate. Each row gets a
 * database-generated key and holds the paid amount, document, installment number and due date. It
 * also has six many-to-one links, and none of their foreign-key columns is declared not-null.
 */
using FluentNHibernate.Mapping;
using ERP.API.Dominio.Entidades.Comercial;

namespace ERP.API.Dominio.Mapeamento.Comercial
{
    public class COM_Comanda_Forma_PgtoMap : ClassMap<COM_Comanda_Forma_Pgto>
    {
        public COM_Comanda_Forma_PgtoMap()
        {
            Table("comanda_forma_pgto");

            //PK
            Id(x => x.Id_Comanda_Forma_Pagamento, "id_comanda_forma_pagamento").GeneratedBy.Native();

            //Atributos
            Map(x => x.Valor, "valor").Precision(12).Scale(2);
            Map(x => x.Documento, "documento").Length(50);
            Map(x => x.Parcela, "parcela");
            Map(x => x.Data_Vencimento, "data_vencimento");

            //fks
            References(x => x.Comanda, "id_comanda");
            // None of these links calls Not.Nullable, so each may be null on its own; a payment
            // can point to a credit voucher, a card operator, a package service, several of these
            // or none.
            References(x => x.Finalizador, "id_finalizador");
            References(x => x.Usuario_Lancamento, "id_usuario_lancamento");
            References(x => x.Pacote_Entidade_Servico, "id_pacote_entidade_servico");
            References(x => x.Vale_Credito, "id_vale_credito");
            References(x => x.Operadora_Cartao, "id_operadora_cartao");
        }
    }
}
