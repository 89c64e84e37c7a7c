/*
 * Holds a user's login data, profile, work branch, roles, display preferences, image, default
 * printers and billing start settings as an IEntidade. All members are virtual settable
 * properties, which NHibernate's proxies need. ToString is the only behavior, and it returns the
 * user's name when one is set.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Pessoas;
using static Lansazo.Dominio.Entidades.Enumerados;

namespace Lansazo.Dominio.Entidades.Sistema
{
    public class SIS_Usuario : IEntidade
    {
        #region Propriedades

        public virtual Int16 Id_Usuario { get; set; }
        public virtual String Login { get; set; }
        public virtual String Nome { get; set; }
        public virtual Boolean Ativo { get; set; }
        public virtual String Senha { get; set; }
        public virtual int? Id_Ultimo_Correio_Eletronico_Lido { get; set; }
        /// <summary>
        /// The profile is kept as a plain short id that matches
        /// SIS_Perfil_Usuario.Id_Perfil_Usuario, not as an object reference like Filial_Trabalho
        /// and Entidade.
        /// </summary>
        public virtual Int16 Id_Perfil_Usuario { get; set; }
        public virtual PES_Filial Filial_Trabalho { get; set; }
        public virtual Boolean Vendedor { get; set; }
        public virtual String Email { get; set; }
        public virtual PES_Entidade Entidade { get; set; }
        public virtual Boolean Tecnico { get; set; }
        public virtual int? Id_Vendedor_Umovme { get; set; }
        public virtual DateTime? Data_Hora_Alteracao { get; set; }
        public virtual Boolean Exibir_Atalhos_Reduzidos { get; set; }
        public virtual Boolean Exibir_Menu_Reduzido { get; set; }
        public virtual Boolean Exibir_Avisos_Sistema_Reduzido { get; set; }
        public virtual String Codigo_Autorizacao { get; set; }
        /// <summary>
        /// Raw image bytes; null when the user has no picture stored.
        /// </summary>
        public virtual byte[] Imagem_Usuario { get; set; }
        public virtual ModoLeituraFaturamento Funcao_Inicial_Faturamento { get; set; }
        public virtual Boolean Bloquear_Funcao_Inicial_Faturamento { get; set; }
        public virtual String Impressora_Padrao_Comprovante { get; set; }
        public virtual String Impressora_Padrao_Etiqueta { get; set; }
        public virtual TipoEmissaoPedidoVenda TipoEmissoaPedidoVenda { get; set; }

        #endregion

        /// <summary>
        /// When Nome is null or empty, this falls back to object.ToString(), which gives the full
        /// type name, so callers never get an empty string.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Nome))
            {
                return Nome;
            }

            return base.ToString();
        }
    }
}
