/*
 * Models a fiscal note as an entity. It holds header data, totals, transport data, NF-e
 * transmission state, and nullable ids that link it to other records. The constructor gives every
 * child collection an empty list and some text fields an empty string, so the add methods and the
 * summing getters work on a fresh instance. Child records are attached through the Adicionar
 * methods, which skip an entry they judge a duplicate and point the child's back-reference at this
 * note. Read-only getters turn related objects and enums into display text and sum item values on
 * every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Comercial;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Dominio.Entidades.OrdemServico;
using EnumHelper = ERP.API.Framework.Util.EnumHelper;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Nota_Fiscal : IEntidade
    {
        /// <summary>
        /// The empty lists are needed because ValorTotalLiquidoItens, QuantidadePrimaria and every
        /// Adicionar method enumerate their collection directly and would throw on null. String
        /// properties not set below, such as Logradouro or Especie, start as null.
        /// </summary>
        public FIS_Nota_Fiscal()
        {
            ItensNotaFiscal = new List<FIS_Item_Nota_Fiscal>();
            FaturasNotaFiscal = new List<FIS_Fatura_Nota_Fiscal>();
            PagamentosNotaFiscal = new List<FIS_Pagamento_Nota_Fiscal>();
            InformacoesComplementares = new List<FIS_Informacao_Complementar_Nota_Fiscal>();
            AutorizadosXml = new List<FIS_Autorizado_Xml_Nota_Fiscal>();
            Referenciadas = new List<FIS_Nota_Fiscal_Referenciada>();

            Chave_Documento_Fiscal = string.Empty;
            Serie_Documento_Fiscal_Terceiros = string.Empty;
            Subserie_Documento_Fiscal_Terceiros = string.Empty;
            Marca = string.Empty;
            Numero = string.Empty;
            Placa_Veiculo = string.Empty;
        }

        #region Propriedades de coleção

        public virtual string DescricaoNOP { get; set; }

        /// <summary>
        /// ValorTotalLiquidoItens and QuantidadePrimaria sum over this list. The setter is public,
        /// so assigning null here makes those getters throw.
        /// </summary>
        public virtual IList<FIS_Item_Nota_Fiscal> ItensNotaFiscal { get; set; }

        public virtual IList<FIS_Fatura_Nota_Fiscal> FaturasNotaFiscal { get; set; }

        public virtual IList<FIS_Pagamento_Nota_Fiscal> PagamentosNotaFiscal { get; set; }

        public virtual IList<FIS_Informacao_Complementar_Nota_Fiscal> InformacoesComplementares { get; set; }
        
        public virtual IList<FIS_Autorizado_Xml_Nota_Fiscal> AutorizadosXml { get; set; }
        
        public virtual IList<FIS_Nota_Fiscal_Referenciada> Referenciadas { get; set; }

        #endregion Propriedades de coleção

        #region Propriedades

        /// <summary>
        /// Until it is assigned, this holds the int default of 0. The Adicionar methods compare
        /// children by this value.
        /// </summary>
        public virtual int Id_Nota_Fiscal { get; set; }

        public virtual PES_Filial Filial { get; set; }

        /// <summary>
        /// DescricaoOperacao reads this to produce its text.
        /// </summary>
        public virtual Enumerados.OperacaoNotaFiscal Operacao { get; set; }

        public virtual Int16 Indicacao_Emitente { get; set; }

        public virtual PES_Entidade Entidade { get; set; }

        public virtual FIS_Modelo_Documento_Fiscal Modelo_Documento_Fiscal { get; set; }

        public virtual Int16 Id_Situacao_Documento_Fiscal { get; set; }

        public virtual FIS_Serie_Documento_Fiscal Serie_Documento_Fiscal { get; set; }

        public virtual Int32 Numero_Documento_Fiscal { get; set; }

        public virtual DateTime Data_Hora_Emissao { get; set; }

        public virtual DateTime? Data_Entrada_Saida { get; set; }

        public virtual DateTime? Data_Hora_Lancamento { get; set; }

        /// <summary>
        /// These are stored totals. This class never recomputes them from the items, unlike
        /// ValorTotalLiquidoItens, which sums on every read.
        /// </summary>
        public virtual Decimal Valor_Total { get; set; }

        public virtual decimal Valor_Total_Desconto { get; set; }

        public virtual decimal Valor_Total_Itens { get; set; }

        public virtual Int16 Tipo_Frete { get; set; }

        public virtual PES_Entidade Entidade_Transportadora { get; set; }

        public virtual Decimal Valor_Frete { get; set; }

        public virtual Decimal Valor_Seguro { get; set; }

        public virtual Decimal Valor_Despesas_Acessorias { get; set; }

        public virtual Decimal Valor_Base_Calculo_Icms { get; set; }

        public virtual Decimal Valor_Icms { get; set; }

        public virtual Decimal Valor_Base_Calculo_Icms_St { get; set; }

        public virtual Decimal Valor_Icms_St { get; set; }

        public virtual Decimal Valor_Ipi { get; set; }

        public virtual decimal Valor_Icms_Desonerado { get; set; }

        public virtual SIS_Usuario Usuario_Cancelamento { get; set; }

        public virtual DateTime? Data_Hora_Cancelamento { get; set; }

        public virtual Int32 Nsu { get; set; }

        public virtual string Logradouro { get; set; }

        public virtual string Numero_Endereco { get; set; }

        public virtual string Complemento { get; set; }

        public virtual string Bairro { get; set; }

        public virtual string Cep { get; set; }

        public virtual int? Id_Cidade { get; set; }

        public virtual string Fone_Ddd { get; set; }

        public virtual string Fone_Numero { get; set; }

        public virtual Int32 Quantidade { get; set; }

        public virtual string Especie { get; set; }

        public virtual string Marca { get; set; }

        public virtual string Numero { get; set; }

        public virtual Decimal Peso_Bruto { get; set; }

        public virtual Decimal Peso_Liquido { get; set; }

        public virtual string Placa_Veiculo { get; set; }

        public virtual string Uf_Placa_Veiculo { get; set; }

        public virtual SIS_Usuario Usuario_Emissao { get; set; }

        public virtual Int16 Id_Local_Estoque { get; set; }

        public virtual Int32 Id_Nfe_Unife { get; set; }

        public virtual Int32 Id_Lote_Unife { get; set; }

        public virtual string Protocolo_Autorizacao_Nfe { get; set; }

        public virtual string Protocolo_Cancelamento_Nfe { get; set; }

        /// <summary>
        /// DescricaoStatus converts this to text.
        /// </summary>
        public virtual Enumerados.StatusNfe Status_Nfe { get; set; }

        public virtual string Motivo_Cancelamento { get; set; }

        public virtual string Serie_Documento_Fiscal_Terceiros { get; set; }

        public virtual string Subserie_Documento_Fiscal_Terceiros { get; set; }

        public virtual Int16? Id_Nop_Cabecalho { get; set; }

        public virtual Int16? Id_Situacao_Tributaria_Icms_Cabecalho { get; set; }

        public virtual string Chave_Documento_Fiscal { get; set; }

        public virtual Int16 Tipo_Conhecimento_Transporte { get; set; }

        public virtual Int16 Tipo_Pagamento { get; set; }

        public virtual Int16 Situacao_Registro { get; set; }

        public virtual bool Gerar_Integracao_Financeiro { get; set; }

        public virtual Int16 Situacao_Replicacao_Multiloja { get; set; }

        public virtual Int16 Tipo_Emissao { get; set; }

        public virtual COM_Tabela_Preco Tabela_Preco { get; set; }

        public virtual SIS_Usuario Usuario_Vendedor { get; set; }

        public virtual string NFe_Cod_Motivo { get; set; }

        public virtual string NFe_Motivo { get; set; }

        public virtual Int16 Indicador_Presenca { get; set; }

        public virtual int? Id_SELRENEX { get; set; }

        /// <summary>
        /// This is nullable, unlike Operacao, so a note can have no operation type at all.
        /// </summary>
        public virtual Enumerados.TipoOperacaoNotaFiscal? Tipo_Nota_Fiscal { get; set; }

        public virtual string Texto_Carta_Correcao { get; set; }

        public virtual Int32? Id_Ordem_Servico { get; set; }

        public virtual int? Id_Pedido_Venda { get; set; }

        public virtual int? Id_Operacao_PDV { get; set; }

        public virtual int? Id_Devolucao_Venda { get; set; }

        public virtual int? Id_Comanda { get; set; }

        public virtual int? Id_Consignacao_Venda { get; set; }

        public virtual bool Registro_Excluido { get; set; }

        public virtual bool ConsumidorFinal { get; set; }

        public virtual decimal Valor_Troco { get; set; }

        public virtual bool? Nota_Avulsa { get; set; }

        public virtual int? Serie_Nota_Pdv { get; set; }

        public virtual string Hash_Md5 { get; set; }

        /// <summary>
        /// This is kept as Int16 and cast to TipoOrigemEmissaoNfe only in
        /// DescricaoTipoOrigemEmissao, which ignores values of 0 or less.
        /// </summary>
        public virtual Int16 Tipo_Origem_Emissao { get; set; }

        public virtual bool Nota_Transferencia { get; set; }

        public virtual bool Email_Enviado { get; set; }

        public virtual FIS_Nota_Fiscal_Intermediador Intermediador_Nota { get; set; }

        public virtual string UF_Despacho { get; set; }

        public virtual string Local_Exportacao { get; set; }

        public virtual string Local_Despacho { get; set; }

        public virtual PES_Entidade_Endereco Endereco_Entrega { get; set; }

        public virtual bool Reajustar_Precos { get; set; }

        public virtual string Chave_Documento_Fiscal_Referencia { get; set; }

        public virtual bool Enviar_Data_Entrada_Saida { get; set; }

        public virtual PES_Veiculo Veiculo { get; set; }

        public virtual decimal Food_Valor_Couvert { get; set; }

        public virtual decimal Food_Valor_Frete_Entregador { get; set; }

        #endregion

        #region Propriedades tipo string

        /// <summary>
        /// Returns the model's Sigla, or an empty string when no model is attached, so screens need
        /// no null check.
        /// </summary>
        public virtual string SiglaModeloDocFiscal
        {
            get
            {
                string retorno = string.Empty;
                if (this.Modelo_Documento_Fiscal != null)
                {
                    retorno = this.Modelo_Documento_Fiscal.Sigla;
                }
                return retorno;
            }
        }

        public virtual string CodigoSerie
        {
            get
            {
                string retorno = string.Empty;
                if (this.Serie_Documento_Fiscal != null)
                {
                    // The series code is turned into text with ToString. When there is no series,
                    // the result is an empty string.
                    retorno = this.Serie_Documento_Fiscal.Codigo_Serie_Documento_Fiscal.ToString();
                }
                return retorno;
            }
        }

        public virtual string Destinatario
        {
            get
            {
                string retorno = string.Empty;
                if (this.Entidade != null)
                {
                    // Joins the entity id and name with a hyphen. For example, id 42 and name Loja
                    // Centro give "42-Loja Centro". With no entity, the result is empty.
                    retorno = string.Format("{0}-{1}", this.Entidade.Id_Entidade.ToString(), this.Entidade.Nome);
                }
                return retorno;
            }
        }

        public virtual string DescricaoStatus
        {
            get
            {
                return EnumHelper.RetornaDescricaoEnum(this.Status_Nfe);
            }
        }

        public virtual string DescricaoTipoOrigemEmissao
        {
            get
            {
                string retorno = string.Empty;
                // Zero or a negative value yields an empty string instead of a description, so a
                // note with no origin set shows nothing. Any positive value is cast to the enum.
                if (this.Tipo_Origem_Emissao > 0)
                {
                    retorno = EnumHelper.RetornaDescricaoEnum((Enumerados.TipoOrigemEmissaoNfe)this.Tipo_Origem_Emissao);
                }
                return retorno;
            }
        }

        public virtual string DescricaoOperacao
        {
            get
            {
                return EnumHelper.RetornaDescricaoEnum(this.Operacao);
            }
        }

        #endregion Propriedades tipo string

        #region Propriedades tipo decimal

        public virtual decimal ValorTotalLiquidoItens
        {
            get
            {
                // Sums Valor_Total_Liquido over all items on each read. An empty list gives 0.
                return this.ItensNotaFiscal.Sum(x => x.Valor_Total_Liquido);
            }
        }

        public virtual decimal QuantidadePrimaria
        {
            // Works the same way for Quantidade_Primaria. For example, items of 2 and 3.5 give
            // 5.5.
            get { return this.ItensNotaFiscal.Sum(x => x.Quantidade_Primaria); }
        }
        #endregion

        #region Metodo de Clone
        public virtual object Clone()
        {
            // MemberwiseClone makes a shallow copy. The clone shares the same child lists and
            // related entities, so adding to one note's list changes the other's too.
            return this.MemberwiseClone();
        }
        #endregion Metodo de Clone

        #region Metodos

        public virtual void AdicionarItemNotaFiscal(FIS_Item_Nota_Fiscal item)
        {
            // A duplicate is an item already in the list with the same note id and the same
            // sequence number. When the incoming item has no note yet, this note's id is used. For
            // example, a note with id 10 that holds sequence 2 ignores another sequence 2 item.
            // Existing entries are read through their Nota_Fiscal, so every item in the list needs
            // its note set, which this method does.
            if (ItensNotaFiscal.Where(x => x.Nota_Fiscal.Id_Nota_Fiscal == (item.Nota_Fiscal ?? this).Id_Nota_Fiscal && x.Sequencia_Item_Nota_Fiscal == item.Sequencia_Item_Nota_Fiscal).FirstOrDefault() != null)
            {
                return;
            }
            else
            {
                // The back-reference is set before adding, so the item's note matches the list
                // that holds it. An item that pointed to another note is moved over to this one.
                item.Nota_Fiscal = this;
                ItensNotaFiscal.Add(item);
            }
        }

        public virtual void AdicionarFatura(FIS_Fatura_Nota_Fiscal fatura)
        {
            // Follows the same rule as items, keyed on Sequencia_Fatura_Nota_Fiscal. A duplicate
            // is dropped silently.
            if (FaturasNotaFiscal.Where(x => x.Nota_Fiscal.Id_Nota_Fiscal == (fatura.Nota_Fiscal ?? this).Id_Nota_Fiscal && x.Sequencia_Fatura_Nota_Fiscal == fatura.Sequencia_Fatura_Nota_Fiscal).FirstOrDefault() != null)
            {
                return;
            }
            else
            {
                fatura.Nota_Fiscal = this;
                FaturasNotaFiscal.Add(fatura);
            }
        }

        public virtual void AdicionarPagamento(FIS_Pagamento_Nota_Fiscal pagamento)
        {
            FIS_Pagamento_Nota_Fiscal pagamentoExistente = null;

            // Only saved payments, those with an id above 0, are checked. Every payment with id 0
            // is added, so two new payments with equal data both stay.
            if (pagamento.Id_Pagamento_Nota_Fiscal > 0)
            {
                pagamentoExistente = PagamentosNotaFiscal.Where(x => x.Nota_Fiscal.Id_Nota_Fiscal == (pagamento.Nota_Fiscal ?? this).Id_Nota_Fiscal && x.Id_Pagamento_Nota_Fiscal == pagamento.Id_Pagamento_Nota_Fiscal).FirstOrDefault();
            }

            if (pagamentoExistente != null)
            {
                return;
            }
            else
            {
                pagamento.Nota_Fiscal = this;
                PagamentosNotaFiscal.Add(pagamento);
            }
        }

        public virtual void AdicionarInfoComplementar(FIS_Informacao_Complementar_Nota_Fiscal infoComplementar)
        {
            // Duplicates are matched on exact text, and == on strings is case-sensitive, so "Obs"
            // and "obs" are both added.
            if (InformacoesComplementares.Where(x => x.Nota_Fiscal.Id_Nota_Fiscal == (infoComplementar.Nota_Fiscal ?? this).Id_Nota_Fiscal && x.Texto == infoComplementar.Texto).FirstOrDefault() != null)
            {
                return;
            }
            else
            {
                infoComplementar.Nota_Fiscal = this;
                InformacoesComplementares.Add(infoComplementar);
            }
        }
        #endregion
    }
}
