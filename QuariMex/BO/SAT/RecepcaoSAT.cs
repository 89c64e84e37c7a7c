/*
 * Builds a SAT fiscal coupon (CF-e) from an NFe entity, sends it to a SAT device through SatFacede
 * and records the device's reply on that entity. GerarCFe fills in the NFe's dates, access key and
 * check digit, then builds the envCFe schema object tag by tag through the CriarTag_ methods and
 * serializes it to XML. The first EnviarSat saves the XML to a file, sends it with the NFe's
 * stored session, copies the reply onto the NFe in ProcessarRetorno and persists the NFe through
 * repNfe. The second EnviarSat takes the session from the caller, never writes to the repository
 * and returns the raw reply with the sent XML attached. Tax sub-tags are chosen by the item's
 * ICMS, PIS and COFINS CST codes.
 */
using SelreNex.Dominio.BO;
using SelreNex.Dominio.Entidades;
using SelreNex.Dominio.Enumerados;
using SelreNex.Dominio.Util;
using Lansazo.Framework.Repositorio;
using System;
using System.Collections.Generic;
using static System.Convert;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace QuariMex.BO.SAT
{
  public class RecepcaoSat
  {
    /// <summary>
    /// Repository created once per instance through the factory. The single-SAT send path and
    /// GerarCFe (when not multisat) both write the NFe through it.
    /// </summary>
    private readonly IRepositorio<NFe> repNfe = RepositorioFactory<NFe>.CriarRepositorio();

    /// <summary>
    /// Single-SAT path: the session number comes from nfe.Sat_Sessao and the NFe is saved twice,
    /// once inside GerarCFe before sending and once after the reply has been applied, so the record
    /// is updated even before the device answers.
    /// </summary>
    public void EnviarSat(ModeloSAT modeloSat, NFe nfe, string codigoAtivacao)
    {
      try
      {
        XmlDocument xmlCFe = GerarCFe(nfe, modeloSat, false);

        // The envelope is written to disk before the device is called, so XML_Envio points to a
        // file even if the send later throws.
        string caminhoLoteEnviado = ProcessadorRegistros.SalvarXmlSAT(xmlCFe, nfe, Tipo_Prefixo_Arquivo_NFE.env_);
        nfe.XML_Envio = caminhoLoteEnviado;

        // Only the inner XML of the first LoteCFe element is sent, meaning its CFe content without
        // the batch wrapper. If serialization produced no LoteCFe element, indexing yields null
        // and the next use throws.
        XmlNode xmlDesenviarSat = xmlCFe.GetElementsByTagName("LoteCFe")[0];

        SatFacede.SatFacede facede = new SatFacede.SatFacede(modeloSat);
        SatFacede.SATRetorno retorno = facede.EnviarDadosVenda(nfe.Sat_Sessao, codigoAtivacao, xmlDesenviarSat.InnerXml, nfe.Id);

        // ProcessarRetorno must run before Salva so the reply fields and the number read back from
        // the device are part of the saved record.
        ProcessarRetorno(retorno, nfe);

        repNfe.Salva(nfe);
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    /// <summary>
    /// Multisat path: the caller supplies the session, GerarCFe is told not to persist, and nothing
    /// here touches the repository, so storing the result is left to whoever receives the returned
    /// SATRetorno.
    /// </summary>
    public SatFacede.SATRetorno EnviarSat(int sessao, ModeloSAT modeloSat, NFe nfe, string codigoAtivacao)
    {
      try
      {
        XmlDocument xmlCFe = GerarCFe(nfe, modeloSat, true);

        XmlNode xmlDesenviarSat = xmlCFe.GetElementsByTagName("LoteCFe")[0];

        SatFacede.SatFacede facede = new SatFacede.SatFacede(modeloSat);
        SatFacede.SATRetorno retorno = facede.EnviarDadosVenda(sessao, codigoAtivacao, xmlDesenviarSat.InnerXml, nfe.Id);

        // UnicodeEncoding encodes as UTF-16 little-endian, so XML_Envio carries the Base64 of the
        // UTF-16 bytes of the whole serialized document, including the LoteCFe wrapper, not just
        // the part that was sent.
        UnicodeEncoding encoding = new UnicodeEncoding();
        retorno.XML_Envio = Convert.ToBase64String(encoding.GetBytes(xmlCFe.InnerXml));

        return retorno;
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    /// <summary>
    /// Copies the device reply onto the NFe. Status code, message, QR signature, timestamp and
    /// query key are always overwritten, even with empty values. The number and the file paths
    /// change only when the reply carries a Base64 coupon file.
    /// </summary>
    private void ProcessarRetorno(SatFacede.SATRetorno retorno, NFe nfe)
    {

      nfe.CodMotivo = retorno.EEEEE;
      nfe.Motivo = retorno.Mensagem;

      nfe.Sat_AssinaturaQRCode = retorno.AssinaturaQRCODE;
      nfe.Sat_TimeStamp = retorno.TimeStamp;
      nfe.Sat_ChaveConsulta = retorno.ChaveConsulta;
      if (!string.IsNullOrEmpty(retorno.Arquivo_CF_e_SAT_base64))
      {
        // The coupon comes back Base64-encoded; it is decoded and loaded as XML so the number
        // assigned by the device can be read from it.
        byte[] convert = System.Convert.FromBase64String(retorno.Arquivo_CF_e_SAT_base64);

        using (MemoryStream ms = new MemoryStream(convert))
        {
          XmlDocument doc = new XmlDocument();
          doc.Load(ms);

          // Reads the first ide element. ConverterInt turns a missing-text or non-numeric nCFe
          // into 0 instead of throwing, though a missing ide or nCFe node still throws.
          XmlNode node = doc.GetElementsByTagName("ide")[0];

          nfe.Ide_NumeroNF = ConverterInt(node["nCFe"].InnerText);

          // The same returned document is stored twice, under the con_ret_ and dist_ prefixes, and
          // each path is kept on the NFe.
          string caminhoRetornoEnviado = ProcessadorRegistros.SalvarXmlSAT(doc, nfe, Tipo_Prefixo_Arquivo_NFE.con_ret_);
          string caminhoRetornoDistr = ProcessadorRegistros.SalvarXmlSAT(doc, nfe, Tipo_Prefixo_Arquivo_NFE.dist_);

          nfe.XML_Envio_Ret = caminhoRetornoEnviado;
          nfe.XML_Distribuicao = caminhoRetornoDistr;
        }
      }
    }

    /// <summary>
    /// Returns the serialized envelope. It also changes the NFe itself: it fills unset dates, the
    /// numeric code, the access key and the check digit, and, when isMultisat is false, saves the
    /// NFe before serializing.
    /// </summary>
    private XmlDocument GerarCFe(NFe nfe, ModeloSAT modeloSat, bool isMultisat)
    {
      // The batch always holds exactly one CFe, which wraps the single infCFe built below.
      var envCFe = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFe();
      var envCFeCFe = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFe();

      envCFe.LoteCFe = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFe[]
      {
                envCFeCFe
      };

      var envCFeCFeInfCFe = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFe();
      envCFeCFe.infCFe = envCFeCFeInfCFe;

      // DateTime.MinValue marks an unset date. Each such date is replaced with the current local
      // time, and dates that are already set are kept.
      nfe.DataHoraAutorizacao = (nfe.DataHoraAutorizacao == DateTime.MinValue ? DateTime.Now : nfe.DataHoraAutorizacao);
      nfe.Ide_DataHoraEntradaContig = (nfe.Ide_DataHoraEntradaContig == DateTime.MinValue ? DateTime.Now : nfe.Ide_DataHoraEntradaContig);
      nfe.Issqn_DataServico = (nfe.Issqn_DataServico == DateTime.MinValue ? DateTime.Now : nfe.Issqn_DataServico);

      // The record Id doubles as the numeric code in the key, so it goes into the key's last six
      // digits, left-padded, e.g. Id 42 gives 000042.
      nfe.Ide_CodNumericoChaveAcesso = nfe.Id;
      // Concatenates the key fields with fixed left-padding: yyMM of the emission date, CNPJ to
      // 14, model to 2, serial to 9, number to 6 and numeric code to 6. With Ide_CodUFEmitente 23
      // the result is 2+4+14+2+9+6+6 = 43 digits. PadLeft never truncates, so longer values make
      // the key longer. Ide_NumeroNF is the value held before the device replies.
      string key = $"{nfe.Ide_CodUFEmitente}{nfe.Ide_DataHoraEmissao.ToString("yyMM")}{nfe.Emit_CNPJ.PadLeft(14, '0')}{nfe.Ide_ModeloDocumento.PadLeft(2, '0')}{nfe.Sat_NumeroSerie.ToString().PadLeft(9, '0')}{nfe.Ide_NumeroNF.ToString().PadLeft(6, '0')}{nfe.Ide_CodNumericoChaveAcesso.ToString().PadLeft(6, '0')}";
      int digitoVerificador;
      // GerarChaveCompleta returns the full key and outputs the check digit separately; both are
      // stored on the NFe below.
      string chaveAcesso = NotaFiscalHelper.GerarChaveCompleta(key, out digitoVerificador);

      envCFeCFeInfCFe.versaoDadosEnt = nfe.Sat_VersaoLayoutEntrada;

      nfe.Ide_DigitoVerificador = digitoVerificador;
      nfe.Ide_ChaveAcessoNFe = chaveAcesso;
      // ide is built first because dest reads its tpAmb value.
      envCFeCFeInfCFe.ide = CriarTag_envCFeCFeInfCFeIde(nfe, chaveAcesso);
      envCFeCFeInfCFe.emit = CriarTag_envCFeCFeInfCFeEmit(nfe);
      envCFeCFeInfCFe.dest = CriarTag_envCFeCFeInfCFeDest(nfe, envCFeCFeInfCFe.ide.tpAmb);
      envCFeCFeInfCFe.entrega = CriarTag_envCFeCFeInfCFeEntrega(nfe);
      envCFeCFeInfCFe.det = CriarTag_envCFeCFeInfCFeDet(nfe);
      envCFeCFeInfCFe.total = CriarTag_envCFeCFeInfCFeTotal(nfe);
      envCFeCFeInfCFe.pgto = CriarTag_envCFeCFeInfCFePgto(nfe);
      envCFeCFeInfCFe.infAdic = CriarTag_envCFeCFeInfCFeInfAdic(nfe);

      // Saving here keeps the key, check digit and defaulted dates on the stored record before
      // anything is sent. The multisat caller skips it.
      if (!isMultisat)
        repNfe.Salva(nfe);

      XmlDocument xmlCFe = Serializacao.Serializar(envCFe, @"http://www.portalfiscal.inf.br/nfe");

      // An empty InnerXml from the serializer is turned into an exception, so callers never
      // receive an empty document.
      if (string.IsNullOrEmpty(xmlCFe.InnerXml))
        throw new Exception("Não foi possível gerar o xml");

      return xmlCFe;
    }

    /// <summary>
    /// Fills the software-house fields of ide: CNPJ, signature and till number. The till number is
    /// left-padded to three characters, e.g. "7" becomes "007". The chave argument is not read.
    /// </summary>
    private QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeIde CriarTag_envCFeCFeInfCFeIde(NFe selreNex, string chave)
    {
      var ide = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeIde();
      ide.CNPJ = selreNex.Sat_CnpjAC;
      ide.signAC = selreNex.Sat_AssinaturaAC;
      ide.numeroCaixa = selreNex.Sat_NumeroCaixa.PadLeft(3, '0');

      return ide;
    }

    private QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeEmit CriarTag_envCFeCFeInfCFeEmit(NFe nfe)
    {
      var emit = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeEmit();
      // CNPJ is left-padded to 14 digits, e.g. "1234" becomes "00000000001234".
      emit.CNPJ = nfe.Emit_CNPJ.ToString().PadLeft(14, '0');
      emit.IE = ValidarCampo.ValidarString(nfe.Emit_InscricaoEstadual, 0);

      // For UF code 23 with model "59" and a non-empty IE, the IE is left-padded to 12 characters
      // and passed with limit 12, replacing the value set just above. All other cases keep the
      // unpadded IE.
      if (nfe.Ide_CodUFEmitente == 23 && nfe.Ide_ModeloDocumento == "59" &&
          !string.IsNullOrEmpty(nfe.Emit_InscricaoEstadual))
        emit.IE = ValidarCampo.ValidarString(nfe.Emit_InscricaoEstadual.PadLeft(12, '0'), 12);

      emit.cRegTribISSQN = nfe.Emit_CodigoRegimeTributario.ToString();
      // indRatISSQN is always sent as "N".
      emit.indRatISSQN = "N";

      return emit;
    }

    private QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDest CriarTag_envCFeCFeInfCFeDest(NFe selreNex, string amb)
    {
      // An empty string maps to 0. Otherwise Convert.ToDecimal parses the document, so a null
      // string also gives 0 and non-numeric text throws FormatException.
      var cpf = selreNex.Dest_CPF == "" ? 0 : ToDecimal(selreNex.Dest_CPF);
      var cnpj = selreNex.Dest_CNPJ == "" ? 0 : ToDecimal(selreNex.Dest_CNPJ);

      var dest = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDest();

      // CNPJ wins when both are set. When neither is greater than zero, ItemElementName and Item
      // stay unset and no buyer document is written. The check uses the parsed number, but the
      // original text is what is padded and sent.
      if (cnpj > 0)
      {
        dest.ItemElementName = QuariMex.Schemas.SAT.CfeRecepcao_0008.ItemChoiceType.CNPJ;
        dest.Item = selreNex.Dest_CNPJ.ToString().PadLeft(14, '0');
      }
      else if (cpf > 0)
      {
        dest.ItemElementName = QuariMex.Schemas.SAT.CfeRecepcao_0008.ItemChoiceType.CPF;
        dest.Item = selreNex.Dest_CPF.ToString().PadLeft(11, '0');
      }

      // The name is trimmed, stripped of special characters and limited to 60. The
      // null-conditional lets a missing name reach the helpers as null instead of throwing here.
      dest.xNome = ValidarCampo.ValidarString(Texto.RemoverCaracteresEspeciais(selreNex.Dest_NomeRazaoSocial?.Trim()), 60);

      if (amb == "")
        dest.xNome = "NF-E EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL";

      return dest;
    }

    /// <summary>
    /// Returns null when there is no street, so the whole delivery element is left out, even if
    /// other address fields are filled.
    /// </summary>
    private QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeEntrega CriarTag_envCFeCFeInfCFeEntrega(NFe selreNex)
    {
      if (string.IsNullOrEmpty(selreNex.Ent_Logradouro))
        return null;

      var entrega = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeEntrega
      {
        nro = selreNex.Ent_Numero,
        UF = selreNex.Ent_SiglaUF,
        xBairro = ValidarCampo.ValidarString(selreNex.Ent_Bairro, 0),
        xCpl = ValidarCampo.ValidarString(selreNex.Ent_Complemento, 0),
        xLgr = ValidarCampo.ValidarString(selreNex.Ent_Logradouro, 0),
        xMun = ValidarCampo.ValidarString(selreNex.Ent_NomeMunicipio, 0)
      };
      return entrega;
    }

    /// <summary>
    /// Builds one det per product in list order, numbering nItem from 1, e.g. three products give
    /// "1", "2", "3". An empty product list gives an empty array.
    /// </summary>
    private QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDet[] CriarTag_envCFeCFeInfCFeDet(NFe nfe)
    {
      var listaObjDet = new List<QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDet>();
      var contItem = 1;
      foreach (var itemProduto in nfe.Produtos)
      {
        var det = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDet();
        det.nItem = contItem.ToString();

        var prod = det.prod = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetProd();

        prod.cProd = itemProduto.Prod_Codigo;

        // cEAN is sent only when its length is 8, 12, 13 or 14. Any other length leaves the
        // element out instead of sending an invalid barcode.
        var cods = new List<int>() { 8, 12, 13, 14 };
        if (!string.IsNullOrEmpty(itemProduto.Prod_CodigoEAN) &&
            cods.Contains(itemProduto.Prod_CodigoEAN.Length))
          prod.cEAN = itemProduto.Prod_CodigoEAN;

        // Description is trimmed and limited to 120. A null description throws at Trim.
        prod.xProd = ValidarCampo.ValidarString(itemProduto.Prod_Descricao.Trim(), 120);
        // Dots are removed from the NCM, e.g. "8471.30.12" becomes "84713012".
        prod.NCM = ValidarCampo.RemoverCaracteres(itemProduto.Prod_NCM, ".");
        prod.CFOP = itemProduto.Prod_CFOP.ToString();
        prod.uCom = ValidarCampo.ValidarString(itemProduto.Prod_UnidadeComercial, 0);
        // Quantity uses four decimals and unit price three, both with '.' as the separator
        // regardless of culture.
        prod.qCom = ValidarCampo.ValidarCampoDecimal(itemProduto.Prod_QuantidadeComercial, 4, '.');
        prod.vUnCom = ValidarCampo.ValidarCampoDecimal(itemProduto.Prod_ValorUnitario, 3, '.');
        
        // Holds the ICMS CSTs 10, 30, 60, 70 and 90 together with the CSOSN codes CriarTag_ICMS
        // maps them to (201, 202, 500, 900). An item whose CST was already rewritten by an earlier
        // GerarCFe call gets the same CEST decision.
        var cestCsts = new List<int>() { 10, 201, 30, 202, 60, 203, 70, 500, 90, 900 };
        var obsFiscoDetProd = new List <QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetProdObsFiscoDet>();

        // The CEST is used only when it has exactly 7 characters and the item's ICMS code is in
        // the list above.
        if (!string.IsNullOrEmpty(itemProduto.CEST) 
          && itemProduto.CEST.Length == 7
          && cestCsts.Contains(itemProduto.Prod_IcmsCst))
        {
          // Layout "0.07" sends the CEST as a "Cod. CEST" obsFiscoDet entry. Any other layout
          // version uses the dedicated CEST element.
          if (nfe.Sat_VersaoLayoutEntrada == "0.07")
          {
            var obsFiscoDetCest = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetProdObsFiscoDet();
            obsFiscoDetCest.xCampoDet = "Cod. CEST";
            obsFiscoDetCest.xTextoDet = itemProduto.CEST;

            obsFiscoDetProd.Add(obsFiscoDetCest);
          }
          else
          {
            prod.CEST = itemProduto.CEST;
          }
        }

        // The ANP fuel code is added as an obsFiscoDet entry only under layout "0.08".
        if (!string.IsNullOrEmpty(itemProduto.Prod_Comb_CodProdANP) && nfe.Sat_VersaoLayoutEntrada == "0.08")
        {

          var obsFiscoDetComb = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetProdObsFiscoDet();
          obsFiscoDetComb.xCampoDet = "Cod. Produto ANP";
          obsFiscoDetComb.xTextoDet = itemProduto.Prod_Comb_CodProdANP;

          obsFiscoDetProd.Add(obsFiscoDetComb);
        }

        // The array is assigned only when there is at least one entry, so no empty obsFiscoDet is
        // sent.
        if (obsFiscoDetProd.Count > 0)
          prod.obsFiscoDet = obsFiscoDetProd.ToArray();

        // indRegra is always "A".
        prod.indRegra = "A";

        // Zero extras and zero discounts become null so their elements are left out. Non-zero
        // values are sent with two decimals.
        prod.vOutro = (itemProduto.Prod_ValorOutro == 0 ? null : ValidarCampo.ValidarCampoDecimal(itemProduto.Prod_ValorOutro, 2, '.'));
        prod.vDesc = (itemProduto.Prod_ValorTotalDesconto == 0 ? null : ValidarCampo.ValidarCampoDecimal(itemProduto.Prod_ValorTotalDesconto, 2, '.'));
        var vItem = itemProduto.Prod_ValorTotalProdutos - itemProduto.Prod_ValorTotalDesconto + itemProduto.Prod_ValorOutro;

        // Builds the tax group. For regime 1 this rewrites the item's Prod_IcmsCst, which is why
        // the CEST check above runs first on the original code.
        det.imposto = CriarTag_envCFeCFeInfCFeDetImposto(nfe, itemProduto);

        if (!string.IsNullOrEmpty(itemProduto.Lansazo_Observacao_Item))
          det.infAdProd = Texto.RemoverCaracteresEspeciais(itemProduto.Lansazo_Observacao_Item);

        listaObjDet.Add(det);
        contItem++;
      }

      return listaObjDet.ToArray();
    }

    /// <summary>
    /// vItem12741 is always "0.00" per item. The invoice-level approximate tax goes in the total
    /// tag instead.
    /// </summary>
    private QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetImposto CriarTag_envCFeCFeInfCFeDetImposto(NFe nfe, NFe_Item nfeItem)
    {
      var imposto = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetImposto();
      imposto.vItem12741 = "0.00";

      var retornoICMS = CriarTag_ICMS(nfe, nfeItem);
      // The ICMS object is placed inside an ICMS wrapper. CriarTag_ICMS throws instead of
      // returning null for codes it does not accept.
      if (retornoICMS != null)
      {
        var icms = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetImpostoICMS();

        icms.Item = retornoICMS;

        imposto.Item = icms;
      }

      imposto.PIS = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetImpostoPIS();
      object retornoPis;
      // CST picks the PIS group: 1, 2 and 5 give Aliq; 3 gives Qtde; 4 and 6 to 9 give NT; 49
      // gives SN; 99 gives Outr. Any other code leaves a PIS element with a null Item.
      switch (nfeItem.Prod_PisCst)
      {
        case 1:
        case 2:
        case 5:
          retornoPis = CriarTag_PISAliq(nfeItem);
          imposto.PIS.Item = retornoPis;

          break;
        case 3:
          retornoPis = CriarTag_PISQtde(nfeItem);
          imposto.PIS.Item = retornoPis;
          break;

        case 4:
        case 6:
        case 7:
        case 8:
        case 9:
          retornoPis = CriarTag_PISNt(nfeItem);
          imposto.PIS.Item = retornoPis;
          break;

        case 49:
          retornoPis = CriarTag_PISSn(nfeItem);
          imposto.PIS.Item = retornoPis;
          break;

        case 99:
          retornoPis = CriarTag_PISOutr(nfeItem);
          imposto.PIS.Item = retornoPis;
          break;
        default:
          retornoPis = null;
          imposto.PIS.Item = retornoPis;
          break;
      }

      imposto.COFINS = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetImpostoCOFINS();
      object retornoCofins;
      // Same CST-to-group mapping as PIS. There is no default branch, so other codes leave
      // COFINS.Item unset.
      switch (nfeItem.Prod_CofinsCst)
      {
        case 1:
        case 2:
        case 5:
          retornoCofins = CriarTag_COFINSAliq(nfeItem);
          imposto.COFINS.Item = retornoCofins;

          break;
        case 3:
          retornoCofins = CriarTag_COFINSQtde(nfeItem);
          imposto.COFINS.Item = retornoCofins;
          break;

        case 4:
        case 6:
        case 7:
        case 8:
        case 9:
          retornoCofins = CriarTag_COFINSNT(nfeItem);
          imposto.COFINS.Item = retornoCofins;
          break;

        case 49:
          retornoCofins = CriarTag_COFINSSN(nfeItem);
          imposto.COFINS.Item = retornoCofins;
          break;

        case 99:
          retornoCofins = CriarTag_COFINSOutr(nfeItem);
          imposto.COFINS.Item = retornoCofins;
          break;
      }

      return imposto;
    }

    #region Inicio Impostos

    /// <summary>
    /// Returns the ICMS group object that matches the item's code, or throws for codes not listed.
    /// For tax regime 1 it first rewrites the item's CST to a CSOSN in place, so the change stays
    /// on the NFe_Item after this call.
    /// </summary>
    private object CriarTag_ICMS(NFe nfe, NFe_Item nfeItem)
    {
        // Each step checks the value left by the previous one. None of the target codes (101, 102,
        // 201, 202, 400, 500, 900) is in a later list, so each code is remapped at most once, e.g.
        // 90 becomes 900 and 41 becomes 400.
        if (nfe.Emit_CodigoRegimeTributario == 1)
        {
            var cstscsosn = new List<int>() { 0, 20 };
            if (cstscsosn.Contains(nfeItem.Prod_IcmsCst))
            {
                nfeItem.Prod_IcmsCst = 101;
            }
            cstscsosn.Clear();
            cstscsosn.Add(50);
            cstscsosn.Add(51);
            if (cstscsosn.Contains(nfeItem.Prod_IcmsCst))
                nfeItem.Prod_IcmsCst = 102;
            cstscsosn.Clear();
            cstscsosn.Add(10);
            cstscsosn.Add(70);
            if (cstscsosn.Contains(nfeItem.Prod_IcmsCst))
                nfeItem.Prod_IcmsCst = 201;
            cstscsosn.Clear();
            cstscsosn.Add(30);
            if (cstscsosn.Contains(nfeItem.Prod_IcmsCst))
                nfeItem.Prod_IcmsCst = 202;
            cstscsosn.Clear();
            cstscsosn.Add(40);
            cstscsosn.Add(41);
            if (cstscsosn.Contains(nfeItem.Prod_IcmsCst))
                nfeItem.Prod_IcmsCst = 400;
            cstscsosn.Clear();
            cstscsosn.Add(60);
            if (cstscsosn.Contains(nfeItem.Prod_IcmsCst))
                nfeItem.Prod_IcmsCst = 500;
            cstscsosn.Clear();
            cstscsosn.Add(90);
            if (cstscsosn.Contains(nfeItem.Prod_IcmsCst))
                nfeItem.Prod_IcmsCst = 900;
        }

        // PadRight only affects single-digit codes: 0 becomes "00" and 4 becomes "40". Codes with
        // two or three digits pass through as they are, e.g. 102 stays "102".
        string cst = nfeItem.Prod_IcmsCst.ToString().PadRight(2, '0');

        string mod = string.Empty;
        string modBc = string.Empty;
        string vBc = string.Empty;
        string vIcms = string.Empty;

        switch (cst)
        {
            // These CSTs send origin, CST and the rate with two decimals.
            case "00":
            case "20":
            case "90":
                var icms00 = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetImpostoICMSICMS00();
                icms00.Orig = nfeItem.Prod_IcmsOrig.ToString();
                icms00.CST = cst;
                icms00.pICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliquota, 2, '.');

                return icms00;

            // These CSTs send only origin and CST.
            case "40":
            case "41":
            case "60":
                var icms40 = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetImpostoICMSICMS40();
                icms40.Orig = nfeItem.Prod_IcmsOrig.ToString();
                icms40.CST = cst;

                return icms40;

            // These CSOSNs send only CSOSN and origin. "102" is reached by regime-1 remapping of
            // 50 and 51, and "400" by remapping of 40 and 41.
            case "102":
            case "300":
            case "400":
            case "500":
                var icmssn102 = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetImpostoICMSICMSSN102();
                icmssn102.CSOSN = cst;
                icmssn102.Orig = nfeItem.Prod_IcmsOrig.ToString();

                return icmssn102;

            // CSOSN 900 sends the rate as well, with two decimals.
            case "900":
                var icmssn900 = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetImpostoICMSICMSSN900();
                icmssn900.CSOSN = cst;
                icmssn900.Orig = nfeItem.Prod_IcmsOrig.ToString();
                icmssn900.pICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliquota, 2, '.');

                return icmssn900;

            default:
                throw new Exception("Situação tributária de ICMS não aceita pelo SAT.\n\nCST informada: " + cst);
        }
    }

    private object CriarTag_PISAliq(NFe_Item nfeItem)
    {
      var pisAq = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetImpostoPISPISAliq();
      // CST is left-padded to two digits, e.g. 1 becomes "01".
      pisAq.CST = nfeItem.Prod_PisCst.ToString().PadLeft(2, '0');
      pisAq.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisAliq_ValorBC, 2, '.');
      // The stored percentage is divided by 100 and sent as a fraction with four decimals, e.g.
      // 1.65 becomes 0.0165.
      pisAq.pPIS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisAliq_PercAliquota / 100, 4, '.');

      return pisAq;
    }

    private object CriarTag_PISQtde(NFe_Item nfeItem)
    {
      var pisQtde = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetImpostoPISPISQtde();
      pisQtde.CST = nfeItem.Prod_PisCst.ToString().PadLeft(2, '0');
      // Quantity-based PIS: base quantity and value per unit are both sent with four decimals.
      pisQtde.qBCProd = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisQ_QuantBCProd, 4, '.');
      pisQtde.vAliqProd = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisQ_ValorAliquota, 4, '.');

      return pisQtde;
    }

    /// <summary>
    /// Non-taxed groups carry only the padded CST.
    /// </summary>
    private object CriarTag_PISNt(NFe_Item nfeItem)
    {
      var pisNt = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetImpostoPISPISNT();
      pisNt.CST = nfeItem.Prod_PisCst.ToString().PadLeft(2, '0');

      return pisNt;
    }

    private object CriarTag_PISSn(NFe_Item nfeItem)
    {
      var pisSn = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetImpostoPISPISSN();
      pisSn.CST = nfeItem.Prod_PisCst.ToString().PadLeft(2, '0');

      return pisSn;
    }

    /// <summary>
    /// Items and ItemsElementName are parallel arrays, so the entry at each index names the element
    /// of the value at the same index. vBC must be added first and pPIS second to keep the pairs
    /// aligned.
    /// </summary>
    private object CriarTag_PISOutr(NFe_Item nfeItem)
    {
      var pisOutr = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetImpostoPISPISOutr();
      pisOutr.CST = nfeItem.Prod_PisCst.ToString().PadLeft(2, '0');

      IList<string> valores = new List<string>();
      IList<QuariMex.Schemas.SAT.CfeRecepcao_0008.ItemsChoiceType> tipos = new List<QuariMex.Schemas.SAT.CfeRecepcao_0008.ItemsChoiceType>();

      valores.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisOut_ValorBC, 2, '.'));
      tipos.Add(QuariMex.Schemas.SAT.CfeRecepcao_0008.ItemsChoiceType.vBC);

      // Percentage to fraction as in PISAliq, e.g. 0.65 becomes 0.0065.
      valores.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisOut_PercAliquota / 100, 4, '.'));
      tipos.Add(QuariMex.Schemas.SAT.CfeRecepcao_0008.ItemsChoiceType.pPIS);

      pisOutr.Items = valores.ToArray();
      pisOutr.ItemsElementName = tipos.ToArray();

      return pisOutr;
    }

    /// <summary>
    /// Builds PIS-ST with the same parallel vBC/pPIS arrays as PISOutr, plus vPIS set directly with
    /// two decimals.
    /// </summary>
    private QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetImpostoPISST CriarTag_PISST(NFe_Item nfeItem)
    {
      var pisSt = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetImpostoPISST();

      IList<string> valores = new List<string>();
      IList<QuariMex.Schemas.SAT.CfeRecepcao_0008.ItemsChoiceType1> tipos = new List<QuariMex.Schemas.SAT.CfeRecepcao_0008.ItemsChoiceType1>();

      valores.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisST_ValorBC, 2, '.'));
      tipos.Add(QuariMex.Schemas.SAT.CfeRecepcao_0008.ItemsChoiceType1.vBC);

      valores.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisST_PercAliquota / 100, 4, '.'));
      tipos.Add(QuariMex.Schemas.SAT.CfeRecepcao_0008.ItemsChoiceType1.pPIS);

      pisSt.vPIS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisST_Valor, 2, '.');

      pisSt.Items = valores.ToArray();
      pisSt.ItemsElementName = tipos.ToArray();


      return pisSt;
    }

    private object CriarTag_COFINSAliq(NFe_Item nfeItem)
    {
      var cofinsAliq = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetImpostoCOFINSCOFINSAliq();
      cofinsAliq.CST = nfeItem.Prod_CofinsCst.ToString().PadLeft(2, '0');
      cofinsAliq.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsAliq_ValorBC, 2, '.');
      // Same percent-to-fraction step as PIS, e.g. 7.6 becomes 0.076 with four decimals.
      cofinsAliq.pCOFINS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsAliq_PercAliquota / 100, 4, '.');

      return cofinsAliq;
    }

    /// <summary>
    /// Quantity-based COFINS, with base quantity and value per unit both at four decimals.
    /// </summary>
    private object CriarTag_COFINSQtde(NFe_Item nfeItem)
    {
      var cofinsQtde = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetImpostoCOFINSCOFINSQtde();
      cofinsQtde.CST = nfeItem.Prod_CofinsCst.ToString().PadLeft(2, '0');
      cofinsQtde.qBCProd = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsQ_QuantBCProd, 4, '.');
      cofinsQtde.vAliqProd = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsQ_ValorAliProd, 4, '.');

      return cofinsQtde;
    }

    private object CriarTag_COFINSNT(NFe_Item nfeItem)
    {
      var cofinsNt = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetImpostoCOFINSCOFINSNT();
      cofinsNt.CST = nfeItem.Prod_CofinsCst.ToString().PadLeft(2, '0');

      return cofinsNt;
    }

    private object CriarTag_COFINSSN(NFe_Item nfeItem)
    {
      var cofinsSn = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetImpostoCOFINSCOFINSSN();
      cofinsSn.CST = nfeItem.Prod_CofinsCst.ToString().PadLeft(2, '0');


      return cofinsSn;
    }

    /// <summary>
    /// Uses the same parallel-array pairing as PISOutr: vBC first, then pCOFINS, and both arrays
    /// must keep the same order.
    /// </summary>
    private object CriarTag_COFINSOutr(NFe_Item nfeItem)
    {
      var cofinsOutr = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetImpostoCOFINSCOFINSOutr();
      cofinsOutr.CST = nfeItem.Prod_CofinsCst.ToString().PadLeft(2, '0');

      IList<string> valores = new List<string>();
      IList<QuariMex.Schemas.SAT.CfeRecepcao_0008.ItemsChoiceType2> tipos = new List<QuariMex.Schemas.SAT.CfeRecepcao_0008.ItemsChoiceType2>();

      valores.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsOut_ValorBC, 2, '.'));
      tipos.Add(QuariMex.Schemas.SAT.CfeRecepcao_0008.ItemsChoiceType2.vBC);

      valores.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsOut_PercAliq / 100, 4, '.'));
      tipos.Add(QuariMex.Schemas.SAT.CfeRecepcao_0008.ItemsChoiceType2.pCOFINS);

      cofinsOutr.Items = valores.ToArray();
      cofinsOutr.ItemsElementName = tipos.ToArray();

      return cofinsOutr;
    }

    /// <summary>
    /// COFINS-ST with the same parallel vBC/pCOFINS arrays. No CST is set here.
    /// </summary>
    private QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetImpostoCOFINSST CriarTag_CofinsST(NFe_Item nfeItem)
    {
      var cofinsSt = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeDetImpostoCOFINSST();

      IList<string> valores = new List<string>();
      IList<QuariMex.Schemas.SAT.CfeRecepcao_0008.ItemsChoiceType3> tipos = new List<QuariMex.Schemas.SAT.CfeRecepcao_0008.ItemsChoiceType3>();

      valores.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsST_ValorBC, 2, '.'));
      tipos.Add(QuariMex.Schemas.SAT.CfeRecepcao_0008.ItemsChoiceType3.vBC);

      valores.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsST_PercAliquota / 100, 4, '.'));
      tipos.Add(QuariMex.Schemas.SAT.CfeRecepcao_0008.ItemsChoiceType3.pCOFINS);

      cofinsSt.Items = valores.ToArray();
      cofinsSt.ItemsElementName = tipos.ToArray();

      return cofinsSt;
    }

    #endregion

    #region Inicio Tag's

    private QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeTotal CriarTag_envCFeCFeInfCFeTotal(NFe selreNex)
    {
        var total = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeTotal();
        // Only a positive approximate-tax total is formatted. Zero or negative values are sent as
        // the literal "0.00".
        total.vCFeLei12741 = selreNex.Icms_ValorTatalAproxTrib > 0 ?
                                 ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTatalAproxTrib, 2, '.') :
                                 "0.00";

        return total;
    }

    private QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFePgto CriarTag_envCFeCFeInfCFePgto(NFe selreNex)
    {
      var pgto = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFePgto();

      var lst = new List<QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFePgtoMP>();
      // Each payment becomes one MP entry in list order, with its code left-padded to two digits
      // (e.g. 3 becomes "03") and its value at two decimals. No payments give an empty MP array.
      foreach (var itemForma in selreNex.FormasPgto)
      {
        var formaPag = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFePgtoMP();

        formaPag.cMP = itemForma.FormaPagamento.ToString().PadLeft(2, '0');
        formaPag.vMP = ValidarCampo.ValidarCampoDecimal(itemForma.Valor, 2, '.');

        lst.Add(formaPag);
      }

      pgto.MP = lst.ToArray();

      return pgto;
    }

    private QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeInfAdic CriarTag_envCFeCFeInfCFeInfAdic(NFe selreNex)
    {
      // Returns null when there is no complementary text, so infAdic is left out of the XML.
      if (string.IsNullOrEmpty(selreNex.Info_Complementares))
        return null;

      var infAdic = new QuariMex.Schemas.SAT.CfeRecepcao_0008.envCFeCFeInfCFeInfAdic();
      infAdic.infCpl = ValidarCampo.ValidarString(selreNex.Info_Complementares, 0);

      return infAdic;
    }

    #endregion

    /// <summary>
    /// Returns 0 for null, empty or unparseable text, because TryParse leaves 0 on failure, e.g.
    /// "000123" gives 123 and "12a" gives 0.
    /// </summary>
    public static int ConverterInt(string valor)
    {
      int valiReturn = 0;
      if (!string.IsNullOrEmpty(valor))
        int.TryParse(valor, out valiReturn);
      return valiReturn;
    }
  }
}
