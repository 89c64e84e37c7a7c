using System;

namespace ERP.API.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Price table referenced by COM_Pedido_Venda.Id_Tabela_Preco, which is a short? matching this
    /// short key. Percentual_Desconto applies to the whole table. Tipo_Acrescimo decides whether
    /// that percentage is read as a surcharge or a discount. Tipo_Tabela_Preco takes 0 (retail), 1
    /// (wholesale) or 2 (hybrid). The cadastro and alteracao user ids are plain shorts, not
    /// navigation properties.
    /// </summary>
    public class COM_Tabela_Preco : IEntidade
    {
        /// <summary>
        /// Identificador da tabela de preço.
        /// Tabela no banco: com_tabela_preco
        /// Campo na tabela: id_tabela_preco
        /// Chave Primária = True        
        /// </summary>
        public virtual short Id_Tabela_Preco { get; set; }
        /// <summary>
        /// Descrição da tabela de preço.
        /// Tabela no banco: com_tabela_preco
        /// Campo na tabela: nome
        /// Not-Null = True        
        /// </summary>
        public virtual string Nome { get; set; }
        /// <summary>
        /// Percentual de desconto para a tabela independente da hierarquia que está vinculada.
        /// Tabela no banco: com_tabela_preco
        /// Campo na tabela: percentual_desconto
        /// Not-Null = True        
        /// </summary>
        public virtual decimal Percentual_Desconto { get; set; }
        /// <summary>
        /// Situação ativo/inativo.
        /// Tabela no banco: com_tabela_preco
        /// Campo na tabela: ativo
        /// Not-Null = True        
        /// </summary>
        public virtual bool Ativo { get; set; }
        /// <summary>
        /// Usuário que cadastrou.
        /// Tabela no banco: com_tabela_preco
        /// Campo na tabela: id_usuario_cadastro
        /// Not-Null = True        
        /// </summary>
        public virtual short Id_Usuario_Cadastro { get; set; }
        /// <summary>
        /// Data e hora que foi cadastrado.
        /// Tabela no banco: com_tabela_preco
        /// Campo na tabela: data_hora_cadastro
        /// Not-Null = True        
        /// </summary>
        public virtual DateTime Data_Hora_Cadastro { get; set; }
        /// <summary>
        /// Usuário que alterou.
        /// Tabela no banco: com_tabela_preco
        /// Campo na tabela: id_usuario_alteracao
        /// Not-Null = False       
        /// </summary>
        public virtual short? Id_Usuario_Alteracao { get; set; }
        /// <summary>
        /// Data e hora que foi alterado.
        /// Tabela no banco: com_tabela_preco
        /// Campo na tabela: data_hora_alteracao
        /// Not-Null = False        
        /// </summary>
        public virtual DateTime? Data_Hora_Alteracao { get; set; }
        /// <summary>
        /// Identificador para tipo de acréscimo ou desconto.
        /// Tabela no banco: com_tabela_preco
        /// Campo na tabela: tipo_acrescimo
        /// Not-Null = True        
        /// </summary>
        public virtual bool Tipo_Acrescimo { get; set; }
        /// <summary>
        /// Identificador para tipo da tabela de preço de acordo com o tipo do cliente vinculado.
        /// 0 - Tabela varejo
        /// 1 - Tabela atacado
        /// 2 - Tabela híbrida
        /// Tabela no banco: com_tabela_preco
        /// Campo na tabela: tipo_tabela_preco
        /// Not-Null = True        
        /// </summary>
        public virtual short Tipo_Tabela_Preco { get; set; }
    }
}
