/*
 * Plain data entity for a daily total per finalizer. It holds the PDV_Finalizador_Pdv, movement
 * date, amount, document type as an Enumerados value, and an MD5 hash string.
 */
namespace Lansazo.Dominio.Entidades.PDV
{
    using System;
    using Framework.Util;

    public class PDV_Totalizador_Finalizador_Diario : IEntidade
    {
        public virtual System.Int32 Id_Totalizador_Finalizador_Diario { get; set; }

        public virtual PDV_Finalizador_Pdv Finalizador { get; set; }

        public virtual System.DateTime Data_Movimento { get; set; }

        public virtual System.Decimal Valor_Diario { get; set; }

        public virtual Enumerados.TipoDocumentoTotalizadorDiario Tipo_Documento { get; set; }

        public virtual System.String Hash_Md5 { get; set; }
    }
}
