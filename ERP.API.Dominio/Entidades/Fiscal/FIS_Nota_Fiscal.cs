/*
 * Models a fiscal note header together with its items, invoices (faturas) and complementary texts.
 * The constructor creates the three child lists empty and sets some text fields to empty strings,
 * so a new note can take children at once. Children should be attached through
 * AdicionarItemNotaFiscal, AdicionarFatura and AdicionarInfoComplementar. These methods skip
 * duplicates and point each child back at this note, and the duplicate checks later read that
 * back-reference. Clone gives a shallow copy that shares its lists with the original.
 */
using ERP.API.Dominio.Entidades.Comercial;
using ERP.API.Dominio.Entidades.Geral;
using ERP.API.Dominio.Entidades.Geral.Filial;
using ERP.API.Dominio.Entidades.Pessoas;
using System;
using System.Collections.Generic;
using System.Linq;


namespace ERP.API.Dominio.Entidades.Fiscal
{
    public class FIS_Nota_Fiscal : IEntidade, ICloneable
    {
        /// <summary>
        /// Starts every collection empty rather than null, because the Adicionar methods call Where
        /// and Add on the lists directly. If a list is replaced with null through its setter, those
        /// calls throw.
        /// </summary>
        public FIS_Nota_Fiscal()
        {
            ItensNotaFiscal = new List<FIS_Item_Nota_Fiscal>();

            FaturasNotaFiscal = new List<FIS_Fatura_Nota_Fiscal>();

            InformacoesComplementares = new List<FIS_Informacao_Complementar_Nota_Fiscal>();
            // These text fields start as empty strings; the other string properties, such as
            // DescricaoNOP or Logradouro, still start as null.
            Chave_Documento_Fiscal = string.Empty;
            Serie_Documento_Fiscal_Terceiros = string.Empty;
            Subserie_Documento_Fiscal_Terceiros = string.Empty;

            Marca = string.Empty;
            Numero = string.Empty;
            Placa_Veiculo = string.Empty;
        }

        public virtual string DescricaoNOP { get; set; }

        #region Vínculo de Apresentação

        /// <summary>
        /// Items of the note. Add them through AdicionarItemNotaFiscal so each one gets its
        /// Nota_Fiscal set, since the duplicate check dereferences that property.
        /// </summary>
        public virtual IList<FIS_Item_Nota_Fiscal> ItensNotaFiscal { get; set; }

        public virtual IList<FIS_Fatura_Nota_Fiscal> FaturasNotaFiscal { get; set; }

        public virtual IList<FIS_Informacao_Complementar_Nota_Fiscal> InformacoesComplementares { get; set; }
        #endregion
        #region Propriedades

        public virtual int Id_Nota_Fiscal { get; set; }
        public virtual FIL_Filial Filial { get; set; }
        public virtual Enumerados.OperacaoNotaFiscal Operacao { get; set; }
        public virtual Enumerados.IndicacaoEmissaoNotaFiscal Indicacao_Emitente { get; set; } // se é da loja principal ou da filial
        public virtual PES_Pessoa Pessoa { get; set; }
        public virtual FIS_Modelo_Documento_Fiscal Modelo_Documento_Fiscal { get; set; }
        public virtual Enumerados.SituacaoDocumentoFiscal Situacao_Documento_Fiscal { get; set; }
        public virtual FIS_Serie_Documento_Fiscal Serie_Documento_Fiscal { get; set; }
        public virtual int Numero_Documento_Fiscal { get; set; }
        public virtual DateTime Data_Hora_Emissao { get; set; }
        public virtual DateTime Data_Entrada_Saida { get; set; }
        public virtual decimal Valor_Total { get; set; }
        public virtual decimal Valor_Total_Desconto { get; set; }
        public virtual decimal Valor_Total_Itens { get; set; }

        public virtual Enumerados.TipoFreteNotaFiscal Tipo_Frete { get; set; }
        public virtual PES_Pessoa Entidade_Transportadora { get; set; }
        public virtual decimal Valor_Frete { get; set; }
        public virtual decimal Valor_Seguro { get; set; }
        public virtual decimal Valor_Despesas_Acessorias { get; set; }
        public virtual decimal Valor_Base_Calculo_Icms { get; set; }
        public virtual decimal Valor_Icms { get; set; }
        public virtual decimal Valor_Base_Calculo_Icms_St { get; set; }
        public virtual decimal Valor_Icms_St { get; set; }
        public virtual decimal Valor_Ipi { get; set; }
        public virtual SIS_Usuario Usuario_Cancelamento { get; set; }
        public virtual DateTime? Data_Hora_Cancelamento { get; set; }
        public virtual int Nsu { get; set; }
        public virtual string Logradouro { get; set; }
        public virtual string Numero_Endereco { get; set; }
        public virtual string Complemento { get; set; }
        public virtual string Bairro { get; set; }
        public virtual string Cep { get; set; }
        public virtual PES_Cidade Cidade { get; set; }
        public virtual string Fone_Ddd { get; set; }
        public virtual string Fone_Numero { get; set; }
        public virtual short Quantidade { get; set; }
        public virtual string Especie { get; set; }
        public virtual string Marca { get; set; }
        public virtual string Numero { get; set; }
        public virtual decimal Peso_Bruto { get; set; }
        public virtual decimal Peso_Liquido { get; set; }
        public virtual string Placa_Veiculo { get; set; }
        public virtual PES_Uf Uf_Placa_Veiculo { get; set; }
        public virtual SIS_Usuario Usuario_Emissao { get; set; }
        public virtual short Id_Local_Estoque { get; set; }

        public virtual int Id_Nfe_Unife { get; set; }
        public virtual int Id_Lote_Unife { get; set; }

        public virtual string Protocolo_Autorizacao_Nfe { get; set; }
        public virtual string Protocolo_Cancelamento_Nfe { get; set; }

        public virtual Enumerados.StatusNfe Status_Nfe { get; set; } // status da nfe (autorizada, pendente, cancelada)
        public virtual string Motivo_Cancelamento { get; set; }

        public virtual string Serie_Documento_Fiscal_Terceiros { get; set; }
        public virtual string Subserie_Documento_Fiscal_Terceiros { get; set; }
        public virtual FIS_Nop Nop_Cabecalho { get; set; }
        public virtual FIS_Situacao_Tributaria_Icms Situacao_Tributaria_Icms_Cabecalho { get; set; }

        public virtual string Chave_Documento_Fiscal { get; set; }
        public virtual Enumerados.TipoConhecimentoTransporte Tipo_Conhecimento_Transporte { get; set; }

        public virtual Enumerados.TipoPagamentoNotaFiscal Tipo_Pagamento { get; set; }
        public virtual Enumerados.SituacaoRegistro Situacao_Registro { get; set; }
        public virtual Enumerados.SituacaoReplicacaoMultiloja Situacao_Replicacao_Multiloja { get; set; }
        public virtual Enumerados.TipoOrigemEmissaoNfe Tipo_Emissao { get; set; }

        public virtual SIS_Usuario Usuario_Vendedor { get; set; }

        public virtual String NFe_Cod_Motivo { get; set; } // Código do motivo da cancelação | Unimake
        public virtual String NFe_Motivo { get; set; } // Motivo da cancelação | Unimake

        public virtual int? Id_SELRENEX { get; set; }

        public virtual string Texto_Carta_Correcao { get; set; }

        public virtual int? Id_Ordem_Servico { get; set; }
        public virtual int? Id_Pedido_Venda { get; set; }
        public virtual int? Id_Operacao_PDV { get; set; }
        public virtual int? Id_Devolucao_Venda { get; set; }
        public virtual int? Id_Comanda { get; set; }
        public virtual int? Id_Consignacao_Venda { get; set; }

        public virtual bool ConsumidorFinal { get; set; }
        public virtual string Hash_Md5 { get; set; }
        public virtual Enumerados.TipoOrigemEmissaoNfe Tipo_Origem_Emissao { get; set; }

        public virtual void AdicionarItemNotaFiscal(FIS_Item_Nota_Fiscal item)
        {
            // An existing item is a duplicate when it has the same sequence number and its note Id
            // matches the incoming item's note Id, or this note's Id when the incoming item has no
            // note. Every item already in the list needs a non-null Nota_Fiscal, or the comparison
            // throws. Example: on an unsaved note with Id 0, adding two items with
            // Sequencia_Item_Nota_Fiscal 1 keeps only the first; the second call returns without
            // changing anything.
            var lista = ItensNotaFiscal.Where(x => x.Nota_Fiscal.Id_Nota_Fiscal == (item.Nota_Fiscal ?? this).Id_Nota_Fiscal && x.Sequencia_Item_Nota_Fiscal == item.Sequencia_Item_Nota_Fiscal).FirstOrDefault();
            if (lista != null)
                return;

            // Reached only for a new item, which is re-pointed at this note even if it carried
            // another one, then appended.
            item.Nota_Fiscal = this;
            ItensNotaFiscal.Add(item);
        }

        public virtual void AdicionarFatura(FIS_Fatura_Nota_Fiscal fatura)
        {
            // Same rule as for items, keyed by Sequencia_Fatura_Nota_Fiscal. A repeated sequence
            // for the same note Id is silently ignored, and invoices already in the list must have
            // Nota_Fiscal set.
            var lista = FaturasNotaFiscal.Where(x => x.Nota_Fiscal.Id_Nota_Fiscal == (fatura.Nota_Fiscal ?? this).Id_Nota_Fiscal && x.Sequencia_Fatura_Nota_Fiscal == fatura.Sequencia_Fatura_Nota_Fiscal).FirstOrDefault();
            if (lista != null)
                return;

            fatura.Nota_Fiscal = this;
            FaturasNotaFiscal.Add(fatura);
        }

        public virtual void AdicionarInfoComplementar(FIS_Informacao_Complementar_Nota_Fiscal infoComplementar)
        {
            // Complementary texts are matched by equal Texto rather than by a sequence number. A
            // second entry with the same Texto for the same note Id is dropped, and one with a
            // different Texto is added.
            var lista = InformacoesComplementares.Where(x => x.Nota_Fiscal.Id_Nota_Fiscal == (infoComplementar.Nota_Fiscal ?? this).Id_Nota_Fiscal && x.Texto == infoComplementar.Texto).FirstOrDefault();
            if (lista != null)
                return;

            infoComplementar.Nota_Fiscal = this;
            InformacoesComplementares.Add(infoComplementar);
        }
        #endregion

        public virtual bool Gerar_Integracao_Financeiro { get; set; }
        public virtual COM_Tabela_Preco Tabela_Preco { get; set; }
        public virtual short Indicador_Presenca { get; set; }
        public virtual Enumerados.TipoOperacaoNotaFiscal? Tipo_Nota_Fiscal { get; set; }

        /// <summary>
        /// MemberwiseClone makes a shallow copy. The clone holds the same list instances and
        /// referenced entities as the original, so adding an item through the clone's
        /// ItensNotaFiscal also adds it to the original's list.
        /// </summary>
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
