/*
 * Describes a printer: its description, name, port, network address, communication type, model and
 * a Principal flag.
 */
using Lansazo.Framework.Util;
using static Lansazo.Dominio.Entidades.Enumerados;

namespace Lansazo.Dominio.Entidades.Sistema
{
    public class SIS_Impressoras : IEntidade
    {
        public virtual int Id_Impressora { get; set; }
        public virtual string Descricao { get; set; }
        public virtual string Nome_Impressora { get; set; }
        public virtual string Porta { get; set; }
        public virtual string Endereco_Rede { get; set; }
        public virtual TipoComunicacaoImpressora Tipo_Comunicacao { get; set; }
        public virtual ModeloImpressora Modelo_Impressora { get; set; }
        /// <summary>
        /// Principal is a plain bool on each printer, so this class alone does not limit how many
        /// printers are marked.
        /// </summary>
        public virtual bool Principal { get; set; }
    }
}
