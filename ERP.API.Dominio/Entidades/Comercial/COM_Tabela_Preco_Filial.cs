using ERP.API.Dominio.Entidades.Logistica;

namespace ERP.API.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe que faz o relacionamento de tabela de preco com uma filial.
    /// </summary>
    public class COM_Tabela_Preco_Filial : IEntidade
    {
        /// <summary>
        /// Identificador do registro de percentual desconto filial.
        /// Tabela no banco: com_tabela_preco_filial
        /// Campo na tabela: id_tabela_preco_filial
        /// Chave Primária = True        
        /// </summary>
        public virtual short Id_Tabela_Preco_Filial { get; set; }
        /// <summary>
        /// Identificador de tabela de preço.
        /// Tabela no banco: com_tabela_preco_filial
        /// Campo na tabela: id_tabela_preco
        /// Chave Primária = True        
        /// </summary>
        public virtual COM_Tabela_Preco Tabela_Preco { get; set; }
        /// <summary>
        /// Identificador de filial.
        /// Tabela no banco: com_tabela_preco_filial
        /// Campo na tabela: id_filial
        /// Chave Primária = True        
        /// </summary>
        public virtual FIL_Filial Filial { get; set; }
        /// <summary>
        /// Percentual de desconto da tabela de preço por filial.
        /// Tabela no banco: com_tabela_preco_filial
        /// Campo na tabela: percentual_desconto
        /// Not-null = True        
        /// </summary>
        public virtual decimal Percentual_Desconto { get; set; }
        /// <summary>
        /// Indica se a tabela de preço sendo utilizada é a padrão ou impacto.
        /// Tabela no banco: com_tabela_preco_filial
        /// Campo na tabela: tabela_padrao
        /// Not-null = True        
        /// </summary>
        public virtual bool Tabela_Padrao { get; set; }
    }
}
