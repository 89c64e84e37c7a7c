/*
 * Holds one service invoice with its RPS data and transmission state. It also keeps separate
 * fields for the service taker's name, documents, contact and address, plus totals, tax
 * retentions, the place where the service was done, and construction-work data. Apart from plain
 * properties, two getters turn Status_Nfse and the numeric Operacao into display text. Both return
 * an empty string for any value they do not handle.
 */
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Util;
using System;
using Lansazo.Dominio.Entidades.OrdemServico;
using EnumHelper = ERP.API.Framework.Util.EnumHelper;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Nota_Fiscal_Servico : IEntidade
    {
        #region Propriedades

        public virtual int Id_Nota_Fiscal_Servico { get; set; }

        public virtual string Versao_Layout { get; set; }

        public virtual FIS_Modelo_Documento_Fiscal Modelo_Documento_Fiscal { get; set; }

        public virtual FIS_Serie_Documento_Fiscal Serie_Documento_Fiscal { get; set; }

        public virtual string Numero_Protocolo { get; set; }

        public virtual DateTime? Data_Hora_Emissao { get; set; }

        public virtual SIS_Usuario Usuario_Cadastro { get; set; }

        /// <summary>
        /// This is a plain short rather than the OperacaoNotaFiscal enum used by FIS_Nota_Fiscal.
        /// Descricao_Operacao_Nfse maps only 0 and 1 to text.
        /// </summary>
        public virtual short Operacao { get; set; }

        /// <summary>
        /// This is nullable, so a note can carry no special tax regime code.
        /// </summary>
        public virtual short? Codigo_Regime_Tributario_Especial_NFSe { get; set; }

        public virtual string Chave_Documento_Fiscal { get; set; }

        public virtual DateTime? Data_Hora_Cancelamento { get; set; }

        public virtual string Motivo_Cancelamento { get; set; }

        public virtual string Numero_Protocolo_Cancelamento { get; set; }

        public virtual SIS_Usuario Usuario_Cancelamento { get; set; }

        /// <summary>
        /// The RPS number, series and time are all optional and kept apart from the number in
        /// Numero_Nfse.
        /// </summary>
        public virtual int? Numero_Rps { get; set; }

        public virtual string Serie_Rps { get; set; }

        public virtual DateTime? Data_Hora_Emissao_Rps { get; set; }

        /// <summary>
        /// This is a nullable int, so no environment may be recorded.
        /// </summary>
        public virtual int? Ambiente { get; set; }

        public virtual PES_Filial Filial_Prestador { get; set; }

        /// <summary>
        /// The Tom_ fields below are separate values next to this reference. This class does not
        /// keep them in step with the entity, so changing one does not update the other.
        /// </summary>
        public virtual PES_Entidade Entidade_Tomador { get; set; }

        public virtual string Tom_Nome { get; set; }

        public virtual string Tom_Cpf { get; set; }

        public virtual string Tom_Cnpj { get; set; }

        public virtual string Tom_Email { get; set; }

        public virtual string Tom_Ie { get; set; }

        public virtual string Tom_Im { get; set; }

        public virtual string Tom_Fone_Ddd { get; set; }

        public virtual string Tom_Fone_Numero { get; set; }

        public virtual string Tom_Logradouro { get; set; }

        public virtual string Tom_Numero { get; set; }

        public virtual string Tom_Complemento { get; set; }

        public virtual string Tom_Bairro { get; set; }

        /// <summary>
        /// The city is held both as a PES_Cidade reference and as separate IBGE code and
        /// description fields.
        /// </summary>
        public virtual PES_Cidade Tom_Cidade { get; set; }

        public virtual int? Tom_Cod_Ibge_Cidade { get; set; }

        public virtual string Tom_Desc_Cidade { get; set; }

        public virtual string Tom_Cep { get; set; }

        /// <summary>
        /// The UF IBGE code is a nullable int, while the country code below is a string, so the two
        /// are handled differently.
        /// </summary>
        public virtual int? Tom_Cod_Ibge_Uf { get; set; }

        public virtual string Tom_Sigla_Uf { get; set; }

        public virtual string Tom_Cod_Ibge_Pais { get; set; }

        public virtual string Tom_Desc_Pais { get; set; }

        public virtual PES_Entidade Entidade_Transportadora { get; set; }

        /// <summary>
        /// All totals are nullable decimals, so an unset value stays null rather than 0, and sums
        /// over them must handle null.
        /// </summary>
        public virtual decimal? Tot_Valor_Servico { get; set; }

        public virtual decimal? Tot_Valor_Reducao_Bc_Contrucao_Civil { get; set; }

        public virtual decimal? Tot_Valor_Desconto { get; set; }

        public virtual decimal? Tot_Valor_Total_Nota { get; set; }

        public virtual decimal? Tot_Valor_Total_Liquido { get; set; }

        public virtual decimal? Tot_Total_Aprox_Tributos { get; set; }

        public virtual decimal? Tot_Valor_Liq_Faturas { get; set; }

        public virtual decimal? Tot_Valor_Bc_Iss { get; set; }

        public virtual decimal? Tot_Valor_Iss { get; set; }

        public virtual decimal? Tot_Valor_Bc_St_Iss { get; set; }

        public virtual decimal? Tot_Valor_St_Iss { get; set; }

        /// <summary>
        /// Each retention is an independent nullable value. This class does not recompute them
        /// against the totals above.
        /// </summary>
        public virtual decimal? Ret_Ir { get; set; }

        public virtual decimal? Ret_Pispasep { get; set; }

        public virtual decimal? Ret_Cofins { get; set; }

        public virtual decimal? Ret_Csll { get; set; }

        public virtual decimal? Ret_Inss { get; set; }

        public virtual string Prest_Regime_Trib { get; set; }

        public virtual string Modelo_Documento { get; set; }

        public virtual string Serie_Documento { get; set; }

        /// <summary>
        /// This is the number of the service invoice itself, kept apart from Numero_Rps.
        /// </summary>
        public virtual int? Numero_Nfse { get; set; }

        public virtual string Informacoes_Adicionais { get; set; }

        public virtual string Cod_Motivo { get; set; }

        public virtual string Motivo { get; set; }

        public virtual string Numero_Lote { get; set; }

        public virtual PES_Configuracao_Filial_Cnae Configuracao_Filial_Cnae { get; set; }

        /// <summary>
        /// This is a plain int, unlike the nullable NOP id on FIS_Nota_Fiscal, so it defaults to 0.
        /// </summary>
        public virtual int Codigo_NOP { get; set; }

        /// <summary>
        /// Descricao_Status_Nfse reads this to choose its text.
        /// </summary>
        public virtual Enumerados.StatusNFSe Status_Nfse { get; set; }

        /// <summary>
        /// This is tracked apart from Status_Nfse, and neither getter reads it.
        /// </summary>
        public virtual Enumerados.SituacaoTransmissaoNFSe Situacao_Transmissao_Nota { get; set; }

        public virtual int? Id_GRS_NFSe { get; set; }

        public virtual ORS_Servico_Exigibilidade Nfse_Exigibildiade { get; set; }

        /// <summary>
        /// This is a nullable short. The Loc_Prestacao_ fields below hold the address text for that
        /// place.
        /// </summary>
        public virtual short? Local_Prestacao_Servico { get; set; }

        // Propriedades adicioniais para o endereço onde o serviço foi feito, pois seu prestador pode não ter [endereço] em toda cidade onde seja atendido.
        public virtual string Loc_Prestacao_Endereco { get; set; }

        public virtual string Loc_Prestacao_Numero { get; set; }

        public virtual string Loc_Prestacao_Complemento { get; set; }

        public virtual string Loc_Prestacao_Bairro { get; set; }

        public virtual string Loc_Prestacao_Cidade { get; set; }

        /// <summary>
        /// The IBGE code here is a string, not the nullable int used for Tom_Cod_Ibge_Cidade.
        /// </summary>
        public virtual string Loc_Prestacao_Cod_Ibge { get; set; }

        public virtual string Loc_Prestacao_Uf { get; set; }

        public virtual string Loc_Prestacao_Cep { get; set; }

        // Dados sobre obra:
        public virtual bool Informar_Dados_Obra { get; set; }

        /// <summary>
        /// This is a short here, while FIS_Nota_Fiscal keeps its Tipo_Nota_Fiscal as a nullable
        /// enum.
        /// </summary>
        public virtual short Tipo_Nota_Fiscal { get; set; }

        /// <summary>
        /// Codigo_Obra and Matricula_Obra sit next to the Informar_Dados_Obra flag. This class does
        /// not clear them when the flag is false.
        /// </summary>
        public virtual string Codigo_Obra { get; set; }

        public virtual string Matricula_Obra { get; set; }

        #endregion

        #region Telas

        /// <summary>
        /// Each of the eight named states gets its own description from EnumHelper. Any other
        /// value, including an undefined number, returns an empty string, so screens never get
        /// null.
        /// </summary>
        public virtual string Descricao_Status_Nfse
        {
            get
            {
                switch (Status_Nfse)
                {
                    case Enumerados.StatusNFSe.LoteEnviado:
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.StatusNFSe.LoteEnviado);
                    case Enumerados.StatusNFSe.LoteRejeitado:
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.StatusNFSe.LoteRejeitado);
                    case Enumerados.StatusNFSe.Aguardando:
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.StatusNFSe.Aguardando);
                    case Enumerados.StatusNFSe.Transmitida:
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.StatusNFSe.Transmitida);
                    case Enumerados.StatusNFSe.Cancelada:
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.StatusNFSe.Cancelada);
                    case Enumerados.StatusNFSe.Inutilizada:
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.StatusNFSe.Inutilizada);
                    case Enumerados.StatusNFSe.RetornoAtualizado:
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.StatusNFSe.RetornoAtualizado);
                    case Enumerados.StatusNFSe.NaoTransmitida:
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.StatusNFSe.NaoTransmitida);
                    default:
                        return "";
                }
            }
        }

        public virtual string Descricao_Operacao_Nfse
        {
            get
            {
                // Values are read as numbers: 0 gives the description of Entrada and 1 gives that
                // of Saida. Any other value, such as 2 or -1, gives an empty string.
                switch (Operacao)
                {
                    case 0:
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.OperacaoNotaFiscal.Entrada);
                    case 1:
                        return EnumHelper.RetornaDescricaoEnum(Enumerados.OperacaoNotaFiscal.Saida);
                    default:
                        return "";
                }
            }
        }

        #endregion
    }
}
