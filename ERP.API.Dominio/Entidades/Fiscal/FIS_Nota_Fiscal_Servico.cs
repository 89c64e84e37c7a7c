/*
 * Holds a service invoice (NFS-e) record: model, series, protocol and RPS numbering, the issuing
 * branch, the service taker (tomador) data beside the linked person, totals, tax retentions,
 * cancellation data and transmission state. Most numeric fields and all date fields are nullable,
 * so unset values read as null rather than zero. Descricao_Status_Nfse is the only computed member
 * and turns Status_Nfse into display text through EnumHelper.
 */
using ERP.API.Dominio.Entidades.Comercial;
using ERP.API.Dominio.Entidades.Geral;
using ERP.API.Dominio.Entidades.Geral.Filial;
using ERP.API.Dominio.Entidades.Logistica;
using ERP.API.Dominio.Entidades.Pessoas;
using ERP.API.Framework.Util;
using System;

namespace ERP.API.Dominio.Entidades.Fiscal
{
    public class FIS_Nota_Fiscal_Servico : IEntidade
    {
        public virtual int Id_Nota_Fiscal_Servico { get; set; }
        public virtual string Versao_Layout { get; set; }
        public virtual FIS_Modelo_Documento_Fiscal Modelo_Documento_Fiscal { get; set; }
        public virtual FIS_Serie_Documento_Fiscal Serie_Documento_Fiscal { get; set; }
        public virtual String Numero_Protocolo { get; set; }
        public virtual DateTime? Data_Hora_Emissao { get; set; }
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        /// <summary>
        /// Operation is stored as a nullable Int16 rather than an enum, so any short value or null
        /// can be held.
        /// </summary>
        public virtual Int16? Operacao { get; set; }

        public virtual string Chave_Documento_Fiscal { get; set; }

        public virtual DateTime? Data_Hora_Cancelamento { get; set; }
        public virtual string Motivo_Cancelamento { get; set; }
        public virtual string Numero_Protocolo_Cancelamento { get; set; }
        public virtual SIS_Usuario Usuario_Cancelamento { get; set; }

        /// <summary>
        /// RPS number, series and issue time are nullable and kept apart from Numero_Nfse further
        /// down.
        /// </summary>
        public virtual int? Numero_Rps { get; set; }
        public virtual string Serie_Rps { get; set; }
        public virtual DateTime? Data_Hora_Emissao_Rps { get; set; }
        public virtual int? Ambiente { get; set; }

        #region Prestador de Serviço
        public virtual FIL_Filial Filial_Prestador { get; set; }

        #endregion

        #region Tomador

        /// <summary>
        /// Link to the taker's person record. The Tom_ fields below are separate properties with
        /// their own values, so changing the linked person does not change them on this object.
        /// </summary>
        public virtual PES_Pessoa Entidade_Tomador { get; set; }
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
        public virtual PES_Cidade Tom_Cidade { get; set; }
        /// <summary>
        /// The taker's city appears three ways: as the linked PES_Cidade, as a nullable integer
        /// IBGE code and as description text. Nothing here keeps the three in sync.
        /// </summary>
        public virtual int? Tom_Cod_Ibge_Cidade { get; set; }
        public virtual string Tom_Desc_Cidade { get; set; }

        public virtual string Tom_Cep { get; set; }
        public virtual int? Tom_Cod_Ibge_Uf { get; set; }
        public virtual string Tom_Sigla_Uf { get; set; }
        /// <summary>
        /// Unlike the city and state codes, the country IBGE code is a string.
        /// </summary>
        public virtual string Tom_Cod_Ibge_Pais { get; set; }
        public virtual string Tom_Desc_Pais { get; set; }

        #endregion

        #region Transportadora

        public virtual PES_Pessoa Entidade_Transportadora { get; set; }
        #endregion

        #region Detalhes / Totais dos Serviços

        /// <summary>
        /// Every total is a nullable decimal, so a total that was never filled in reads as null,
        /// not 0. Code that sums these totals must handle null.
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

        #endregion
        #region Valores de Retenção

        /// <summary>
        /// Retained tax amounts, which are nullable like the totals.
        /// </summary>
        public virtual decimal? Ret_Ir { get; set; }
        public virtual decimal? Ret_Pispasep { get; set; }
        public virtual decimal? Ret_Cofins { get; set; }
        public virtual decimal? Ret_Csll { get; set; }
        public virtual decimal? Ret_Inss { get; set; }

        #endregion

        public virtual string Prest_Regime_Trib { get; set; }

        #region Identificação da NFS-e no Tomador

        public virtual string Modelo_Documento { get; set; }
        public virtual string Serie_Documento { get; set; }
        public virtual int? Numero_Nfse { get; set; }

        #endregion

        public virtual string Informacoes_Adicionais { get; set; }
        public virtual string Cod_Motivo { get; set; } // Código do motivo da cancelação | Unimake
        public virtual string Motivo { get; set; } // Motivo da cancelação | Unimake

        public virtual string Numero_Lote { get; set; }

        public virtual FIL_Configuracao_Filial_Cnae Configuracao_Filial_Cnae { get; set; }
        public virtual int Codigo_NOP { get; set; }

        #region Status da NFSe

        public virtual Enumerados.StatusNFSe Status_Nfse { get; set; }
        /// <summary>
        /// Read-only label computed on every read. Each of the eight listed statuses is passed to
        /// EnumHelper.RetornaDescricaoEnum with the same value it matched, so the result is that
        /// helper's description of Status_Nfse. Any value the switch does not list, such as an
        /// integer cast to StatusNFSe, falls through to the empty string.
        /// </summary>
        public virtual string Descricao_Status_Nfse
        {
            get
            {
                switch (Status_Nfse)
                {
                    case Enumerados.StatusNFSe.LoteEnviado:
                        return Framework.Util.EnumHelper.RetornaDescricaoEnum(Enumerados.StatusNFSe.LoteEnviado);
                    case Enumerados.StatusNFSe.LoteRejeitado:
                        return Framework.Util.EnumHelper.RetornaDescricaoEnum(Enumerados.StatusNFSe.LoteRejeitado);
                    case Enumerados.StatusNFSe.Aguardando:
                        return Framework.Util.EnumHelper.RetornaDescricaoEnum(Enumerados.StatusNFSe.Aguardando);
                    case Enumerados.StatusNFSe.Transmitida:
                        return Framework.Util.EnumHelper.RetornaDescricaoEnum(Enumerados.StatusNFSe.Transmitida);
                    case Enumerados.StatusNFSe.Cancelada:
                        return Framework.Util.EnumHelper.RetornaDescricaoEnum(Enumerados.StatusNFSe.Cancelada);
                    case Enumerados.StatusNFSe.Inutilizada:
                        return Framework.Util.EnumHelper.RetornaDescricaoEnum(Enumerados.StatusNFSe.Inutilizada);
                    case Enumerados.StatusNFSe.RetornoAtualizado:
                        return Framework.Util.EnumHelper.RetornaDescricaoEnum(Enumerados.StatusNFSe.RetornoAtualizado);
                    case Enumerados.StatusNFSe.NaoTransmitida:
                        return Framework.Util.EnumHelper.RetornaDescricaoEnum(Enumerados.StatusNFSe.NaoTransmitida);
                }
                // The fallback is an empty string, not null.
                return "";
            }
        }
        #endregion


        /// <summary>
        /// Transmission situation is held separately from Status_Nfse, and neither property is
        /// derived from the other here.
        /// </summary>
        public virtual Enumerados.SituacaoTransmissaoNFSe Situacao_Transmissao_Nota { get; set; }
        public virtual int? Id_GRS_NFSe { get; set; }
    }
}
