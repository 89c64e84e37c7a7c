/*
 * Describes an installment plan whose installments are COM_Parcelamento_Parcelas rows in
 * ParcelasParcelamento. Two read-only properties derive values: the installment count from that
 * list, and a text label from the numeric Tipo_Calculo code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lansazo.Framework.Util;
using EnumHelper = ERP.API.Framework.Util.EnumHelper;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Parcelamento : IEntidade
    {
        public COM_Parcelamento()
        {
            // Starts with an empty list so QuantidadeParcelas returns 0 for a new plan instead of
            // throwing.
            ParcelasParcelamento = new List<COM_Parcelamento_Parcelas>();
        }

        public virtual IList<COM_Parcelamento_Parcelas> ParcelasParcelamento { get; set; }
        public virtual int Id_Parcelamento { get; set; }
        public virtual string Descricao { get; set; }
        public virtual bool Inativo { get; set; }
        public virtual int Prazo_Tolerancia_Inicio { get; set; }
        public virtual decimal Percentual_Entrada { get; set; }
        public virtual short Tipo_Calculo { get; set; }
        public virtual decimal Valor_Min_Parcelamento { get; set; }
        public virtual decimal Valor_Min_Juros { get; set; }
        public virtual int QuantidadeParcelas
        {
            get
            {
                return ParcelasParcelamento.Count();
            }
        }
        public virtual string DescricaoTipoCalculo
        {
            get
            {
                // Code 1 gives the Simples description and 2 the Composto one; any other code,
                // such as 0 or 3, gives an empty string.
                switch (Tipo_Calculo)
                {
                    case 1:
                        return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.TipoCalculoParcelamento.Simples, typeof(Enumerados.TipoCalculoParcelamento));
                    case 2:
                        return EnumHelper.RetornaDescricaoDoEnumerado(Enumerados.TipoCalculoParcelamento.Composto, typeof(Enumerados.TipoCalculoParcelamento));
                }
                return string.Empty;

            }
        }
    }
}
