/*
 * Records a set of optical measurements for one object in a service order, together with the
 * doctor and laboratory entities, the prescription and delivery dates, the user who made the
 * delivery and free-text notes. It holds data only: no member checks ranges or derives one value
 * from another.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;

namespace Lansazo.Dominio.Entidades.OrdemServico
{
    public class ORS_Objeto_Ordem_Servico_Otica : IEntidade
    {
        public virtual Int32 Id_Objeto_Ordem_Servico_Otica { get;  set; }
        public virtual ORS_Objeto_Ordem_Servico Objeto_Ordem_Servico { get; set; }
        public virtual PES_Entidade Entidade_Medico { get; set; }
        public virtual PES_Entidade Entidade_Laboratorio { get; set; }
        /// <summary>
        /// Four groups with the prefixes ODL, ODP, OEL and OEP repeat the same shape. Esferico,
        /// Cilindrico and DNP are Decimal and allow fractions, while Eixo is Int16 and holds whole
        /// numbers only.
        /// </summary>
        public virtual Decimal ODL_Esferico { get; set; }
        public virtual Decimal ODL_Cilindrico { get; set; }
        public virtual Int16 ODL_Eixo { get; set; }
        public virtual Decimal ODL_DNP { get; set; }
        public virtual Decimal ODP_Esferico { get; set; }
        public virtual Decimal ODP_Cilindrico { get; set; }
        public virtual Int16 ODP_Eixo { get; set; }
        public virtual Decimal ODP_DNP { get; set; }
        public virtual Decimal OEL_Esferico { get; set; }
        public virtual Decimal OEL_Cilindrico { get; set; }
        public virtual Int16 OEL_Eixo { get; set; }
        public virtual Decimal OEL_DNP { get; set; }
        public virtual Decimal OEP_Esferico { get; set; }
        public virtual Decimal OEP_Cilindrico { get; set; }
        public virtual Int16 OEP_Eixo { get; set; }
        public virtual Decimal OEP_DNP { get; set; }
        /// <summary>
        /// These values are kept per side with the OD_ and OE_ prefixes, outside the four groups
        /// above, and the remaining measurements below are whole-number Int16 values.
        /// </summary>
        public virtual Decimal OD_Adicao { get; set; }
        public virtual Decimal OE_Adicao { get; set; }
        public virtual Int16 OD_Altura_Pupila { get; set; }
        public virtual Int16 OE_Altura_Pupila { get; set; }
        public virtual Int16 Distancia_Pupilar { get; set; }
        public virtual Int16 Ponte { get; set; }
        public virtual Int16 Aro { get; set; }
        public virtual Int16 Diagonal_Maior { get; set; }
        public virtual Int16 Diametro_Apurado { get; set; }
        /// <summary>
        /// Data_Receita is not nullable, so an unset value reads as DateTime.MinValue, while the
        /// other dates may be null.
        /// </summary>
        public virtual DateTime Data_Receita { get; set; }
        public virtual DateTime? Data_Vencimento_Receita { get; set; }
        public virtual DateTime? Data_Prev_Entrega { get; set; }
        public virtual DateTime? Data_Entrega { get; set; }
        public virtual SIS_Usuario Usuario_Entrega { get; set; }
        public virtual String Instrucoes { get; set; }
        public virtual String Observacoes { get; set; }


        
    }
}
