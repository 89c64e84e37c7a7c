using ERP.API.Dominio.Entidades.Sistema;

namespace ERP.API.Dominio.Entidades.Comercial
{
    /// <summary>
    /// A named sector belonging to one branch, with an optional printer. Inactive sectors are kept
    /// and flagged through Ativo rather than deleted.
    /// </summary>
    public class COM_Setor : IEntidade
    {
        /// <summary>
        /// Identificador do setor.
        /// Tabela no banco: com_setor
        /// Campo na tabela: id_setor
        /// Chave Primária = True
        /// Auto-incremento = True 
        /// </summary>
        public virtual int Id_Setor { get; set; }

        /// <summary>
        /// Nome do setor
        /// Tabela no banco: com_setor
        /// Campo na tabela: nome
        /// Not-Null = true
        /// </summary>
        public virtual string Nome { get; set; }

        /// <summary>
        /// Filial associada a este setor
        /// Tabela no banco: com_setor
        /// Campo na tabela: id_filial
        /// Foreign key = fil_filial(id_filial)
        /// </summary>
        public virtual FIL_Filial Filial { get; set; }

        /// <summary>
        /// Impressora associada a este setor
        /// Tabela no banco: com_setor
        /// Campo na tabela: id_impressora
        /// </summary>
        public virtual SIS_Impressoras Impressora { get; set; }

        /// <summary>
        /// Indica se o setor está ativo ou inativo
        /// Tabela no banco: com_setor
        /// Campo na tabela: ativo
        /// Not-Null = true
        /// </summary>
        public virtual bool Ativo { get; set; }
    }
}
