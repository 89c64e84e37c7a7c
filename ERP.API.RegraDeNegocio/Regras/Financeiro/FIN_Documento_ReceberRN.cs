/*
 * Business rules for receivable documents. Validar dispatches on the validation type stored in the
 * EntidadeRN base and returns the shared inconformidades list. Three static helpers work on a
 * caller-supplied NHibernate session. The first checks whether a receivable number is free for a
 * person and document type and, if it is not, suggests a suffixed number. The second computes the
 * fine and interest on an overdue document using the company configuration of the user's work
 * branch. The third lists a person's receivables, filtered the same way as the payable listing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Financeiro;
using ERP.API.Dominio.Entidades.Pessoas;
using NHibernate;
using static ERP.API.Dominio.Enumerados;
using NHibernate.Linq;
using System.Linq.Expressions;
using System.Linq;
using NHibernate.Criterion;
using DateTime = System.DateTime;
using ERP.API.Dominio.Entidades.Geral;

namespace ERP.API.RegraDeNegocio.Regras.Financeiro
{
    public class FIN_Documento_ReceberRN : EntidadeRN
    {
        public FIN_Documento_ReceberRN(Dominio.Models.IModel model, Dominio.Enumerados.TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades)
            : base(model, tipoVal, inconformidades)
        { }

        /// <summary>
        /// Unmatched validation types run nothing. The constructor's list is returned, so findings
        /// accumulate in the caller's collection.
        /// </summary>
        public override IList<RegraInvalida> Validar()
        {
            switch (_tipoDeValidacao)
            {
                case TipoDeValidacao.AoIncluir:
                    ValidarAoIncluir();
                    break;
                case TipoDeValidacao.AoAtualizar:
                    ValidarAoAtualizar();
                    break;
                case TipoDeValidacao.AoExcluir:
                    ValidarAoExcluir();
                    break;
            }
            return _inconformidades;
        }

        public void ValidarAoIncluir()
        {
            
            ValidarCamposObrigatorios();
        }

        public void ValidarAoAtualizar()
        {            

            ValidarCamposObrigatorios();
        }

        public void ValidarAoExcluir()
        {
        }

        private void ValidarCamposObrigatorios()
        {            
        }

        /// <summary>
        /// Returns true when numeroDocumentoReceber can be used as given. Returns false when it
        /// collides, and then sets numeroDocumentoReceberSugerido to the first free "number-n"
        /// variant. pessoa and tipo narrow the uniqueness scope only when they are not null. If
        /// documentoReceberReferencia is among the matches, the number counts as free.
        /// </summary>
        public static bool ValidarNumeroDocumentoReceber(ISession session, PES_Pessoa pessoa, FIN_Tipo_Documento_Financeiro tipo, string numeroDocumentoReceber, FIN_Documento_Receber documentoReceberReferencia, 
            out string numeroDocumentoReceberSugerido)
        {
            bool retorno = false;

            numeroDocumentoReceberSugerido = numeroDocumentoReceber;

            const short maxCountDuplicidade = short.MaxValue;

            for (short i = 0; i <= maxCountDuplicidade; i++)
            {
                // Pass 0 tests the number as given, untrimmed; later passes test the suffixed
                // candidates.
                if (i == 0)
                {
                    var documentos = session.Query<FIN_Documento_Receber>()
                        .Where(x => x.Numero_Documento_Receber == numeroDocumentoReceber);

                    if ((pessoa != null))
                    {
                        documentos = documentos.Where(x => x.Pessoa == pessoa);
                    }

                    if ((tipo != null))
                    {
                        documentos = documentos.Where(x => x.Tipo_Documento_Financeiro == tipo);
                    }

                    var listaDocumentos = documentos.ToList();

                    // A conflict exists when there is any match and either there is no reference
                    // document or none of the matches has its id. For example, if "123" is used
                    // only by the reference document, the method returns true. If another document
                    // uses it, the loop moves on to suffix 1.
                    if (listaDocumentos.Count > 0 && (documentoReceberReferencia == null || listaDocumentos.Where(x => x.Id_Documento_Receber == documentoReceberReferencia.Id_Documento_Receber).Count() <= 0))
                    {
                        continue;
                    }

                    retorno = true;
                    break;
                }
                else
                {
                    // The base number is trimmed, and a blank base becomes "0". So "123" gives
                    // "123-1", "123-2", and so on, while "  " gives "0-1".
                    var sugerido = string.Format("{0}-{1}", (numeroDocumentoReceber.Trim() == "" ? "0" : numeroDocumentoReceber.Trim()), i);
                    
                    numeroDocumentoReceberSugerido = sugerido;

                    var query = session.Query<FIN_Documento_Receber>().Where(x => x.Numero_Documento_Receber == sugerido);

                    if ((pessoa != null))
                    {
                        query = query.Where(x => x.Pessoa == pessoa);
                    }

                    if ((tipo != null))
                    {
                        query = query.Where(x => x.Tipo_Documento_Financeiro == tipo);
                    }

                    // The first candidate with no match ends the loop; the out value already holds
                    // it, and retorno stays false. For example, if "123-1" is taken and "123-2" is
                    // free, the method returns false with "123-2".
                    if (query.FirstOrDefault() == null)
                    {
                        break;
                    }
                }
            }            

            return retorno;
        }

        /// <summary>
        /// Computes the fine and interest owed on docReceber at the current moment. All four
        /// outputs stay 0 unless the document is still overdue after the weekend and holiday
        /// adjustments below. When it is, valorOriginal is the document balance and valorTotal is
        /// the balance plus the fine plus the interest. Rates, grace days and weekend/holiday
        /// options come from the configuration of the company of the user given by idUsuario.
        /// </summary>
        public static void RetornarValorJuroMultaDocumento(ISession session, FIN_Documento_Receber docReceber, short idUsuario,
            out decimal valorOriginal, out decimal valorMulta, out decimal valorJuros, out decimal valorTotal)
        {
            DateTime diaAtual = DateTime.Now;
            valorOriginal = valorMulta = valorJuros = valorTotal = 0;

            decimal percJuroDia;
            decimal percMulta;

            percJuroDia = 0;
            percMulta = 0;

            bool considerarSabado = false;
            bool considerarDomingo = false;

            short idFilial = -1;
            short idEmpresa = -1;
            short diasMulta = 0;
            short diasJuro = 0;

            EMP_Empresa empresa = null;
            SIS_Usuario usuario = session.Get<SIS_Usuario>(idUsuario);

            if (usuario != null)
            {
                idFilial = usuario.Filial_Trabalho.Id_Filial;
                idEmpresa = usuario.Filial_Trabalho.Empresa.Id_Empresa;
                empresa = usuario.Filial_Trabalho.Empresa;
            }

            // Without a configuration row, both rates stay 0 and every option stays false, so both
            // charges come out as 0.
            EMP_Configuracao_Empresa configuracaoEmpresa = session.Query<EMP_Configuracao_Empresa>().Where(x => x.Id_Empresa == empresa.Id_Empresa).FirstOrDefault();
            bool considerarFeriado = false;
            if (configuracaoEmpresa != null)
            {
                percJuroDia =  configuracaoEmpresa.Percentual_Juros_Receber.HasValue ? configuracaoEmpresa.Percentual_Juros_Receber.Value : 0;
                percMulta = configuracaoEmpresa.Percentual_Multa_Receber.HasValue ? configuracaoEmpresa.Percentual_Multa_Receber.Value : 0;
                considerarSabado = configuracaoEmpresa.Considerar_Sabado_Encargos_Receber.HasValue ? configuracaoEmpresa.Considerar_Sabado_Encargos_Receber.Value : false;
                considerarDomingo = configuracaoEmpresa.Considerar_Domingo_Encargos_Receber.HasValue ? configuracaoEmpresa.Considerar_Domingo_Encargos_Receber.Value : false;
                considerarFeriado = configuracaoEmpresa.Considerar_Feriado_Encargos_Receber.HasValue ? configuracaoEmpresa.Considerar_Feriado_Encargos_Receber.Value : false;
                diasMulta = configuracaoEmpresa.Dias_Para_Multa;
                diasJuro = configuracaoEmpresa.Dias_Para_Juros;
            }           
            
            valorJuros = valorMulta = 0;

            var dataVencimento = docReceber.Data_Vencimento;

            // The effective due date moves to the latest launch date (date part only) among this
            // document's launches whose type has Calcula_Juro set, when that date is later than
            // the current one.
            foreach (var doc in session.Query<FIN_Lancamento_Documento_Receber>().Where(x => x.Documento_Receber == docReceber))
            {
                var calcJuroLcto = doc.Tipo_Lancamento_Financeiro.Calcula_Juro;
                var dataLctoRenegociado = doc.Data_Hora_Lancamento;
                dataLctoRenegociado = dataLctoRenegociado.Date;

                if (calcJuroLcto && dataVencimento < dataLctoRenegociado)
                {
                    dataVencimento = dataLctoRenegociado;
                }
            }

            // diaAtual includes the time of day, and TimeSpan.Days truncates. For example, a
            // document due on the 10th at 00:00 and checked on the 12th at 09:00 gives 2 days.
            var subtra = diaAtual - dataVencimento;
            int dias = subtra.Days;

            //calcular os dias de diferença entre o dia de hoje e o dia de vencimento
            // INICIO: descontar os dias de juros e multas no sábado e domingo caso em parametro está não considera o sabado ou domingo
            if (dias > 0)
            {
                // The weekend checks use the document's original Data_Vencimento, not the date
                // moved by the launches. A Saturday due date, checked on Sunday or Monday with
                // exactly 2 days counted, drops to 1 day when Saturdays are not considered.
                if (docReceber.Data_Vencimento.DayOfWeek == DayOfWeek.Saturday)
                {
                    if (diaAtual.DayOfWeek == DayOfWeek.Sunday || diaAtual.DayOfWeek == DayOfWeek.Monday)
                    {
                        if (dias == 2 && considerarSabado == false)
                        {
                            dias = dias - 1;
                        }
                    }
                }

                // A Sunday due date checked on Monday with exactly 1 day counted drops to 0 when
                // Sundays are not considered, so no charges apply.
                if (docReceber.Data_Vencimento.DayOfWeek == DayOfWeek.Sunday && diaAtual.DayOfWeek == DayOfWeek.Monday && dias == 1 && considerarDomingo == false)
                {
                    dias = dias - 1;
                }

                var filial = session.Query<FIL_Filial>().Where(x => x.Id_Filial == idFilial).FirstOrDefault();
                // A holiday is matched only on the original due date and only for the user's work
                // branch.
                GER_Feriado feriado = session.Query<GER_Feriado>().Where(x => x.Data == docReceber.Data_Vencimento && x.Filial == filial).FirstOrDefault();

                // A holiday forgives only a delay of exactly 1 day; longer delays keep their full
                // count.
                if (feriado != null && considerarFeriado == false)
                {
                    dias = dias - (dias == 1 ? 1 : 0);
                }
                // FIM

                if (dias > 0)
                {
                    //DESCONTAR OS DIAS DE TOLERÂNCIA PARA JUROS
                    int diasDeAtrasoParaJuros = dias - diasJuro;
                    // diasJuro is a grace period for interest only; the fine still uses the full
                    // day count.
                    if (diasDeAtrasoParaJuros < 0)
                    {
                        //caso a conta esteja em dia, o número de dias de atraso vai ser zero
                        diasDeAtrasoParaJuros = 0;
                    }

                    valorOriginal = docReceber.Saldo;

                    // When diasMulta is above zero, the fine applies only once dias exceeds it:
                    // with diasMulta 3, 3 days late means no fine and 4 days late means a fine.
                    // When diasMulta is 0, the fine applies from the first day late. The fine is a
                    // flat percMulta percent of the balance, rounded to 2 places.
                    if (diasMulta > 0)
                    {
                        if (dias > diasMulta)
                        {
                            //Calcular o valor de multa do documento
                            valorMulta = Math.Round((valorOriginal * (percMulta/100)),2);
                        }
                    }
                    else
                    {
                        //Calcular o valor de multa do documento
                        valorMulta = Math.Round((valorOriginal * (percMulta/100)),2);
                    }

                    // percJuroDia is divided by 30 and then by 100, then multiplied by the days
                    // past the grace period. For example, a balance of 1000 with percJuroDia 3,
                    // diasJuro 0 and 10 days gives 1000 × 10 × 0.001 = 10.00.
                    valorJuros = Math.Round((valorOriginal * (decimal)(diasDeAtrasoParaJuros * ((percJuroDia / 30) / 100))), 2);

                    // Continuing that example with percMulta 2 and diasMulta 0: the fine is 20.00
                    // and the total is 1030.00.
                    valorTotal = valorOriginal + valorMulta + valorJuros;
                }
            }

        }

        /// <summary>
        /// Uses the same filtering rules as the payable listing. The situation option picks one
        /// inclusive date range and a set of situation codes, -1 is always included, and an
        /// idFilial of 0 or below means every branch. Only documents of the person with entity id
        /// idPessoa are returned.
        /// </summary>
        public static IList<FIN_Documento_Receber> RetornarDocumentosReceber(ISession session, int idPessoa, DateTime filtroDe, DateTime filtroAte, int idFilial, SituacaoDocumento filtroSituacao)
        {
            bool filtrarDataEmissao = false;
            bool filtrarDataVencimento = false;
            bool filtrarDataEstorno = false;
            bool filtrarDataQuitacao = false;
            
            bool filtrarEmAberto = false;
            bool filtrarQuitado = false;
            bool filtrarEstornado = false;

            // An option that matches no case applies no date range and matches only situation -1.
            switch (filtroSituacao)
            {
                case SituacaoDocumento.AbertosDataEmissao:
                    filtrarDataEmissao = true;
                    filtrarEmAberto = true;
                    break;
                case SituacaoDocumento.AbertosDataVencimento:
                    filtrarDataVencimento = true;
                    filtrarEmAberto = true;
                    break;
                case SituacaoDocumento.AbertosQuitadosDataEmissao:
                    filtrarDataEmissao = true;
                    filtrarEmAberto = true;
                    filtrarQuitado = true;
                    break;
                case SituacaoDocumento.AbertosQuitadosDataVencimento:
                    filtrarDataVencimento = true;
                    filtrarEmAberto = true;
                    filtrarQuitado = true;
                    break;
                case SituacaoDocumento.AbertosQuitadosEstornadoDataVencimento:
                    filtrarDataVencimento = true;
                    filtrarEmAberto = true;
                    filtrarQuitado = true;
                    filtrarEstornado = true;
                    break;
                case SituacaoDocumento.AbertosQuitadosEstornadosDataEmissao:
                    filtrarDataEmissao = true;
                    filtrarEmAberto = true;
                    filtrarQuitado = true;
                    filtrarEstornado = true;
                    break;
                case SituacaoDocumento.EstornadosDataEmissao:
                    filtrarDataEmissao = true;
                    filtrarEstornado = true;
                    break;
                case SituacaoDocumento.EstornadosDataEstorno:
                    filtrarDataEstorno = true;
                    filtrarEstornado = true;
                    break;
                case SituacaoDocumento.EstornadosDataVencimento:
                    filtrarDataVencimento = true;
                    filtrarEstornado = true;
                    break;
                case SituacaoDocumento.QuitadosDataEmissao:
                    filtrarDataEmissao = true;
                    filtrarQuitado = true;
                    break;
                case SituacaoDocumento.QuitadosDataQuitacao:
                    filtrarDataQuitacao = true;
                    filtrarQuitado = true;
                    break;
                case SituacaoDocumento.QuitadosDataVencimento:
                    filtrarDataVencimento = true;
                    filtrarQuitado = true;
                    break;
            }

            var listaReport = new List<FIN_Documento_Receber>();

            FIN_Documento_Receber docReceber = null;
            FIN_Tipo_Documento_Financeiro tipoDocumento = null;
            PES_Pessoa Pessoa = null;

            var query = session.QueryOver<FIN_Documento_Receber>(() => docReceber).JoinAlias(i => i.Tipo_Documento_Financeiro, () => tipoDocumento)
                .JoinAlias(i => i.Pessoa, () => Pessoa).Where(() => Pessoa.Id_Entidade == idPessoa);

                        
            if (idFilial > 0)
            {
                query.Where(() => docReceber.Filial_Geracao.Id_Filial == idFilial);
            }

            if (filtrarDataEmissao)
            {
                query.Where(() => docReceber.Data_Emissao >= filtroDe && docReceber.Data_Emissao <= filtroAte);
            }

            if (filtrarDataVencimento)
            {
                query.Where(() => docReceber.Data_Vencimento >= filtroDe && docReceber.Data_Vencimento <= filtroAte);
            }
            if (filtrarDataEstorno)
            {
                query.Where(() => docReceber.Data_Hora_Estorno >= filtroDe && docReceber.Data_Hora_Estorno <= filtroAte);
            }

            if (filtrarDataQuitacao)
            {
                query.Where(() => docReceber.Data_Quitacao >= filtroDe && docReceber.Data_Quitacao <= filtroAte);
            }

            var situacoes = new List<int>();

            situacoes.Add(-1);

            if (filtrarEmAberto)
            {
                situacoes.Add(1);
            }
            if (filtrarQuitado)
            {
                situacoes.Add(2);
            }
            if (filtrarEstornado)
            {
                situacoes.Add(3);
            }
            
            // QueryOver.Where adds to the same query object, so the earlier calls that ignore its
            // return value still take effect.
            query.Where(() => docReceber.Situacao.IsIn(situacoes));

            return query.List();
            
        }
    }
}
