/*
 * Holds one electronic fiscal document as a persistable entity. NFe keeps identification, parties,
 * tax totals, transport, billing, returned XML and local bookkeeping data as flat properties, plus
 * four child collections. Children are attached through the Adicionar methods, which point each
 * child back at its parent before adding it, so the child's Id_NFE then reads the parent's Id.
 * NFe_Duplicata and NFe_Forma_Pagamento hide that back-reference from JSON and XML serialization
 * and expose only the computed Id_NFE, so serializing a child never leads back into the parent.
 * Every property and method is virtual, so subclasses can override any of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lansazo.Util.XmlParse;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace SelreNex.Dominio.Entidades
{
    /// <summary>
    /// The document root. Nothing here derives one field from another, except Chave, so a caller
    /// that changes an item or a payment must update the matching totals itself.
    /// </summary>
    [Serializable]
    public class NFe : Lansazo.Framework.Util.IEntidade, ISerializavel
    {
        /// <summary>
        /// The four lists start empty so the Adicionar methods and any caller can use them at once.
        /// If a caller later sets one of them to null, the matching Adicionar method throws on that
        /// null list.
        /// </summary>
        public NFe()
        {
            Produtos = new List<NFe_Item>();
            FormasPgto = new List<NFe_Forma_Pagamento>();
            Duplicatas = new List<NFe_Duplicata>();
            Referenciadas = new List<NFe_Referenciada>();
        }

        /// <summary>
        /// Filled through AdicionarProduto. Unlike the other three lists, it does no duplicate
        /// check.
        /// </summary>
        public virtual IList<NFe_Item> Produtos { get; set; }

        public virtual IList<NFe_Forma_Pagamento> FormasPgto { get; set; }
        
        public virtual IList<NFe_Duplicata> Duplicatas { get; set; }        

        public virtual IList<NFe_Referenciada> Referenciadas { get; set; }

        /// <summary>
        /// Read by every child's Id_NFE. It stays 0 until something assigns it, so children of an
        /// unsaved document report 0.
        /// </summary>
        public virtual int Id { get; set; }
        public virtual bool RegistroExcluido { get; set; }
        public virtual string Protocolo { get; set; }
        public virtual int Situacao { get; set; }
        public virtual string NumeroRecibo { get; set; }
        /// <summary>
        /// The Str properties hold text next to their DateTime counterparts, for example
        /// DataHoraAutorizacaoStr beside DataHoraAutorizacao. Nothing in this class keeps such a
        /// pair in sync, so code that sets one of them must set the other if both are read.
        /// </summary>
        public virtual string DataHoraAutorizacaoStr { get; set; }
        public virtual DateTime DataHoraAutorizacao { get; set; }
        public virtual string CodMotivo { get; set; }
        public virtual string Motivo { get; set; }

        /// <summary>
        /// Read-only and computed on each get. Model "59" uses the SAT consultation key with its
        /// first three characters removed, so a 47-character value yields 44 characters. A key that
        /// is null, empty or three characters or fewer is returned as it is, which avoids Substring
        /// throwing. Any other model, or a null model, returns Ide_ChaveAcessoNFe unchanged.
        /// </summary>
        public virtual string Chave {
            get { 
                switch (Ide_ModeloDocumento) {
                    case "59":
                        return (String.IsNullOrEmpty(Sat_ChaveConsulta) || Sat_ChaveConsulta.Length<=3) ? Sat_ChaveConsulta : Sat_ChaveConsulta.Substring(3);
                    default:
                        return Ide_ChaveAcessoNFe;
                }
            }
        }        
        
        //SAT
        public virtual string Sat_NumeroSeguranca { get; set; }     //CF-e dij
        public virtual string Sat_NumeroSerie { get; set; }         //Número de Série
        public virtual string Sat_CnpjAC { get; set; }              //CNPJ Prestador de Serviço
        public virtual string Sat_AssinaturaAC { get; set; }        //código de Amarração do Software
        public virtual string Sat_NumeroCaixa { get; set; }         //Número Caixa
        public virtual string Sat_AssinaturaQRCode { get; set; }    //QR Code
        public virtual string Sat_VersaoSB { get; set; }            //Versão Execute disponível SB
        public virtual string Sat_TimeStamp { get; set; }           //TimeStamp Execute em UTC
        public virtual string Sat_ChaveConsulta { get; set; }       //Chave Acesso CFe
        public virtual string Sat_XML_Ret_Recepcao { get; set; }    //XML retornado na Recepcao
        public virtual string Sat_XML_Ret_Cancelamento { get; set; } //XML retornado no Cancelamento
        /// <summary>
        /// Nullable, unlike the issue date fields in Ide, so a missing cancellation date stays null
        /// instead of falling back to DateTime.MinValue.
        /// </summary>
        public virtual DateTime? Sat_Can_DataHoraEmissao { get; set; } //Data Hora Emissao Cancelamento
        public virtual int Sat_Can_NumeroNF { get; set; }           //Número CFe Cancelamento
        public virtual string Sat_Can_ChaveConsulta { get; set; }   //Chave Consulta cancelado
        public virtual string Sat_Can_AssinaturaQRCode { get; set; } //QR Code Cancelamento
        public virtual string Sat_Can_TimeStamp { get; set; }       //Time Stamp Cancelamento
        public virtual int Sat_Sessao { get; set; }                 //Número Sessao do Equipamento
        public virtual string Sat_VersaoLayoutEntrada { get; set; } //Schema Arquivo XSD Entrada
        
        //Ide
        public virtual string Ide_ChaveAcessoNFe { get; set; }
        public virtual int Ide_CodUFEmitente { get; set; }
        public virtual int Ide_CodNumericoChaveAcesso { get; set; }
        public virtual string Ide_NaturezaOperacao { get; set; }
        public virtual int Ide_IndicadorFormaPgto { get; set; }
        /// <summary>
        /// Chooses the branch in Chave. Only the exact string "59" selects the SAT key; any other
        /// value, including null, falls to the access key.
        /// </summary>
        public virtual string Ide_ModeloDocumento { get; set; }                 //Chave 4.0
        public virtual int Ide_Serie { get; set; }
        public virtual int Ide_NumeroNF { get; set; }
        public virtual string Ide_DataHoraEmissaoStr { get; set; }
        public virtual DateTime Ide_DataHoraEmissao { get; set; }
        public virtual string Ide_DataHoraSaidaEntradaStr { get; set; }
        public virtual DateTime Ide_DataHoraSaidaEntrada { get; set; }
        public virtual int Ide_TipoOperacao { get; set; }
        public virtual int Ide_IdentLocalDestino { get; set; }
        public virtual int Ide_CodMunicipioGerador { get; set; }
        public virtual int Ide_TipoEmissao { get; set; }
        public virtual int Ide_TipoImpressao { get; set; }
        public virtual int Ide_DigitoVerificador { get; set; }
        public virtual int Ide_Ambiente { get; set; }
        public virtual int Ide_FinalidadeNFe { get; set; }
        public virtual int Ide_ProcessoNFe { get; set; }
        public virtual string Ide_VersaoProcesso { get; set; }
        public virtual int Ide_Final { get; set; }                              //Chave 4.0
        public virtual int Ide_Presencial { get; set; }                         //Chave 4.0
        /// <summary>
        /// Nullable short, unlike most Ide codes, which are plain ints that read 0 when unset.
        /// </summary>
        public virtual short? Ide_IndicadorIntermediario { get; set; }
        public virtual string Ide_CnpjIntermediario { get; set; }
        public virtual string Ide_IdentificadorIntermediario { get; set; }
        public virtual string Ide_DataHoraEntradaContigStr { get; set; }
        public virtual DateTime Ide_DataHoraEntradaContig { get; set; }
        public virtual string Ide_JustificativaContig { get; set; }
        public virtual string Ide_UfSaidaPais { get; set; }
        public virtual string Ide_LocalExportacao { get; set; }
        public virtual string Ide_LocalDespachoExportacao { get; set; }

        //Emit
        public virtual string Emit_CNPJ { get; set; }
        public virtual string Emit_CPF { get; set; }                            //Chave 4.0
        public virtual string Emit_NomeRazaoSocial { get; set; }
        public virtual string Emit_NomeFantasia { get; set; }
        public virtual string Emit_Logradouro { get; set; }
        public virtual string Emit_Numero { get; set; }
        public virtual string Emit_Bairro { get; set; }
        public virtual string Emit_Complemento { get; set; }
        public virtual string Emit_NomeMunicipio { get; set; }
        public virtual int Emit_CodMunicipio { get; set; }
        public virtual string Emit_SiglaUF { get; set; }
        public virtual string Emit_CEP { get; set; }
        public virtual int Emit_CodPais { get; set; }
        public virtual int Emit_DDD { get; set; }
        public virtual string Emit_Telefone { get; set; }
        public virtual string Emit_InscricaoEstadual { get; set; }
        public virtual string Emit_InscricaoEstadualST { get; set; }
        public virtual string Emit_InscricaoMunicipal { get; set; }
        public virtual string Emit_CNAE { get; set; }
        public virtual int Emit_CodigoRegimeTributario { get; set; }
        public virtual string Emit_Email { get; set; }
        public virtual string Emit_Site { get; set; }

        //Destinatario
        public virtual string Dest_CNPJ { get; set; }
        public virtual string Dest_CPF { get; set; }
        public virtual string Dest_IdEstrangeiro { get; set; }
        public virtual string Dest_NomeRazaoSocial { get; set; }
        public virtual string Dest_Email { get; set; }
        public virtual string Dest_Logradouro { get; set; }
        public virtual string Dest_Numero { get; set; }
        public virtual string Dest_Complemento { get; set; }
        public virtual string Dest_Bairro { get; set; }
        public virtual int Dest_CodMunicipio { get; set; }
        public virtual string Dest_NomeMunicipio { get; set; }
        public virtual string Dest_SiglaUF { get; set; }
        public virtual string Dest_NomePais { get; set; }
        public virtual string Dest_CEP { get; set; }
        public virtual int Dest_CodPais { get; set; }
        public virtual int Dest_DDD { get; set; }
        public virtual string Dest_Telefone { get; set; }
        public virtual int Dest_IndicadorIE { get; set; }
        public virtual string Dest_InscricaoEstadual { get; set; }
        public virtual string Dest_InscricaoMunicipal { get; set; }
        public virtual string Dest_Suframa { get; set; }

        public virtual string Ret_CNPJ { get; set; }
        public virtual string Ret_Logradouro { get; set; }
        public virtual string Ret_Bairro { get; set; }
        public virtual string Ret_Numero { get; set; }
        public virtual string Ret_Complemento { get; set; }
        public virtual string Ret_NomeMunicipio { get; set; }
        public virtual int Ret_CodMunicipio { get; set; }
        public virtual string Ret_SiglaUF { get; set; }

        //Ent
        public virtual string Ent_CNPJ { get; set; }
        public virtual string Ent_Logradouro { get; set; }
        public virtual string Ent_Numero { get; set; }
        public virtual string Ent_Bairro { get; set; }
        public virtual string Ent_Complemento { get; set; }
        public virtual int Ent_CodMunicipio { get; set; }
        public virtual string Ent_NomeMunicipio { get; set; }
        public virtual string Ent_SiglaUF { get; set; }
        public virtual string Ent_Cep { get; set; }

        //ICMS
        public virtual decimal Icms_ValorTotalBaseCalculo { get; set; }
        public virtual decimal Icms_ValorTotal { get; set; }
        public virtual decimal Icms_ValorTotalDesonerado { get; set; }
        public virtual decimal Icms_ValorBCST { get; set; }
        public virtual decimal Icms_ValorTotalST { get; set; }
        public virtual decimal Icms_ValorTotalProdServicos { get; set; }
        public virtual decimal Icms_ValorTotalFrete { get; set; }
        public virtual decimal Icms_ValorTotalSeguro { get; set; }
        public virtual decimal Icms_ValorTotalDesconto { get; set; }
        public virtual decimal Icms_ValorTotalImpostoImportacao { get; set; }
        public virtual decimal Icms_ValorTotalIPI { get; set; }
        public virtual decimal Icms_ValorTotalPIS { get; set; }
        public virtual decimal Icms_ValorTotalCOFINS { get; set; }
        public virtual decimal Icms_ValorTotalOutro { get; set; }
        public virtual decimal Icms_ValorNF { get; set; }
        public virtual decimal Icms_ValorTatalAproxTrib { get; set; }
        public virtual decimal Icms_ValorFundoPobreza { get; set; }
        public virtual decimal Icms_ValorFundoPobrezaST { get; set; }
        public virtual decimal Icms_ValorFundoPobrezaSTRet { get; set; }
        public virtual decimal Icms_ValorIpiDevolvido { get; set; }

        //ISSQN
        public virtual decimal Issqn_ValorTotalServico { get; set; }
        public virtual decimal? Issqn_ValorTotalBaseCalculo { get; set; }
        public virtual decimal? Issqn_ValorTotal { get; set; }
        public virtual decimal? Issqn_ValorTotalPIS { get; set; }
        public virtual decimal? Issqn_ValorTotalCOFINS { get; set; }
        public virtual string Issqn_DataServicoStr { get; set; }
        /// <summary>
        /// Paired with Issqn_DataServicoStr in the same way as the other Str and DateTime pairs.
        /// </summary>
        public virtual DateTime Issqn_DataServico { get; set; }
        public virtual decimal? Issqn_ValorDeducao { get; set; }
        public virtual decimal? Issqn_ValorRetencaoINSS { get; set; }
        public virtual decimal? Issqn_ValorRetencaoIR { get; set; }
        public virtual decimal? Issqn_ValorRetencaoCSLL { get; set; }
        public virtual decimal? Issqn_Outro { get; set; }
        public virtual decimal? Issqn_ValorDescIncond { get; set; }
        public virtual decimal? Issqn_ValorDescCond { get; set; }
        public virtual int Issqn_IndicadorISSRetido { get; set; }
        public virtual int Issqn_IndicadorExigibilidade { get; set; }
        public virtual string Issqn_CodServicoMunicipio { get; set; }
        public virtual int Issqn_CodMunicipio { get; set; }
        public virtual int Issqn_CodPais { get; set; }
        public virtual string Issqn_NumeroProcesso { get; set; }
        public virtual int Issqn_CodRegimeEspTrib { get; set; }
        public virtual int Issqn_IndicadorIncentivo { get; set; }

        //Retenção tributos
        public virtual decimal Reten_ValorTotalRetidoPIS { get; set; }
        public virtual decimal Reten_ValorTotalRetidoCONFIS { get; set; }
        public virtual decimal Reten_ValorTotalRetidoCSLL { get; set; }
        public virtual decimal Reten_ValorTotalBaseCalculoIRRF { get; set; }
        public virtual decimal Reten_ValorTotalRetidoIRRF { get; set; }
        public virtual decimal Reten_ValorTotalBCRetencaoPrevidencia { get; set; }
        public virtual decimal Reten_ValorTotalRetencaoPrevidencia { get; set; }

        //Transportador 0 = CIF, 1 = FOB, 9 = sem frete
        public virtual int Trans_ModoFrete { get; set; }
        /// <summary>
        /// CNPJ and CPF are separate strings. This class does not check that only one of them is
        /// filled.
        /// </summary>
        public virtual string Trans_CNPJ { get; set; }
        public virtual string Trans_CPF { get; set; }
        public virtual string Trans_NomeRazaoSocial { get; set; }
        public virtual string Trans_InscricaoEstadual { get; set; }
        public virtual string Trans_EnderecoCompleto { get; set; }
        public virtual string Trans_NomeMunicipio { get; set; }
        public virtual string Trans_SiglaUF { get; set; }

        // Retenção de ICMS do transporte
        public virtual decimal RetTrans_ValorServico { get; set; }
        public virtual decimal RetTrans_ValorBCICMS { get; set; }
        public virtual decimal RetTrans_PercICMSRet { get; set; }
        public virtual int RetTrans_CFOP { get; set; }
        public virtual decimal RetTrans_ValorICMS { get; set; }
        public virtual decimal RetTrans_CodMunicipioGerador { get; set; }

        //Veículo de transporte
        public virtual string VeiTrans_Placa { get; set; }
        public virtual string VeiTrans_SiglaUF { get; set; }
        public virtual string VeiTrans_RNTC { get; set; }

        //Rebq
        public virtual string Rebq_Placa { get; set; }
        public virtual string Rebq_SiglaUF { get; set; }
        public virtual string Rebq_RTNC { get; set; }
        public virtual string Rebq_Vagao { get; set; }
        public virtual string Rebq_Balsa { get; set; }

        //Volumes
        public virtual int Vol_Quantidade { get; set; }
        public virtual string Vol_Especie { get; set; }
        public virtual string Vol_Marca { get; set; }
        public virtual string Vol_Numeracao { get; set; }
        public virtual decimal Vol_PesoLiquido { get; set; }
        public virtual decimal Vol_PesoBruto { get; set; }
        public virtual string Vol_NLacre { get; set; }

        //Informações adicionais
        public virtual string Info_Fisco { get; set; }
        public virtual string Info_Complementares { get; set; }

        //QR-Code
        public virtual string Valor_QrCode { get; set; }
        public virtual string Digest_Value { get; set; }
        public virtual string Id_CSC { get; set; }
        public virtual string CSC { get; set; }               

        //Campos Livres
        public virtual string Livre_IdentCampo { get; set; }
        public virtual string Livre_Texto { get; set; }

        #region Fatura
        /// <summary>
        /// Invoice amounts are independent fields. For example, an original value of 100 with a
        /// discount of 10 still needs Fat_ValorLiquido set to 90 by the caller.
        /// </summary>
        public virtual string Fat_NumeroFatura { get; set; }
        public virtual decimal Fat_ValorOriginal { get; set; }
        public virtual decimal Fat_ValorDesconto { get; set; }
        public virtual decimal Fat_ValorLiquido { get; set; }
        #endregion

        #region Campos do Lansazo
        /// <summary>
        /// Local fields are mostly nullable, so null can mean "not linked" rather than a real id of
        /// 0.
        /// </summary>
        public virtual bool Lansazo_NotaAvulsa { get; set; }
        public virtual short? Lansazo_IdNop { get; set; }
        public virtual short? Dest_TipoEntidade { get; set; }
        public virtual short? Trans_TipoEntidade { get; set; }
        public virtual int? Dest_IdEntidade { get; set; }
        public virtual int? Trans_IdEntidade { get; set; }
        public virtual int? Lansazo_IdLocalEstoque { get; set; }
        public virtual int? Lansazo_IdFilial { get; set; }
        public virtual int? Lansazo_SitReplicacao { get; set; }
        public virtual int? Lansazo_IdCidadeDest { get; set; }
        public virtual int? Id_Operacao_Pdv { get; set; }
        public virtual int? Lansazo_IdUsuarioEmissao { get; set; }
        public virtual short? Lansazo_Enquadramento_SN { get; set; }
        public virtual bool Lansazo_Reajustar_Precos { get; set; }
        public virtual bool Lansazo_NaoDescontarIcmsDesoneradoTotal { get; set; }
        /// <summary>
        /// Nullable amount, so a sale with no change given can be told apart from a change of
        /// exactly zero.
        /// </summary>
        public virtual decimal? Troco { get; set; }
        public virtual short? Lansazo_IdTabelaPreco { get; set; }
        #endregion

        #region paths dos xmls e danfe
        /// <summary>
        /// Each request field has a _Ret partner for the matching response, following the same
        /// pairing as Sat_XML_Ret_Recepcao and Sat_XML_Ret_Cancelamento.
        /// </summary>
        public virtual string XML_URL_Download { get; set; }
        public virtual string XML_Envio { get; set; }
        public virtual string XML_Envio_Ret { get; set; }
        public virtual string XML_Cancelamento { get; set; }
        public virtual string XML_Cancelamento_Ret { get; set; }
        public virtual string XML_Inutilizacao { get; set; }
        public virtual string XML_Inutilizacao_Ret { get; set; }
        public virtual string XML_ConsultaSituacao { get; set; }
        public virtual string XML_ConsultaSituacao_Ret { get; set; }
        public virtual string XML_ConsultaStatus { get; set; }
        public virtual string XML_ConsultaStatus_Ret { get; set; }
        public virtual string XML_Distribuicao { get; set; }
        public virtual string XML_Distribuicao_Ret { get; set; }
        public virtual string XML_CartaCorrecao { get; set; }
        public virtual string XML_CartaCorrecao_Ret { get; set; }
        public virtual string PDF_CaminhoDanfe { get; set; }
        #endregion

        /// <summary>
        /// Sets the back-reference before adding, so the item's NFe link is in place once it is in
        /// the list. A null item throws at that assignment, before the list is touched. Adding the
        /// same instance twice leaves two entries.
        /// </summary>
        public virtual void AdicionarProduto(NFe_Item item)
        {
            item.NFe = this;
            Produtos.Add(item);
        }

        /// <summary>
        /// Remove-then-add keeps at most one entry per match and moves a re-added duplicata to the
        /// end of the list. Contains relies on the item type's Equals, which NFe_Duplicata does not
        /// override, so two distinct objects with equal fields are both kept.
        /// </summary>
        public virtual void AdicionarDuplicata(NFe_Duplicata duplicata)
        {
            if (Duplicatas.Contains(duplicata))
                Duplicatas.Remove(duplicata);

            duplicata.NFe = this;
            Duplicatas.Add(duplicata);
        }

        /// <summary>
        /// Same remove-then-add rule as AdicionarDuplicata, applied to payment forms. A payment
        /// already in the list moves to the end instead of appearing twice.
        /// </summary>
        public virtual void AdicionarFormaPgto(NFe_Forma_Pagamento formaPgto)
        {
            if (FormasPgto.Contains(formaPgto))
                FormasPgto.Remove(formaPgto);

            formaPgto.NFe = this;
            FormasPgto.Add(formaPgto);
        }

        /// <summary>
        /// Same remove-then-add rule again, for referenced documents. The back-reference is set on
        /// every call, including when the item was already present.
        /// </summary>
        public virtual void AdicionarReferenciada(NFe_Referenciada referenciada)
        {
            if (Referenciadas.Contains(referenciada))
                Referenciadas.Remove(referenciada);

            referenciada.NFe = this;
            Referenciadas.Add(referenciada);
        }
        #region Campos Positivo
        /// <summary>
        /// Payment-terminal data on the document, all nullable, so a sale without a terminal leaves
        /// them null.
        /// </summary>
        public virtual int? Mfe_Id_Pagamento_Pos { get; set; }
        public virtual int? Mfe_Id_Resposta_Fiscal_Pos { get; set; }
        public virtual string Mfe_Codigo_Autorizacao_Pos { get; set; }
        public virtual string Mfe_Nsu_Pos { get; set; }
        public virtual string Mfe_Bandeira_Pos { get; set; }
        public virtual string Mfe_Serial_Pos { get; set; }
        public virtual string Mfe_Adquirente_Pos { get; set; }
        #endregion

    }

    /// <summary>
    /// Links a CNPJ or CPF to a document through its NFe property only. NFe holds no collection of
    /// this type, and unlike the classes below it is neither Serializable nor ISerializavel.
    /// </summary>
    public class NFe_Autorizado_Xml : Lansazo.Framework.Util.IEntidade
    {
        public virtual NFe NFe { get; set; }

        public virtual int Id { get; set; }
        public virtual string CNPJ { get; set; }
        public virtual string CPF { get; set; }
    }

    /// <summary>
    /// One installment of the document's billing. It is attached through NFe.AdicionarDuplicata,
    /// which sets its NFe link.
    /// </summary>
    [Serializable]
    public class NFe_Duplicata : Lansazo.Framework.Util.IEntidade, ISerializavel
    {
        [XmlElement]
        public virtual int Id { get; set; }

        [XmlElement]
        public virtual int Empresa { get; set; }

        /// <summary>
        /// Hidden from both JSON and XML so that serializing the parent's Duplicatas list does not
        /// loop back into the parent. After deserialization this link is null until the duplicata
        /// is attached again.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public virtual NFe NFe { get; set; }

        /// <summary>
        /// Computed from the parent and has no setter, so deserializing never restores it. It reads
        /// 0 both when no parent is attached and when the parent's Id is still 0, so 0 alone cannot
        /// tell those cases apart.
        /// </summary>
        [XmlElement]
        public virtual int Id_NFE { get { return (NFe != null ? NFe.Id : 0); } }

        [XmlElement]
        public virtual string ChaveAcesso { get; set; }

        [XmlElement]
        public virtual int NumeroSeqNF { get; set; }

        [XmlElement]
        public virtual string Dup_NumeroDuplicata { get; set; }

        [XmlElement]
        public virtual decimal Dup_ValorDuplicata { get; set; }

        /// <summary>
        /// Non-nullable, so an unset due date reads DateTime.MinValue rather than null.
        /// </summary>
        [XmlElement]
        public virtual DateTime Dup_DataVencimento { get; set; }

        /// <summary>
        /// Plain bool, so a newly created installment reads as not paid.
        /// </summary>
        public virtual bool Lansazo_Fatura_Pago { get; set; }

        /// <summary>
        /// Not marked to be ignored, so it is serialized along with the duplicata. Because
        /// NFe_Forma_Pagamento hides its own NFe link, this path does not lead back to the
        /// document.
        /// </summary>
        public virtual NFe_Forma_Pagamento Forma_Pagamento { get; set; }

        public virtual int? Lansazo_Id_Conta_Contabil { get; set; }
    
        public virtual string Lansazo_Id_Centro_Custo { get; set; }
    }

    /// <summary>
    /// One payment line of the document, attached through NFe.AdicionarFormaPgto.
    /// </summary>
    [Serializable]
    public class NFe_Forma_Pagamento : Lansazo.Framework.Util.IEntidade, ISerializavel
    {
        public virtual int Id { get; set; }

        /// <summary>
        /// Hidden from JSON and XML for the same reason as NFe_Duplicata.NFe: the parent's
        /// FormasPgto list would otherwise lead back to the parent.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public virtual NFe NFe { get; set; }

        /// <summary>
        /// Same rule as NFe_Duplicata.Id_NFE: computed, never restored on deserialization, and 0
        /// when there is no parent or the parent is unsaved.
        /// </summary>
        [XmlElement]
        public virtual int Id_NFE { get { return (NFe != null ? NFe.Id : 0); } }

        public virtual int FormaPagamento { get; set; }

        /// <summary>
        /// Not checked against the document totals here. The sum of payment values and Icms_ValorNF
        /// can differ unless the caller keeps them equal.
        /// </summary>
        public virtual decimal Valor { get; set; }

        public virtual string Card_Cnpj { get; set; }

        /// <summary>
        /// Card fields are independent of FormaPagamento. Nothing in this class clears them when
        /// the payment is not a card.
        /// </summary>
        public virtual int Card_Band { get; set; }

        public virtual string Card_NumAutorizacao { get; set; }

        public virtual short Card_TipoIntegracaoPagamento { get; set; }

        /// <summary>
        /// Nullable, unlike FormaPagamento, so an unset indicator stays null rather than reading 0.
        /// </summary>
        public virtual short? IndicadorFormaPagamento { get; set; }
    }
}
