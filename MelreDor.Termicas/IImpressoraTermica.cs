using System.Collections.Generic;
using SelreNex.Dominio.Entidades;

namespace MelreDor.Termicas
{
    /// <summary>
    /// Impressora térmica de cupons: o que as três impressoras (Elgin.ImpressaoElgin, Elgin.ImpressaoElginNova
    /// e Generica.ImpessoraPdfGenerica) têm em comum e por onde são chamadas.
    /// </summary>
    public interface IImpressoraTermica
    {
        Retorno_Comunicacao IniciarComunicacao(bool rede);

        TipoRetorno_RelatorioGerencial ImprimirRelatorioGerencial(List<string> textoRelatorio, out string msgErro);

        /// <summary>
        /// NFC-e and CF-e SAT both arrive as an NFe instance.
        /// </summary>
        Retorno_Impressao ImprimirNFCe(NFe nfce, string nomeImpressora, int quantVias, bool comDetalhamento, string tipoVia, bool emContigencia, short idModeloFormulario, short quantidadeViasContingencia);

        Retorno_Impressao ImprimirCFeSat(NFe nfce, bool comDetalhamento, string tipoVia, bool cancelamento, short idModeloFormulario);

        /// <summary>
        /// Port, drawer, status and cutter calls return raw int codes, not the enums used by the
        /// other members.
        /// </summary>
        int IniciarPorta(string porta);

        int AbrirGaveta();

        Retorno_Comunicacao FecharPorta();

        int LerStatus();

        int AcionarGuilhotina(TipoCorteGuilhotina tipoCorte);
    }
}
