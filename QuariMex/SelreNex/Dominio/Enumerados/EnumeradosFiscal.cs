/*
 * Enumerations for fiscal documents: the environment, state codes, layout version, file-name
 * prefixes, NFS-e status, scale indicator, and the transport route and intermediation type of an
 * import. Where a member's name cannot carry accents or spaces, a Description attribute holds the
 * readable text.
 */
using System.ComponentModel;

namespace SelreNex.Dominio.Enumerados
{
    public enum Tipo_AmbienteNFe : short
    {
        [Description("Produção")]
        Producao = 1,
        [Description("Homologação")]
        Homologacao = 2
    }

    public enum Tipo_Cod_Estados_IBGE : short
    {
        RO = 11, AC = 12, AM = 13, RR = 14, PA = 15, AP = 16, TO = 17,
        MA = 21, PI = 22, CE = 23, RN = 24, PB = 25, PE = 26, AL = 27, SE = 28, BA = 29,
        MG = 31, ES = 32, RJ = 33, SP = 35,
        PR = 41, SC = 42, RS = 43,
        MS = 50, MT = 51, GO = 52, DF = 53,
        [Description("Ambiente Nacional")]
        AN = 91
    }

    /// <summary>
    /// Each value is only the major digit of its layout, so casting to short gives 3 or 4 rather
    /// than 310 or 400.
    /// </summary>
    public enum TipoVersaoLayout : short
    {
        Versao_310 = 3,
        Versao_400 = 4
    }

    /// <summary>
    /// Prefixo dos arquivos XML gravados por ProcessadorRegistros (o nome do valor é o prefixo).
    /// </summary>
    public enum Tipo_Prefixo_Arquivo_NFE
    {
        /// <summary>
        /// Members have no explicit values, so they are numbered from 0 in declaration order (env_
        /// is 0, dist_ is 13). Inserting a member in the middle shifts the numbers of all later
        /// ones.
        /// </summary>
        env_, env_ret_, rec_, rec_ret_, con_, con_ret_, can_, can_ret_,
        cart_, cart_ret_, inut_, inut_ret_, status_, dist_
    }

    public enum Tipo_Prefixo_Arquivo_NFSe
    {
        /// <summary>
        /// These are also numbered from 0 in declaration order, independently of
        /// Tipo_Prefixo_Arquivo_NFE, so equal names in the two enums may hold different numbers.
        /// </summary>
        env_, env_ret_, con_, con_ret_, con_lote_, con_lote_ret_, con_status_, con_status_ret_,
        can_, can_ret_, inut_, inut_ret_, bx_pdf, bx_pdf_ret
    }

    public enum StatusNFSe : short
    {
        [Description("Lote enviado")]
        LoteEnviado = 0,
        [Description("Lote rejeitado")]
        LoteRejeitado = 1,
        [Description("Aguardando retorno")]
        Aguardando = 2,
        Transmitida = 3,
        Cancelada = 4,
        Inutilizada = 5,
        [Description("Retorno atualizado")]
        RetornoAtualizado = 6,
        [Description("Não transmitida")]
        NaoTransmitida = 7
    }

    /// <summary>
    /// Indicador de escala relevante (indEscala): S = relevante, N = não relevante.
    /// Relevante/Parcialmente são os nomes usados pelas regras do ERP para os mesmos valores.
    /// </summary>
    public enum IndicadorEscala : short
    {
        [Description("Produzido em Escala Relevante")]
        ProduzidoEscalaRelevante = 1,
        [Description("Produzido em Escala NÃO Relevante")]
        ProduzidoEscalaNaoRelevante = 2,
        /// <summary>
        /// These aliases share numbers with the members above, so comparisons treat the two names
        /// as equal. Enum.ToString on 1 or 2 does not promise which of the two names it returns.
        /// </summary>
        Relevante = ProduzidoEscalaRelevante,
        Parcialmente = ProduzidoEscalaNaoRelevante
    }

    public enum TipoViaTransporteDI : short
    {
        [Description("Marítima")]
        Maritima = 1,
        Fluvial = 2,
        Lacustre = 3,
        [Description("Aérea")]
        Aerea = 4,
        Postal = 5,
        [Description("Ferroviária")]
        Ferroviaria = 6,
        [Description("Rodoviária")]
        Rodoviaria = 7,
        [Description("Conduto / Rede Transmissão")]
        Conduto = 8,
        [Description("Meios Próprios")]
        MeiosProprios = 9,
        [Description("Entrada / Saída ficta")]
        EntradaSaidaFicta = 10,
        Courier = 11,
        HandCarry = 12
    }

    public enum TipoIntermedioDI : short
    {
        [Description("Importação por conta própria")]
        ImportacaoPorContaPropria = 1,
        [Description("Importação por conta e ordem")]
        ImportacaoPorContaEOrdem = 2,
        [Description("Importação por encomenda")]
        ImportacaoPorEncomenda = 3
    }
}
