/*
 * One entry of a tax rule for two states given as text, the branch's and the other party's, with a
 * nullable product origin. It holds the ICMS tax situation and rate separately for entries and
 * exits, plus a nullable time of last change.
 */
using System;

namespace ERP.API.Dominio.Entidades.Fiscal
{
    public class FIS_Regra_Tributacao_Estado : IEntidade
    {
        #region Propriedades

        public virtual int Id_Regra_Tributacao_Estado { get; set; }
        public virtual FIS_Regra_Tributacao Regra_Tributacao { get; set; }
        public virtual string Uf_Filial { get; set; }
        public virtual string Uf_Entidade { get; set; }
        public virtual short? Origem_Produto { get; set; }
        public virtual FIS_Situacao_Tributaria_Icms Situacao_Tributaria_Icms_Entrada { get; set; }
        public virtual FIS_Situacao_Tributaria_Icms Situacao_Tributaria_Icms_Saida { get; set; }
        public virtual decimal Aliquota_Icms_Entrada { get; set; }
        public virtual decimal Aliquota_Icms_Saida { get; set; }
        public virtual DateTime? Data_Hora_Alteracao { get; set; }

        #endregion
    }
}
