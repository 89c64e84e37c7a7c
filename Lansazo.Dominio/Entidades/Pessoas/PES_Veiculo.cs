/*
 * Vehicle record with a description, a numeric status and transport data such as plate, state,
 * Renavan, tare, capacities, and traction, wheel and body types held as plain strings and
 * integers.
 */
using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;
using EnumHelper = ERP.API.Framework.Util.EnumHelper;

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Veiculo : IEntidade
    {
        public virtual int Id_Veiculo { get; set; }
        public virtual string Descricao { get; set; }
        public virtual short Situacao { get; set; }

        public virtual string Rntrc { get; set; }
        public virtual string Tracao_Codigo { get; set; }
        public virtual string Placa { get; set; }
        public virtual string Uf { get; set; }
        public virtual string Renavan { get; set; }
        public virtual int Tara { get; set; }
        public virtual int Capacidade_Kg { get; set; }
        public virtual int Capacidade_M3 { get; set; }
        public virtual int Tipo_Rodado { get; set; }
        public virtual int Tipo_Carroceria { get; set; }

        public virtual string SituacaoDescricao
        {
            // Situacao stays a raw short, so any value can be stored; the description comes from
            // casting it to Enumerados.TipoSituacaoGeral.
            get { return EnumHelper.RetornaDescricaoEnum((Enumerados.TipoSituacaoGeral)Situacao); }
        }
    }
}
