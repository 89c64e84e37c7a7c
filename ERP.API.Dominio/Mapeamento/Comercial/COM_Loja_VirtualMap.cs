/*
 * Maps virtual store settings to loja_virtual, with a generated key, a required branch and an
 * optional price table link. It also maps required text fields for the store description, URL,
 * login, password and consumer key pair.
 */
using ERP.API.Dominio.Entidades.Comercial;
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Comercial
{
    public class COM_Loja_VirtualMap : ClassMap<COM_Loja_Virtual>
    {
        public COM_Loja_VirtualMap()
        {
            #region Definição da Tabela
            Table("loja_virtual");

            //Chave Primária, do tipo sequencial
            Id(x => x.Id_Loja_Virtual, "id_loja_virtual").GeneratedBy.Native();

            //Campo obrigatório - filial da tabela
            References(x => x.Filial, "id_filial").Not.Nullable();        

            //abrir chave estrangeira TABELA_PRECO
            References(x => x.Tabela_Preco, "id_tabela_preco_loja_virtual");
            #endregion

            #region Propriedades Tabela

            // Every property in this region is declared not-null, so a store row cannot be saved
            // without all six values.
            Map(x => x.Descricao, "descricao").Not.Nullable().Length(200);
            Map(x => x.Url_Loja_Virtual, "url_loja_virtual").Not.Nullable().Length(200);
            Map(x => x.Usuario_Loja_Virtual, "usuario_loja_virtual").Not.Nullable().Length(100);
            // The password and consumer secret are mapped as plain strings of up to 200
            // characters, and this mapping applies no conversion to them.
            Map(x => x.Senha_Loja_Virtual, "senha_loja_virtual").Not.Nullable().Length(200);
            Map(x => x.Consumer_Key, "consumer_key").Not.Nullable().Length(200);
            Map(x => x.Consumer_Secret, "consumer_secret").Not.Nullable().Length(200);

            #endregion
        }
    }
}
