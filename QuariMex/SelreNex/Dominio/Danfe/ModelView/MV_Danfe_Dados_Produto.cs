/*
 * One product row with no logic, every member a string, including quantities, amounts and
 * percentages, so culture and decimal places are chosen before assignment.
 */
using System;

namespace SelreNex.Dominio.Danfe.ModelView
{
    public class MV_Danfe_Dados_Produto
    {
        public String Codigo { get; set; }

        public String DescricaoProduto { get; set; }

        public String NCMSH { get; set; }

        public String CST { get; set; }

        public String CFOP { get; set; }

        public String Unid { get; set; }

        public String QTD { get; set; }

        public String VlrTotal { get; set; }

        public String VlrUnit { get; set; }

        public String BCICMS { get; set; }

        public String VlrICMS { get; set; }

        public String VlrIPI { get; set; }

        public String PercICM { get; set; }

        public String PercIPI { get; set; }

        /// <summary>
        /// UniTrib, QtdTrib and ValorTrib are separate from Unid, QTD and VlrUnit; nothing here
        /// derives one set from the other.
        /// </summary>
        public String UniTrib { get; set; }

        public String QtdTrib { get; set; }

        public String ValorTrib { get; set; }
        
    }
}
