using System;
using ERP.API.Dominio.Entidades.Financeiro;
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Logistica;
using static ERP.API.Dominio.Enumerados;

namespace ERP.API.Dominio.Entidades.Geral.Filial
{
    /// <summary>
    /// Per-filial settings: tax defaults, fiscal document emission, PDV behaviour and default NOPs.
    /// The enum-typed members come from Enumerados through the using static import, so they are
    /// named here without the Enumerados prefix.
    /// </summary>
    public class FIL_Configuracao_Filial : IEntidade
    {
        #region Propriedades

        public virtual Int16 Id_Filial { get; set; }
        /// <summary>
        /// Endereço do estoque que será utilizado para baixar a nota no pdv quando uma nota fisal for originada no pdv.
        /// </summary>
        public virtual LGT_Endereco_Estoque Endereco_Estoque_Vendas { get; set; }
        /// <summary>
        /// Nullable, so null means no default price kind is chosen. Varejo is 1 and atacado is 2
        /// here, while TipoPrecoProduto numbers the same prices 3 and 4.
        /// </summary>
        public virtual TipoPrecoVenda? Tipo_Preco_Venda { get; set; }
        /// <summary>
        /// The stored number is the CRT code itself: 1 is Simples Nacional, 2 is Simples with the
        /// sublimit exceeded, 3 is the normal regime.
        /// </summary>
        public virtual CodigoRegimeTributario? Codigo_Regime_Tributario { get; set; }
        public virtual FIS_Situacao_Tributaria_Pis Situacao_Tributaria_Pis { get; set; }
        /// <summary>
        /// Aliquota_Pis and Aliquota_Cofins are nullable, unlike Aliquota_Servico, so a missing
        /// rate (null) is kept apart from a zero rate.
        /// </summary>
        public virtual Decimal? Aliquota_Pis { get; set; }
        public virtual FIS_Situacao_Tributaria_Cofins Situacao_Tributaria_Cofins { get; set; }
        public virtual Decimal? Aliquota_Cofins { get; set; }
        public virtual Boolean Alterna_Preco_Varejo_Atacado { get; set; }
        /// <summary>
        /// Three-state flag: null is distinct from false and means the setting was never made.
        /// </summary>
        public virtual Boolean? Horario_Verao_Ativado { get; set; }
        /// <summary>
        /// Mensagem que será impressa na parte de baixo do cupom fiscal
        /// </summary>
        public virtual String Mensagem_Cupom_Fiscal { get; set; }
        public virtual FIS_Regra_Tributacao Regra_Tributacao { get; set; }
        public virtual FIS_Situacao_Tributaria_Simples_Nacional Situacao_Tributaria_Simples_Nacional { get; set; }
        public virtual Decimal? Aliquota_Icms_Simples_Nacional { get; set; }
        /// <summary>
        /// Plain Int16 with no enum behind it, so the property accepts any short value.
        /// </summary>
        public virtual Int16? Tipo_Tef { get; set; }
        public virtual Boolean? Cupom_Mania_Ativo { get; set; }
        public virtual Boolean? Forcar_Identificacao_Cliente_Pdv { get; set; }
        public virtual Boolean? Minas_Legal_Ativo { get; set; }
        /// <summary>
        /// These four SPED settings are nullable enums, and null means the filial has not chosen a
        /// value.
        /// </summary>
        public virtual RegimeIncidenciaTributaria? Cod_Regra_Inc_Tributaria { get; set; }
        public virtual MetodoApropriacaoCreditos? Cod_Metodo_Apropr_Credito { get; set; }
        public virtual TipoContribuicaoApurada? Cod_Tipo_Contrib_Apurada { get; set; }
        /// <summary>
        /// CriterioEscrituracaoApuracao jumps from 2 to 9, so its values are not a contiguous
        /// range.
        /// </summary>
        public virtual CriterioEscrituracaoApuracao? Cod_Criterio_Escrituracao { get; set; }
        public virtual Boolean? Usar_Campo_Observacao { get; set; }
        public virtual String Texto_Campo_Observacao { get; set; }
        public virtual Int16? Tipo_Mensagem_Promocional { get; set; }
        public virtual Boolean? ConcessaoCreditoDF { get; set; }
        public virtual FormatoImpressao? Formato_Impressao { get; set; }
        /// <summary>
        /// Ambiente and Ambiente_Servico use the same AmbienteNFe values (1 production, 2
        /// homologation) but are separate fields. One can be set to homologation while the other
        /// stays in production.
        /// </summary>
        public virtual AmbienteNFe? Ambiente { get; set; }
        public virtual Byte[] Imagem_Logo { get; set; }
        /// <summary>
        /// This member is a string and Certificado_Digital is a byte array. Nothing in this class
        /// keeps the two in step.
        /// </summary>
        public virtual String Arquivo_Certificado_Digital { get; set; }
        public virtual String Senha_Certificado_Digital { get; set; }
        public virtual Byte[] Certificado_Digital { get; set; }
        /// <summary>
        /// Nullable. VersaoLayoutNfe numbers the layouts 1 to 4 in order, so the value 4 stands for
        /// 4.00, not for the version digits.
        /// </summary>
        public virtual VersaoLayoutNfe? Versao_Layout_NFe { get; set; }
        public virtual Boolean Email_Automatico_NFe { get; set; }
        public virtual String Mensagem_Padrao_Email_NFe { get; set; }
        /// <summary>
        /// Texto que será impresso no campo observações da NFe quando ela for de venda e tiver icms-st
        /// </summary>
        public virtual string Texto_Observacao_Item_Icms_St { get; set; }
        public virtual AmbienteNFe? Ambiente_Servico { get; set; }
        public virtual FIS_Modelo_Documento_Fiscal ModeloDocumentoServico { get; set; }
        public virtual Boolean Consultar_Num_Serie_PDV { get; set; }
        public virtual EnquadramentoSimplesNacional? Enquadramento_Simples_Nacional { get; set; }
        /// <summary>
        /// Stock location ids are plain Int16? values, unlike the entity reference in
        /// Endereco_Estoque_Vendas. Null means no location is set for that flow.
        /// </summary>
        public virtual Int16? Id_Local_Estoque_Consignacao { get; set; }
        public virtual Int16? Id_Local_Estoque_Loja_Virtual { get; set; }
        public virtual Int16? Id_Local_Estoque_Pedido_Venda { get; set; }
        public virtual Int16? Id_Local_Estoque_Ordem_Servico { get; set; }

        /// <summary>
        /// Non-nullable, so an unset service rate reads as 0 instead of null.
        /// </summary>
        public virtual Decimal Aliquota_Servico { get; set; }
        public virtual String URL_N49 { get; set; }

        /// <summary>IDENTIFICADOR DE DESTINO DO SOFTWARE (APLICATIVO CLIENTE) de uma loja.</summary>
        public virtual String Merchant_ID { get; set; }

        /// <summary>TOKEN UTILIZADO PARA CONSULTA DA TABELA DE IMPOSTOS IBPT</summary>
        public virtual String Token_Api_Ibpt { get; set; }

        /// <summary>ULTIMO NSU DA NFE DESTINADA CONSULTADA DA SEFAZ</summary>
        public virtual Int64 Ultimo_NSU_NFe_Destinada { get; set; }

        /// <summary>TOKEN CONTIDO NO ERP PLENO UMOVME PARA REALIZAR A INTEGRAÇÃO.</summary>
        public virtual String Token_Api_Umovme { get; set; }

        /// <summary>URL AONDE SE ENCONTRA O SERVIÇO WEB DO UMOVME.</summary>
        public virtual String Url_Api_Umovme { get; set; }

        /// <summary>Trás esse atributo para informar se realiza a integração do forca de vendas na filial atual.</summary>
        public virtual Boolean Integrar_Forca_Vendas { get; set; }
        /// <summary>
        /// Atributo para saber se realizar controle de estoque em PDV para as andanças.
        /// </summary>
        public virtual Boolean Controlar_Estoque_PDV { get; set; }
        /// <summary>
        /// #65566
        /// </summary>
        public virtual Boolean Login_Inicial { get; set; } = false;

        /// <summary>
        /// #65566
        /// </summary>
        public virtual Boolean Habilitar_Controle_Mesas { get; set; } = false;
        /// <summary>
        /// #66366
        /// Atributo que determina uso do fechamento de caixa PDV para esta filial.
        /// TRUE: Fechamento cego pela equipe de caixa, ou seja, alem de conferenciar o numerário o operador tambem informa os valores do numerário.
        /// FALSE: Fechamento padrão, operador apenas conferencia o numerário informado pelo sistema.
        /// </summary>
        public virtual Boolean Permitir_Fechamento_Cego_Pdv { get; set; } = false;

        /// <summary>
        /// #86412
        /// INDICADOR DE UTILIZAÇÃO DO CAMPO DATA E HORA DE ALTERAÇÃO NA SINCRONIZAÇÃO MOBILE.
		/// A sincronizacão mobile realiza a limpeza da base de dados do tablet apagando os dados com a data de alteração maior que a informada no atributo (Data_Hora_Alteração de acordo com @tipoDado).
        /// </summary>
        public virtual DateTime? Data_Hora_Alteracao { get; set; }

        #endregion

        #region Nops

        // Vendas

        public virtual FIS_Nop Nop_Venda_Geral { get; set; }
        public virtual FIS_Nop Nop_Devolucao_Compra { get; set; }
        public virtual FIS_Nop Nop_Venda_Ecf { get; set; }
        public virtual FIS_Nop Nop_Saida_Consignacao { get; set; }
        public virtual FIS_Nop Nop_Saida_Transferencia { get; set; }

        // Compras

        public virtual FIS_Nop Nop_Compra_Geral { get; set; }
        /// <summary>
        /// The Compras group also holds saída and desdobramento NOPs, such as Nop_Saida_Remessa.
        /// The grouping is only a visual header.
        /// </summary>
        public virtual FIS_Nop Nop_Devolucao_Venda { get; set; }
        public virtual FIS_Nop Nop_Entrada_Consignacao { get; set; }
        public virtual FIS_Nop Nop_Entrada_Transferencia { get; set; }
        public virtual FIS_Nop Nop_Saida_Remessa { get; set; }
        public virtual FIS_Nop Nop_Entrada_Remessa { get; set; }
        public virtual FIS_Nop Nop_Entrada_Desdobramento { get; set; }
        public virtual FIS_Nop Nop_Saida_Desdobramento { get; set; }
        public virtual FIS_Nop Nop_Saida_Perda_Desdobramento { get; set; }

        #endregion
        #region ENVIO DE ARQUIVO CONTADOR
        /// <summary>
        /// Held as text, not as a number, so any leading zeros in the code are kept.
        /// </summary>
        public virtual string Codigo_Receita_UF { get; set; }
        #endregion - Fim ENVIO DE ARQUIVO CONTADOR
    }
}
