    /*
     * Describes a promotion as a plain persisted record with no behaviour. It holds the name and
     * validity date range, an active flag, and audit fields for who created it and who last
     * changed it. It also holds the weekdays and optional time window in which the promotion may
     * apply, a per-ticket limit and several short-coded type fields.
     */
    using System;
    using FluentNHibernate.Mapping;
    using Lansazo.Dominio.Entidades.Sistema;
    using Lansazo.Framework.Util;
    
    namespace Lansazo.Dominio.Entidades.Comercial
    {
        /// <summary>
        /// Classe de mapeamento da entidade COM_Promocao com o banco de dados
        /// </summary>
        public class COM_Promocao : IEntidade
        {
            #region PROPRIEDADES
            public virtual short Id_Promocao { get; set; }
            public virtual string Nome { get; set; }
            public virtual DateTime Data_Inicial { get; set; }
            public virtual DateTime Data_Final { get; set; }
            public virtual Boolean Ativo { get; set; }
            public virtual SIS_Usuario Usuario_Cadastro { get; set; }
            public virtual DateTime Data_Hora_Cadastro { get; set; }
            public virtual SIS_Usuario Usuario_Alteracao { get; set; }
            /// <summary>
            /// The change timestamp is nullable while the creation timestamp is not, so a record
            /// that was never altered can leave it empty.
            /// </summary>
            public virtual DateTime? Data_Hora_Alteracao { get; set; }
            public virtual Boolean Email_Marketing_Enviado { get; set; }
            public virtual short Tipo_Promocao { get; set; }
            /// <summary>
            /// Seven independent day flags, so any combination of days, including none, can be set.
            /// </summary>
            public virtual bool Aplicar_Segunda { get; set; }
            public virtual bool Aplicar_Terca { get; set; }
            public virtual bool Aplicar_Quarta { get; set; }
            public virtual bool Aplicar_Quinta { get; set; }
            public virtual bool Aplicar_Sexta { get; set; }
            public virtual bool Aplicar_Sabado { get; set; }
            public virtual bool Aplicar_Domingo { get; set; }
            /// <summary>
            /// Both ends of the time window are nullable TimeSpan values and can be set or left
            /// empty independently of each other.
            /// </summary>
            public virtual TimeSpan? Hora_Inicio { get; set; }
            public virtual TimeSpan? Hora_Fim { get; set; }
            public virtual bool Forcar_Aplicar_Sobre_Tabela_Preco { get; set; }
            public virtual string Descricao { get; set; }
            public virtual string Autor { get; set; }
            public virtual short Limite_Promocoes_Por_Ticket { get; set; }
            public virtual short Tipo { get; set; }
    	    public virtual short Tipo_Condicoes { get; set; }
    	    public virtual short Origem { get; set; }
            #endregion
            #region PROPRIEDADES_NAO_MAPEADAS
            /// <summary>
            /// These two properties sit outside the PROPRIEDADES region, in the region labelled as
            /// not mapped.
            /// </summary>
            public virtual long Id_Promocao_Scanntech { get; set; }
            public virtual short Tipo_Loja_Virtual { get; set; }
    	    #endregion
        }
    }
