/*
 * Models a service invoice (NFS-e) for persistence. GRS_NFSe flattens identification, provider,
 * customer, totals, withholdings and the city hall's reply into one record, and owns a list of
 * GRS_NFSe_Item lines. Each item and each GRS_NFSe_Duplicata points back to its note through an
 * NFSe property. The note keeps a collection only of items, so parcels are found by querying on
 * the parcel side. Totals sit beside the items as stored values that no code here adds up.
 * Properties are virtual so NHibernate can proxy the types.
 */
using System;
using System.Collections.Generic;
using Lansazo.Framework.Util;
using SelreNex.Dominio.Enumerados;

namespace QuariMex.Entidades.NFSe
{
    /// <summary>
    /// Nota fiscal de serviço eletrônica (NFS-e) com o prestador, o tomador, os totais, as retenções e o retorno
    /// da prefeitura. As classes de NFS-e que a tratavam como IXVARO_NFSe usam esta.
    /// </summary>
    public class GRS_NFSe : IEntidade
    {
        /// <summary>
        /// Gives every new note an empty item list, so lines can be added before the first save
        /// without a null check. On load, NHibernate puts its own collection in this property.
        /// </summary>
        public GRS_NFSe()
        {
            Itens = new List<GRS_NFSe_Item>();
        }

        public virtual int Id_Grs_Nfse { get; set; }
        /// <summary>
        /// Mapped inverse with all-delete-orphan cascade. Keep this same list and add or remove
        /// through it, because assigning a fresh list to a loaded note makes NHibernate reject the
        /// flush. Each added item also needs its NFSe set to this note, since the item side writes
        /// the key.
        /// </summary>
        public virtual IList<GRS_NFSe_Item> Itens { get; set; }

        // Identificação
        public virtual int? Ambiente { get; set; }
        public virtual string Modelo_Documento { get; set; }
        public virtual string Serie_Documento { get; set; }
        public virtual int? Numero_NFSe { get; set; }
        /// <summary>
        /// Nullable dates and numbers in this section keep null when unset. The non-nullable
        /// Codigo_NOP and Informar_Dados_Obra fall back to 0 and false.
        /// </summary>
        public virtual DateTime? Data_Hora_Emissao { get; set; }
        public virtual string Chave_Documento_Fiscal { get; set; }
        public virtual int Codigo_NOP { get; set; }
        public virtual string Codigo_Cnae { get; set; }
        public virtual string Serie_Rps { get; set; }
        public virtual int? Numero_Rps { get; set; }
        public virtual DateTime? Data_Hora_Emissa_Rps { get; set; }
        public virtual string InformacoesAdicionais { get; set; }
        public virtual bool Informar_Dados_Obra { get; set; }

        // Prestador
        public virtual string Prest_Cnpj { get; set; }
        public virtual string Prest_Nome { get; set; }
        public virtual string Prest_Nome_Fantasia { get; set; }
        public virtual string Prest_Im { get; set; }
        public virtual string Prest_Ie { get; set; }
        public virtual string Prest_Regime_Trib { get; set; }
        public virtual string Prest_Email { get; set; }
        public virtual string Prest_Site { get; set; }
        public virtual string Prest_Fone_Ddd { get; set; }
        public virtual string Prest_Fone_Numero { get; set; }
        public virtual string Prest_Logradouro { get; set; }
        public virtual string Prest_Numero { get; set; }
        public virtual string Prest_Complemento { get; set; }
        public virtual string Prest_Bairro { get; set; }
        public virtual string Prest_Cep { get; set; }
        /// <summary>
        /// A nullable int for the IBGE city code, while the state and country codes beside it are
        /// strings.
        /// </summary>
        public virtual int? Prest_Cod_Ibge_Cidade { get; set; }
        public virtual string Prest_Desc_Cidade { get; set; }
        public virtual string Prest_Cod_Ibge_Uf { get; set; }
        public virtual string Prest_Sigla_Uf { get; set; }
        public virtual string Prest_Cod_Ibge_Pais { get; set; }
        public virtual string Prest_Desc_Pais { get; set; }

        // Tomador
        public virtual string Tom_Cnpj { get; set; }
        public virtual string Tom_Cpf { get; set; }
        public virtual string Tom_Nome { get; set; }
        public virtual string Tom_Im { get; set; }
        public virtual string Tom_Ie { get; set; }
        public virtual string Tom_Email { get; set; }
        public virtual string Tom_Fone_Ddd { get; set; }
        public virtual string Tom_Fone_Numero { get; set; }
        public virtual string Tom_Logradouro { get; set; }
        public virtual string Tom_Numero { get; set; }
        public virtual string Tom_Complemento { get; set; }
        public virtual string Tom_Bairro { get; set; }
        public virtual string Tom_Cep { get; set; }
        public virtual int? Tom_Cod_Ibge_Cidade { get; set; }
        public virtual string Tom_Desc_Cidade { get; set; }
        public virtual string Tom_Sigla_Uf { get; set; }
        public virtual string Tom_Cod_Ibge_Pais { get; set; }
        public virtual string Tom_Desc_Pais { get; set; }

        // Totais e retenções
        public virtual decimal Tot_Valor_Servico { get; set; }
        public virtual decimal Tot_Valor_Reducao_Bc_Contrucao_Civil { get; set; }
        public virtual decimal Tot_Valor_Desconto { get; set; }
        public virtual decimal Tot_Valor_Deducao { get; set; }
        public virtual decimal Tot_Valor_Total_Nota { get; set; }
        public virtual decimal Tot_Valor_Total_Liquido { get; set; }
        public virtual decimal Tot_Total_Aprox_Tributos { get; set; }
        public virtual decimal Tot_Valor_Bc_Iss { get; set; }
        public virtual decimal Tot_Valor_Iss { get; set; }
        public virtual decimal Tot_Valor_Bc_St_Iss { get; set; }
        public virtual decimal Tot_Valor_St_Iss { get; set; }
        /// <summary>
        /// These note-level withholding totals are kept apart from the per-item Valor_Retencao_
        /// fields, and nothing in these classes keeps the two in step.
        /// </summary>
        public virtual decimal Ret_Cofins { get; set; }
        public virtual decimal Ret_Csll { get; set; }
        public virtual decimal Ret_Inss { get; set; }
        public virtual decimal Ret_Ir { get; set; }
        public virtual decimal Ret_Pispasep { get; set; }

        // Retorno da prefeitura
        public virtual StatusNFSe StatusNFSe { get; set; }
        public virtual string Situacao { get; set; }
        public virtual string Motivo { get; set; }
        public virtual string Numero_Lote { get; set; }
        public virtual string Numero_Protocolo { get; set; }
        public virtual string Codigo_Verificao { get; set; }
        /// <summary>
        /// Nullable, so it holds no value unless a cancellation time is set.
        /// </summary>
        public virtual DateTime? Data_Hora_Cancelamento { get; set; }
    }

    /// <summary>
    /// Serviço prestado na NFS-e, com os valores de ISS e das retenções
    /// </summary>
    public class GRS_NFSe_Item : IEntidade
    {
        public virtual int Id_Grs_Nfse_Item { get; set; }
        /// <summary>
        /// Writes id_nfse. Because the note's collection is inverse, this property decides which
        /// note the row belongs to, not membership in Itens, and the mapping forbids null.
        /// </summary>
        public virtual GRS_NFSe NFSe { get; set; }
        public virtual string Cod_Municipal_Servico { get; set; }
        public virtual string Cod_Servico_LC { get; set; }
        public virtual string Desc_Servico { get; set; }
        public virtual string Cod_Ibge_Local_Tributacao { get; set; }
        public virtual string Unidade_Trib { get; set; }
        /// <summary>
        /// The nullable amounts here (quantity, unit value, discount, ISS base, ISS and CSLL rates)
        /// let "not informed" differ from zero. The other amounts default to 0.
        /// </summary>
        public virtual decimal? Qtd_Trib { get; set; }
        public virtual decimal? Valor_Uni { get; set; }
        /// <summary>
        /// Held apart from Qtd_Trib and Valor_Uni, which nothing here multiplies. Three units at
        /// 10.00 show 30.00 only if the caller sets it.
        /// </summary>
        public virtual decimal Valor_Servico { get; set; }
        public virtual decimal? Valor_Desconto { get; set; }
        public virtual decimal Valor_Deducao { get; set; }
        public virtual decimal? Valor_Bciss { get; set; }
        /// <summary>
        /// Rates keep two decimal places in the database, so 4.65 is stored exactly but 4.655 is
        /// not.
        /// </summary>
        public virtual decimal? Perc_Iss { get; set; }
        public virtual decimal Valor_Iss { get; set; }
        public virtual decimal Valor_Retencao_Iss { get; set; }
        public virtual decimal Valor_Reducao_Bc_Iss { get; set; }
        public virtual decimal Valor_Bcinss { get; set; }
        public virtual decimal Perc_Ret_Inss { get; set; }
        public virtual decimal Valor_Ret_Inss { get; set; }
        public virtual decimal Valor_Bcretir { get; set; }
        public virtual decimal Perc_Retencao_Ir { get; set; }
        public virtual decimal Valor_Retencao_Ir { get; set; }
        public virtual decimal Valor_Bc_Cofins { get; set; }
        public virtual decimal Perc_Retencao_Cofins { get; set; }
        public virtual decimal Valor_Retencao_Cofins { get; set; }
        public virtual decimal Valor_Bc_Csll { get; set; }
        public virtual decimal? Perc_Retencao_Csll { get; set; }
        public virtual decimal Valor_Retencao_Csll { get; set; }
        public virtual decimal Valor_Bc_Pispasep { get; set; }
        public virtual decimal Perc_Retencao_Pispasep { get; set; }
        public virtual decimal Valor_Retencao_Pispasep { get; set; }
        public virtual decimal Valor_Reducao_Bc_ISSST { get; set; }
        public virtual decimal Valor_BC_ISSST { get; set; }
        public virtual decimal Perc_ISSST { get; set; }
        public virtual decimal Valor_ISSST { get; set; }
        public virtual decimal Total_Aprox_Tributos { get; set; }
    }

    /// <summary>
    /// Parcela (fatura) da NFS-e
    /// </summary>
    public class GRS_NFSe_Duplicata : IEntidade
    {
        public virtual int Id { get; set; }
        public virtual GRS_NFSe NFSe { get; set; }
        /// <summary>
        /// The parcel's sequence number and its duplicata number are stored side by side, and
        /// nothing here derives one from the other.
        /// </summary>
        public virtual int Numero_Sequencial_NF { get; set; }
        public virtual string Dup_Numero_Duplicata { get; set; }
        public virtual decimal Dup_Valor_Duplicata { get; set; }
        public virtual DateTime? Dup_Data_Vencimento { get; set; }
    }
}
