/*
 * Flat list row for an MDFe record: ids, branch and situation names, number, key, emission date,
 * and total value and weight. It has no behaviour.
 */
using System;
namespace Lansazo.Dominio.Models.Fiscal.MDFe
{
    public class MV_Mdfe
    {
        public int IdMdfe { get;set;}
        public short IdFilial { get;set;}
        public string Filial { get;set;}
        public DateTime DataEmissao { get;set;}
        public short IdSituacao { get;set;}
        public string SituacaoDescricao { get;set;}
        public int Numero { get;set;}
        public string Chave { get;set;}
        public decimal ValorTotal { get;set;}
        public decimal PesoTotal { get;set;}
    }
}
