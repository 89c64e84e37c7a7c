/*
 * Supplies the next variation code for a product. Validar adds no findings for any validation
 * type.
 */
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Logistica;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using ERP.API.Framework.Repositorio;
using System.Collections.Generic;
using System.Linq;

namespace ERP.API.RegraDeNegocio.Regras.Logistica
{
    public class LGT_Produto_VariacaoRN : EntidadeRN
    {
        public LGT_Produto_VariacaoRN(IModel model, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades)
            : base(model, tipoVal, inconformidades)
        { }

        public override IList<RegraInvalida> Validar()
        {
            switch (_tipoDeValidacao)
            {
                case TipoDeValidacao.AoIncluir:
                    break;
                case TipoDeValidacao.AoAtualizar:
                    break;
                case TipoDeValidacao.AoExcluir:
                    break;
            }

            return _inconformidades;
        }


        public static short GerarCodigoVariacao(LGT_Produto produto)
        {
            // Casting to short? makes Max return null when the product has no variations, instead
            // of throwing on an empty set.
            short? variacao =  RepositorioFactory<IEntidade>.CriarRepositorio().Consulta<LGT_Produto_Variacao>(x=>x.Produto == produto).Max(x=>(short?)x.Id_Variacao);

            if (variacao.HasValue)
            {
                // The next code is one past the highest, so gaps are not reused: with codes 1, 2
                // and 5 the result is 6. At 32767 the sum wraps to -32768 in an unchecked context.
                return (short)(variacao + 1);
            }
            else
            {
                return 1;
            }
        }
    }
}
