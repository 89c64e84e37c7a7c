using ERP.API.Dominio.Entidades.Sistema;
using System;

namespace ERP.API.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Promotion header. Per-product prices and percentages live in COM_Promocao_Produto, which
    /// points back here through Promocao. The key is a short, so identifiers stop at 32767. Nothing
    /// in this class checks that Data_Final is not before Data_Inicial, or that Ativo agrees with
    /// the date range. Code deciding whether a promotion applies has to check both the flag and the
    /// dates itself.
    /// </summary>
    public class COM_Promocao : IEntidade
    {
        /// <summary>
        /// Identificador único da promoção.
        /// Tabela no banco: com_promocao
        /// Campo na tabela: id_promocao
        /// Chave Primária = True        
        /// </summary>
        public virtual short Id_Promocao { get; set; }
        /// <summary>
        /// Nome da promoção.
        /// Tabela no banco: com_promocao
        /// Campo na tabela: nome
        /// Not-Null = True
        /// </summary>
        public virtual string Nome { get; set; }
        /// <summary>
        /// Data inicial da promoção.
        /// Tabela no banco: com_promocao
        /// Campo na tabela: data_inicial
        /// Not-Null = True        
        /// </summary>
        public virtual DateTime Data_Inicial { get; set; }
        /// <summary>
        /// Data final da promoção.
        /// Tabela no banco: com_promocao
        /// Campo na tabela: data_final
        /// Not-Null = True        
        /// </summary>
        public virtual DateTime Data_Final { get; set; }
        /// <summary>
        /// Situação da promoção.
        /// Tabela no banco: com_promocao
        /// Campo na tabela: ativo
        /// Not-Null = True        
        /// </summary>
        public virtual bool Ativo { get; set; }
        /// <summary>
        /// Usuário que realizou o cadastro da promoção.
        /// Tabela no banco: com_promocao
        /// Campo na tabela: id_usuario_cadastro
        /// Not-Null = True 
        /// </summary>
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        /// <summary>
        /// Data hora do registro de cadastro da promoção.
        /// Tabela no banco: com_promocao
        /// Campo na tabela: Data_Hora_Cadastro
        /// Not-Null = True        
        /// </summary>
        public virtual DateTime Data_Hora_Cadastro { get; set; }
        /// <summary>
        /// Usuário que realizou a alteração da promoção.
        /// Tabela no banco: com_promocao
        /// Campo na tabela: id_usuario_alteracao
        /// Not-Null = False 
        /// </summary>
        public virtual SIS_Usuario Usuario_Alteracao { get; set; }
        /// <summary>
        /// Data hora do registro da alteração da promoção.
        /// Tabela no banco: com_promocao
        /// Campo na tabela: Data_Hora_Alteracao
        /// Not-Null = False        
        /// </summary>
        public virtual DateTime? Data_Hora_Alteracao { get; set; }
        /// <summary>
        /// Propriedade que indica se a promoção foi enviada para o Marketing de email.
        /// Tabela no banco: com_promocao
        /// Campo na tabela: Email_Marketing_Enviado
        /// Not-Null = False        
        /// </summary>
        public virtual bool Email_Marketing_Enviado { get; set; }
        /// <summary>
        /// Tipo de desconto aplicado na promoção (preço fixo, percentual)
        /// Tabela no banco: com_promocao
        /// Campo na tabela: Tipo_Promocao
        /// Not-Null = True        
        /// </summary>
        public virtual short Tipo_Promocao { get; set; }

    }
}
