/*
 * Links a COM_Comanda_Servicos line to the FIN_Documento_Receber generated for it, under its own
 * id and with no behavior.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Financeiro;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Despesa_Servico_Comanda : IEntidade
    {
        public virtual Int32 Id_Despesa_Servico_Comanda { get; set; }
        public virtual COM_Comanda_Servicos Comanda_Servico { get; set; }
        public virtual FIN_Documento_Receber Documento_Receber_Gerado { get; set; }
    }
}
