/*
 * A variation table of an online store, with its store-side code, partner id, status and a flag
 * marking the variation as visual. Like its item class, it does not implement IEntidade.
 */
using System;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Loja_Virtual_Tabela_Variacao
    {
        public virtual int Id_Loja_Virtual_Tabela_Variacao { get; set; }

        public virtual COM_Loja_Virtual Loja_Virtual { get; set; }

        public virtual int Codigo_Loja_Virtual { get; set; }

        public virtual String Descricao { get; set; }

        public virtual String Partner_Id { get; set; }

        public virtual Enumerados.SituacaoLojaVirtual Situacao_Loja_Virtual { get; set; }

        public virtual Boolean Variacao_Visual { get; set; }
    }
}
