using ERP.API.Dominio.Entidades.Logistica;

namespace ERP.API.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe que faz o relacionamento de promoção com uma filial.
    /// </summary>
    public class COM_Promocao_Filial : IEntidade
    {
        /// <summary>
        /// Identificador do relacionamento de promoção com filial.
        /// Tabela no banco: COM_Promocao_Filial
        /// Chave Primária = True        
        /// </summary>
        public virtual int Id_Promocao_Filial { get; set; }
        /// <summary>
        /// Identificador de promocao.
        /// Tabela no banco: COM_Promocao_Filial
        /// Campo na tabela: id_promocao
        /// </summary>
        public virtual COM_Promocao Promocao { get; set; }
        /// <summary>
        /// Identificador de filial.
        /// Tabela no banco: COM_Promocao_Filial
        /// </summary>
        public virtual FIL_Filial Filial { get; set; }

    }
}
