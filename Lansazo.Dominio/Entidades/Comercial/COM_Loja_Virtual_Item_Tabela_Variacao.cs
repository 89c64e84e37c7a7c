/*
 * An entry of an online-store variation table, holding its store-side code, partner id,
 * description and status. Unlike most classes here it does not implement IEntidade.
 */
using System;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Loja_Virtual_Item_Tabela_Variacao
    {
        public virtual int Id_Loja_Virtual_Item_Tabela_Variacao { get; set; }

        public virtual COM_Loja_Virtual_Tabela_Variacao Loja_Virtual_Tabela_Variacao { get; set; }

        public virtual COM_Loja_Virtual Loja_Virtual { get; set; }

        public virtual int Codigo_Loja_Virtual { get; set; }

        public virtual String Descricao { get; set; }

        public virtual String Partner_id { get; set; }

        public virtual Enumerados.SituacaoLojaVirtual Situacao_Loja_Virtual { get; set; }
    }
}
