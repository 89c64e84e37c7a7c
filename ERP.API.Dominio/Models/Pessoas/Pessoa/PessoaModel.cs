/*
 * Declares the shapes of a person record and its related views. PessoaModel is the main record and
 * nests individual and company details plus contact and branch lists; separate types carry loyalty
 * points, sales rows, commercial totals, financial documents and selection-list entries.
 * Newtonsoft.Json maps every member through its JsonProperty name. Several types add getter-only
 * properties that format a stored value for display (dates as dd/MM/yyyy, amounts with two
 * decimals) or map a status to presentation classes. These are recomputed on each read and, being
 * public, are serialized next to the raw values. In PessoaFinanceiroModel, reading SituacaoIcon
 * also assigns SituacaoClass.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Pessoas.Pessoa
{
    /// <summary>
    /// The constructor creates nothing, so PessoaFisica, PessoaJuridica, ListaContatos and
    /// ListaFiliais stay null unless they are assigned or present in the incoming JSON; callers
    /// must check them before use.
    /// </summary>
    public class PessoaModel : ModelBase
    {
        public PessoaModel() { }

        [JsonProperty("idPessoa")]
        public int IdPessoa { get; set; }

        [JsonProperty("tipoEntidade")]
        public Int16 TipoEntidade { get; set; }

        [JsonProperty("idPessoaFisica")]
        public int IdPessoaFisica { get; set; }

        [JsonProperty("idPessoaJuridica")]
        public int IdPessoaJuridica { get; set; }

        [JsonProperty("nome")]
        public string Nome { get; set; }

        /// <summary>
        /// This field, IdUsuarioAlteracao and DataHoraAlteracao are nullable, so they stay null
        /// when no value is supplied. DataHoraCadastro is non-nullable and keeps default(DateTime)
        /// (year 1) instead.
        /// </summary>
        [JsonProperty("idUsuarioCadastro")]
        public Int16? IdUsuarioCadastro { get; set; }

        [JsonProperty("dataHoraCadastro")]
        public DateTime DataHoraCadastro { get; set; }

        [JsonProperty("idUsuarioAlteracao")]
        public Int16? IdUsuarioAlteracao { get; set; }

        [JsonProperty("dataHoraAlteracao")]
        public DateTime? DataHoraAlteracao { get; set; }

        [JsonProperty("logradouro")]
        public string Logradouro { get; set; }

        [JsonProperty("numeroEndereco")]
        public string NumeroEndereco { get; set; }

        [JsonProperty("bairro")]
        public string Bairro { get; set; }

        [JsonProperty("complemento")]
        public string Complemento { get; set; }

        [JsonProperty("cep")]
        public string Cep { get; set; }

        /// <summary>
        /// Cidade is a numeric value while CidadeNome and CidadeUf are separate text fields;
        /// nothing in this class keeps the three consistent.
        /// </summary>
        [JsonProperty("cidade")]
        public int Cidade { get; set; }

        [JsonProperty("cidadeNome")]
        public string CidadeNome { get; set; }

        [JsonProperty("cidadeUf")]
        public string CidadeUf { get; set; }

        [JsonProperty("site")]
        public string Site { get; set; }

        [JsonProperty("observacao")]
        public string Observacao { get; set; }

        [JsonProperty("idPotencial")]
        public Int16 IdPotencial { get; set; }

        [JsonProperty("flagFornecedor")]
        public Boolean FlagFornecedor { get; set; }

        [JsonProperty("flagGuia")]
        public Boolean FlagGuia { get; set; }

        [JsonProperty("flagTransportadora")]
        public Boolean FlagTransportadora { get; set; }

        [JsonProperty("flagFuncionario")]
        public Boolean FlagFuncionario { get; set; }

        [JsonProperty("flagProfissional")]
        public Boolean FlagProfissional { get; set; }

        [JsonProperty("flagCliente")]
        public Boolean FlagCliente { get; set; }

        [JsonProperty("exibirAgenda")]
        public bool ExibirAgenda { get; set; }

        [JsonProperty("situacaoReplicacaoMultiloja")]
        public Int16 SituacaoReplicacaoMultiloja { get; set; }

        [JsonProperty("limiteCredito")]
        public decimal LimiteCredito { get; set; }

        [JsonProperty("saldoDisponivel")]
        public decimal SaldoDisponivel { get; set; }

        [JsonProperty("flagContador")]
        public Boolean FlagContador { get; set; }

        [JsonProperty("numInscCrc")]
        public string NumInscCrc { get; set; }

        [JsonProperty("fone1")]
        public string Fone1 { get; set; }

        [JsonProperty("foneComercial")]
        public string FoneComercial { get; set; }

        [JsonProperty("emailPrincipal")]
        public string EmailPrincipal { get; set; }

        [JsonProperty("codigoImportacao")]
        public string CodigoImportacao { get; set; }

        [JsonProperty("ativo")]
        public Boolean Ativo { get; set; }

        [JsonProperty("receberEmailPromocao")]
        public Boolean ReceberEmailPromocao { get; set; }

        [JsonProperty("celular")]
        public string Celular { get; set; }

        [JsonProperty("celularWhatsApp")]
        public Boolean CelularWhatsApp { get; set; }

        /// <summary>
        /// These four scoring fields use the same JSON names as PessoaResumoFidelidadeModel, so
        /// JSON written from either type fills the matching members of the other.
        /// </summary>
        [JsonProperty("valorPontuacao")]
        public decimal ValorPontuacao { get; set; }

        [JsonProperty("quantidadePontos")]
        public decimal QuantidadePontos { get; set; }

        [JsonProperty("valorFaixaPontuacao")]
        public decimal ValorFaixaPontuacao { get; set; }

        [JsonProperty("valorSobraAcumulado")]
        public decimal ValorSobraAcumulado { get; set; }

        /// <summary>
        /// Start and end times are plain strings; this class neither parses nor validates them.
        /// </summary>
        [JsonProperty("horarioAtendimentoInicio")]
        public string HorarioAtendimentoInicio { get; set; }

        [JsonProperty("horarioAtendimentoFim")]
        public string HorarioAtendimentoFim { get; set; }

        [JsonProperty("tempoAtendimentoProfissional")]
        public int TempoAtendimentoProfissional { get; set; }

        [JsonProperty("imagem")]
        public string Imagem { get; set; }

        [JsonProperty("cadastroIncompleto")]
        public Boolean CadastroIncompleto { get; set; }

        [JsonProperty("funcaoFuncionario")]
        public string FuncaoFuncionario { get; set; }

        [JsonProperty("idLojaVirtual")]
        public int IdLojaVirtual { get; set; }

        [JsonProperty("idForcaVendas")]
        public int IdForcaVendas { get; set; }

        [JsonProperty("idUsuarioVendedorPadrao")]
        public Int16 IdUsuarioVendedorPadrao { get; set; }

        [JsonProperty("idTransportadoraPadrao")]
        public int IdTransportadoraPadrao { get; set; }

        [JsonProperty("idRegraFidelidade")]
        public int IdRegraFidelidade { get; set; }

        [JsonProperty("periodoLimiteCompra")]
        public Int16 PeriodoLimiteCompra { get; set; }

        [JsonProperty("valorLimiteCompra")]
        public Decimal ValorLimiteCompra { get; set; }

        [JsonProperty("pessoaFisica")]
        public PessoaFisicaModel PessoaFisica { get; set; }

        [JsonProperty("pessoaJuridica")]
        public PessoaJuridicaModel PessoaJuridica { get; set; }

        [JsonProperty("listaContatos")]
        public List<PessoaContatoModel> ListaContatos { get; set; }

        [JsonProperty("listaFiliais")]
        public List<PessoaFilialModel> ListaFiliais { get; set; }

        [JsonProperty("validarPessoaFilial")]
        public bool ValidarPessoaFilial { get; set; }

        [JsonProperty("informarAniversario")]
        public bool InformarAniversario { get; set; }
    }

    public class PessoaFisicaModel
    {
        [JsonProperty("cpf")]
        public string Cpf { get; set; }

        [JsonProperty("rg")]
        public string Rg { get; set; }

        /// <summary>
        /// Birth date is held as text, so no date format is enforced here.
        /// </summary>
        [JsonProperty("dataNascimento")]
        public string DataNascimento { get; set; }

        [JsonProperty("sexo")]
        public Int16 Sexo { get; set; }

        [JsonProperty("ie")]
        public string Ie { get; set; }

        /// <summary>
        /// Nullable, so a missing value stays null. The same JSON name on PessoaJuridicaModel is
        /// non-nullable and becomes 0 instead.
        /// </summary>
        [JsonProperty("indicadorIe")]
        public Int32? IndicadorIe { get; set; }

    }
    public class PessoaJuridicaModel
    {
        [JsonProperty("cnpj")]
        public string Cnpj { get; set; }

        [JsonProperty("ie")]
        public string Ie { get; set; }

        [JsonProperty("nomeFantasia")]
        public string NomeFantasia { get; set; }

        [JsonProperty("suframa")]
        public string Suframa { get; set; }

        /// <summary>
        /// Non-nullable, so an absent value deserializes to 0 and cannot be told apart from an
        /// explicit 0.
        /// </summary>
        [JsonProperty("indicadorIe")]
        public Int32 IndicadorIe { get; set; }

        [JsonProperty("codigoRegimeTributario")]
        public Int16 CodigoRegimeTributario { get; set; }
    }
    public class PessoaContatoModel
    {
        [JsonProperty("idContato")]
        public int IdContato { get; set; }

        [JsonProperty("tipoContato")]
        public Int16 TipoContato { get; set; }

        [JsonProperty("tipoContatoStr")]
        public string TipoContatoStr { get; set; }

        [JsonProperty("nome")]
        public string Nome { get; set; }

        [JsonProperty("telefone")]
        public string Telefone { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("enviarEmail")]
        public bool Enviar_Email { get; set; }

        /// <summary>
        /// Only a flag carried with the contact; setting it does not remove the entry from
        /// ListaContatos.
        /// </summary>
        [JsonProperty("excluido")]
        public bool Excluido { get; set; }        
    }

    public class PessoaFilialModel
    {
        [JsonProperty("idFilial")]
        public Int16 IdFilial { get; set; }

        [JsonProperty("nome")]
        public string Nome { get; set; }

        [JsonProperty("autorizado")]
        public bool Autorizado { get; set; }
    }
    public class PessoaResumoFidelidadeModel
    {
        [JsonProperty("valorPontuacao")]
        public decimal ValorPontuacao { get; set; }

        [JsonProperty("quantidadePontos")]
        public decimal QuantidadePontos { get; set; }

        [JsonProperty("valorFaixaPontuacao")]
        public decimal ValorFaixaPontuacao { get; set; }

        [JsonProperty("valorSobraAcumulado")]
        public decimal ValorSobraAcumulado { get; set; }
    }

    public class PessoaVendasModel
    {
        [JsonProperty("tipo")]
        public string Tipo { get; set; }

        /// <summary>
        /// Computed from Tipo with exact, case-sensitive comparison: "Venda" gives "label-success",
        /// "Compra" gives "label-danger", and any other value, including null, gives an empty
        /// string.
        /// </summary>
        [JsonProperty("tipoClass")]
        public string TipoClass
        {
            get
            {
                if (Tipo == "Venda")
                    return "label-success";
                if (Tipo == "Compra")
                    return "label-danger";
                return "";
            }
        }

        [JsonProperty("filial")]
        public string Filial { get; set; }

        [JsonProperty("data")]
        public DateTime Data { get; set; }

        /// <summary>
        /// The '/' in a custom format is the current culture's date separator. So a Data of 5 March
        /// 2024 prints as 05/03/2024 only where that separator is '/'. The time part is dropped.
        /// </summary>
        [JsonProperty("dataStr")]
        public string DataStr
        {
            get
            {
                return String.Format("{0:dd/MM/yyyy}", Data);
            }
        }

        [JsonProperty("operacao")]
        public int Operacao { get; set; }

        [JsonProperty("nota")]
        public string Nota { get; set; }

        [JsonProperty("valor")]
        public decimal Valor { get; set; }

        /// <summary>
        /// "n2" gives group separators and exactly two decimals in the current culture. For
        /// example, 1234.5 becomes "1,234.50" under en-US and "1.234,50" under pt-BR.
        /// </summary>
        [JsonProperty("valorF")]
        public string ValorF
        {
            get
            {
                return Valor.ToString("n2");
            }
        }
    }

    public class PessoaResumoComercial
    {
        [JsonProperty("compras")]
        public decimal Compras { get; set; }

        /// <summary>
        /// ComprasF and VendasF format Compras and Vendas the same way as ValorF, on each read.
        /// </summary>
        [JsonProperty("comprasF")]
        public string ComprasF
        {
            get
            {
                return Compras.ToString("n2");
            }
        }

        [JsonProperty("vendas")]
        public decimal Vendas { get; set; }

        [JsonProperty("vendasF")]
        public string VendasF
        {
            get
            {
                return Vendas.ToString("n2");
            }
        }
    }

    public class PessoaFinanceiroModel
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("fatura")]
        public string Fatura { get; set; }

        [JsonProperty("situacao")]
        public int Situacao { get; set; }

        /// <summary>
        /// Casts the raw Situacao integer to SituacaoDocFinanceiro and passes it with the enum type
        /// to EnumHelper, which supplies the text.
        /// </summary>
        [JsonProperty("situacaoStr")]
        public string SituacaoStr
        {
            get
            {
                return ERP.API.Framework.Util.EnumHelper.RetornaDescricaoDoEnumerado((Enumerados.SituacaoDocFinanceiro)Situacao, typeof(Enumerados.SituacaoDocFinanceiro));
            }
        }

        /// <summary>
        /// Besides returning an icon class, this getter writes SituacaoClass, so SituacaoClass
        /// reflects the status only after this property has been read. Status 2 and status 3 take
        /// precedence over any date or balance. Only status 1 with a positive Saldo looks at the
        /// due date: past due, due today or later. Every other combination returns the neutral
        /// icon. For example, status 1, Saldo 50 and a due date of yesterday give "label-danger"
        /// and "zmdi-alert-circle text-red".
        /// </summary>
        [JsonProperty("situacaoIcon")]
        public string SituacaoIcon
        {
            get
            {
                // Truncates both dates to midnight, so only calendar days are compared. A due time
                // of 15:00 today gives venc equal to hoje, which counts as "due today", not
                // overdue. DateTime.Now is local time.
                DateTime venc = new DateTime(Vencimento.Year, Vencimento.Month, Vencimento.Day, 0, 0, 0);
                DateTime hoje = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
                // Because venc is always midnight, the range hoje to hojeFim is true only when the
                // due date falls on today.
                DateTime hojeFim = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);
                bool vencido = false;
                if (venc < hoje)
                    vencido = true;

                bool vencendo = false;
                if (venc >= hoje && venc <= hojeFim)
                    vencendo = true;

                // Checked before Saldo and dates, so a status-2 document that is past due still
                // shows the green check.
                if (Situacao == 2)
                {
                    SituacaoClass = "label-success";
                    return "zmdi-check-circle text-green";
                }
                else if (Situacao == 3)
                {
                    SituacaoClass = "label-danger";
                    return "zmdi-minus-circle text-danger";
                }
                else if (Saldo > 0 && Situacao == 1)
                {
                    if (vencido)
                    {
                        SituacaoClass = "label-danger";
                        return "zmdi-alert-circle text-red";
                    }
                    else if (!vencido)
                        if (vencendo)
                        {
                            SituacaoClass = "label-warning";
                            return "zmdi-alert-circle text-warning"; 
                        }

                    // This point is reached only when the document is neither overdue nor due
                    // today, so it gets the success label with the green alert icon.
                    if (!vencido)
                        SituacaoClass = "label-success";

                    return "zmdi-alert-circle text-green";
                }
                else
                    return "zmdi-alert-circle";
            }
        }

        /// <summary>
        /// Set only by the SituacaoIcon getter or by direct assignment, including deserialization.
        /// Until one of these happens it is null.
        /// </summary>
        [JsonProperty("situacaoClass")]
        public string SituacaoClass { get; set; }

        [JsonProperty("documento")]
        public string Documento { get; set; }

        [JsonProperty("tipo")]
        public string TipoDocumento { get; set; }

        [JsonProperty("emissao")]
        public DateTime Emissao { get; set; }

        /// <summary>
        /// EmissaoStr and VencimentoStr follow the same culture-dependent dd/MM/yyyy rule as
        /// DataStr and drop the time.
        /// </summary>
        [JsonProperty("emissaoStr")]
        public string EmissaoStr
        {
            get
            {
                return String.Format("{0:dd/MM/yyyy}", Emissao);
            }
        }

        [JsonProperty("vencimento")]
        public DateTime Vencimento { get; set; }

        [JsonProperty("vencimentoStr")]
        public string VencimentoStr
        {
            get
            {
                return String.Format("{0:dd/MM/yyyy}", Vencimento);
            }
        }

        [JsonProperty("valor")]
        public decimal Valor { get; set; }

        [JsonProperty("saldo")]
        public decimal Saldo { get; set; }
    }

    /// <summary>
    /// Holds three stored amounts. Each matching "F" property formats its amount with "n2" on every
    /// read, so changing an amount changes its string too.
    /// </summary>
    public class PessoaResumoFinanceiro
    {
        [JsonProperty("vencido")]
        public decimal Vencido { get; set; }

        [JsonProperty("vencendo")]
        public decimal Vencendo { get; set; }

        [JsonProperty("aberto")]
        public decimal Aberto { get; set; }

        [JsonProperty("vencidoF")]
        public string VencidoF
        {
            get
            {
                return Vencido.ToString("n2");
            }
        }

        [JsonProperty("vencendoF")]
        public string VencendoF
        {
            get
            {
                return Vencendo.ToString("n2");
            }
        }

        [JsonProperty("abertoF")]
        public string AbertoF
        {
            get
            {
                return Aberto.ToString("n2");
            }
        }
    }

    public class PessoaModalSelecaoModel
    {
        [JsonProperty("idPessoa")]
        public int IdPessoa { get; set; }

        [JsonProperty("nome")]
        public string Nome { get; set; }

        [JsonProperty("cpfCnpj")]
        public string CpfCnpj { get; set; }
    }
}
