/*
 * Describes a configured printer by description, system name, port and network address, plus enum
 * values for its communication type and model.
 */
using ERP.API.Dominio.Entidades.Comercial;

namespace ERP.API.Dominio.Entidades.Sistema
{
    public class SIS_Impressoras : IEntidade
    {
        public virtual int Id_Impressora { get; set; }

        public virtual string Descricao { get; set; }

        public virtual string Nome_Impressora { get; set; }

        public virtual string Porta { get; set; }

        public virtual string Endereco_Rede { get; set; }

        public virtual Enumerados.TipoComunicacaoImpressora Tipo_Comunicacao { get; set; }

        public virtual Enumerados.ModeloImpressora Modelo_Impressora { get; set; }

    }
}
