/*
 * Links a FIL_Filial to a CNAE code, its description and a municipal service code, and builds a
 * combined display text from code and description.
 */
namespace ERP.API.Dominio.Entidades.Geral.Filial
{
    public class FIL_Configuracao_Filial_Cnae : IEntidade
    {
        #region Propriedades

        public virtual int Id_Configuracao_Filial_Cnae { get; set; }
        public virtual FIL_Filial Filial { get; set; }
        public virtual string Codigo_Municipal_Servico { get; set; }
        public virtual string Codigo_Cnae { get; set; }
        public virtual string Descricao_Cnae { get; set; }
        public virtual string Descricao_Composta
        {
            get
            {
                // Without a code only the description is returned, possibly null; otherwise code
                // and description are joined with a dash, e.g. 1234 and Padaria give 1234 -
                // Padaria.
                if (string.IsNullOrEmpty(Codigo_Cnae))
                {
                    return Descricao_Cnae;
                }
                else
                {
                    return Codigo_Cnae + " - " + Descricao_Cnae;
                }
            }
        }

        #endregion
    }
}
