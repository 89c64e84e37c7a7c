/*
 * Holds the header of a fiscal document: branch, operation type, model, series and number, dates,
 * totals and tax sums, freight and transport data, address, NF-e protocols and status, and
 * replication flags. Items point back to it through PDV_Dravator_Item_Nota_Fiscal.Nota_Fiscal, but
 * this class keeps no collection of them. The header totals are therefore stored values, and
 * nothing here sums the items.
 */
using System;
using static Lansazo.Dominio.Entidades.Enumerados;

namespace Lansazo.Dominio.Entidades.PDV
{
    public class PDV_Dravator_Nota_Fiscal : Lansazo.Framework.Util.IEntidade
    {
        public virtual int Id_Nota_Fiscal { get; set; }
        public virtual Int16 Id_Filial { get; set; }
        /// <summary>
        /// Typed as OperacaoNotaFiscal, brought in by the static using of Enumerados, so it holds a
        /// named enum value rather than a raw number.
        /// </summary>
        public virtual OperacaoNotaFiscal Operacao { get; set; }
        public virtual Int16 Indicacao_Emitente { get; set; }
        public virtual int Id_Entidade { get; set; }
        public virtual Int16 Id_Modelo_Documento_Fiscal { get; set; }
        public virtual Int16 Id_Situacao_Documento_Fiscal { get; set; }
        public virtual Int16 Id_Serie_Documento_Fiscal { get; set; }
        public virtual int Numero_Documento_Fiscal { get; set; }
        /// <summary>
        /// Both dates are non-nullable, so a header never given a value holds DateTime.MinValue.
        /// Data_Hora_Cancelamento below uses DateTime? and stays null until set.
        /// </summary>
        public virtual DateTime Data_Hora_Emissao { get; set; }
        public virtual DateTime Data_Entrada_Saida { get; set; }
        /// <summary>
        /// Valor_Total, Valor_Total_Desconto and Valor_Total_Itens are stored independently.
        /// Nothing in this class keeps them consistent with each other or with the items' own
        /// Valor_Total.
        /// </summary>
        public virtual decimal Valor_Total { get; set; }
        public virtual decimal Valor_Total_Desconto { get; set; }
        public virtual decimal Valor_Total_Itens { get; set; }
        public virtual Int16 Tipo_Frete { get; set; }
        public virtual int Id_Entidade_Transportadora { get; set; }
        public virtual decimal Valor_Frete { get; set; }
        public virtual decimal Valor_Seguro { get; set; }
        public virtual decimal Valor_Despesas_Acessorias { get; set; }
        public virtual decimal Valor_Base_Calculo_Icms { get; set; }
        public virtual decimal Valor_Icms { get; set; }
        public virtual decimal Valor_Base_Calculo_Icms_St { get; set; }
        public virtual decimal Valor_Icms_St { get; set; }
        public virtual decimal Valor_Ipi { get; set; }
        /// <summary>
        /// A plain Int16 that reads 0 while no cancellation is recorded, whereas the
        /// Data_Hora_Cancelamento beside it is nullable.
        /// </summary>
        public virtual Int16 Id_Usuario_Cancelamento { get; set; }
        public virtual DateTime? Data_Hora_Cancelamento { get; set; }
        public virtual int Nsu { get; set; }
        public virtual string Logradouro { get; set; }
        public virtual string Numero_Endereco { get; set; }
        public virtual string Bairro { get; set; }
        public virtual string Cep { get; set; }
        public virtual int Id_Cidade { get; set; }
        public virtual string Fone_Ddd { get; set; }
        public virtual string Fone_Numero { get; set; }
        public virtual Int16 Quantidade { get; set; }
        public virtual string Especie { get; set; }
        public virtual string Marca { get; set; }
        public virtual string Numero { get; set; }
        public virtual decimal Peso_Bruto { get; set; }
        public virtual decimal Peso_Liquido { get; set; }
        public virtual string Placa_Veiculo { get; set; }
        public virtual string Uf_Placa_Veiculo { get; set; }
        public virtual Int16 Id_Usuario_Emissao { get; set; }
        public virtual Int16 Id_Local_Estoque { get; set; }
        public virtual int Id_Nfe_Unife { get; set; }
        public virtual int Id_Lote_Unife { get; set; }
        public virtual string Protocolo_Autorizacao_Nfe { get; set; }
        public virtual string Protocolo_Cancelamento_Nfe { get; set; }
        public virtual Int16 Status_Nfe { get; set; }
        public virtual string Motivo_Cancelamento { get; set; }
        public virtual string Serie_Documento_Fiscal_Terceiros { get; set; }
        public virtual string Subserie_Documento_Fiscal_Terceiros { get; set; }
        public virtual Int16 Id_Nop_Cabecalho { get; set; }
        public virtual Int16 Id_Situacao_Tributaria_Icms_Cabecalho { get; set; }
        /// <summary>
        /// The document key and the referenced document's key are plain strings. This class applies
        /// no length or format check to them.
        /// </summary>
        public virtual string Chave_Documento_Fiscal { get; set; }
        public virtual string Chave_Documento_Fiscal_Referencia { get; set; }
        public virtual Int16 Tipo_Conhecimento_Transporte { get; set; }
        public virtual Int16 Tipo_Pagamento { get; set; }
        public virtual Int16 Situacao_Registro { get; set; }
        public virtual Int16 Situacao_Replicacao_Multiloja { get; set; }
        public virtual Int16 Tipo_Emissao { get; set; }
        public virtual Int16 Situacao_Replicacao { get; set; }
        public virtual string Nfe_Cod_Motivo { get; set; }
        public virtual string Nfe_Motivo { get; set; }
        public virtual bool Registro_Excluido { get; set; }
        public virtual Int16? Id_Tabela_Preco { get; set; }
        /// <summary>
        /// An int, while Id_Serie_Documento_Fiscal is Int16 and the third-party series fields are
        /// strings. The three series fields differ in type, and none is converted into another
        /// here.
        /// </summary>
        public virtual int Serie_Nota_Pdv { get; set; }
    }
}
