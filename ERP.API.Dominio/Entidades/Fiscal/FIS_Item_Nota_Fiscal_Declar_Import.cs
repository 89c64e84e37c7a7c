/*
 * Records one import declaration attached to a fiscal note item: document number and registration
 * date, clearance place, state and date, transport mode, intermediary type, Valor_Afrmm and
 * acquirer data. Its additions live in ItensNotaFiscalDeclaracaoImportacaoAdi, which the
 * constructor creates empty and AdicionarItemNotaFiscalDeclaracaoImportacaoAdi fills, linking each
 * addition back to this declaration.
 */
using ERP.API.Dominio.Entidades.Pessoas;
using System;
using System.Collections.Generic;
using static ERP.API.Dominio.Enumerados;

namespace ERP.API.Dominio.Entidades.Fiscal
{
    public class FIS_Item_Nota_Fiscal_Declar_Import : IEntidade
    {
        public FIS_Item_Nota_Fiscal_Declar_Import()
        {
            ItensNotaFiscalDeclaracaoImportacaoAdi = new List<FIS_Item_Nota_Fiscal_Declar_Import_Adi>();
        }

        #region Item Nota Fiscal Declaração de Importação Adição

        public virtual IList<FIS_Item_Nota_Fiscal_Declar_Import_Adi> ItensNotaFiscalDeclaracaoImportacaoAdi { get; set; }

        #endregion Item Nota Fiscal Declaração de Importação Adição

        #region Propriedades

        public virtual int Id_Item_Nota_Fiscal_Declar_Import { get; set; }
        public virtual FIS_Item_Nota_Fiscal Item_Nota_Fiscal { get; set; }
        public virtual string Numero_Doc_Importacao { get; set; }
        public virtual DateTime Data_Registro_Doc { get; set; }
        public virtual string Local_Desembaraco { get; set; }
        public virtual string Uf_Desembaraco { get; set; }
        public virtual DateTime Data_Desembaraco_Adu { get; set; }
        public virtual TipoViaTransporteDI Via_Transporte_Inter { get; set; }
        public virtual decimal Valor_Afrmm { get; set; }
        public virtual TipoIntermedioDI Tipo_Intermediario { get; set; }
        public virtual string Cnpj_Adquirente { get; set; }
        public virtual string Uf_Terceiro { get; set; }
        public virtual string Codigo_Exportador { get; set; }
        #endregion

        #region Lookups
        public virtual void AdicionarItemNotaFiscalDeclaracaoImportacaoAdi(FIS_Item_Nota_Fiscal_Declar_Import_Adi item)
        {
            // Contains uses Equals, which the addition type does not override, so only the same
            // instance is treated as a duplicate and the call returns without changes.
            if (ItensNotaFiscalDeclaracaoImportacaoAdi.Contains(item))
            {
                return;
            }

            // The back-reference is set before the add so the addition always points to the
            // declaration holding it.
            item.Item_Nota_Fiscal_Declar_Import = this;
            ItensNotaFiscalDeclaracaoImportacaoAdi.Add(item);
        }

        #endregion
    }
}
