/*
 * Holds one contact linked to its owner only through the bare int Id_Entidade. Id_Tipo_Contato is
 * a short code, and Enviar_Email_Documentos defaults to false.
 */
using FluentNHibernate.Automapping;
using Lansazo.Framework.Util;

/// <summary>
/// Nome: PES_Entidade_Contato
/// Descrição: Classe referente a tabela TB_PES_Entidade_Contato
/// </summary>

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Entidade_Contato : IEntidade
    {
        public virtual int Id_Contato { get; set; }
        public virtual int Id_Entidade { get; set; }
        public virtual short Id_Tipo_Contato { get; set; }
        public virtual string Nome { get; set; }
        public virtual string Fone_Ddd { get; set; }
        public virtual string Fone_Numero { get; set; }
        public virtual string Email { get; set; }

        public virtual bool Enviar_Email_Documentos { get; set; }
    }
}
