/*
 * Records a carnê header: its integer key, the person it belongs to, the user who created it and
 * the creation time.
 */
using ERP.API.Dominio.Entidades.Pessoas;
using System;

namespace ERP.API.Dominio.Entidades.Financeiro
{
    public class FIN_Carne : IEntidade
    {
        public virtual int Id_Carne { get; set; }
        public virtual PES_Pessoa Pessoa { get; set; }
        public virtual SIS_Usuario Usuario { get; set; }
        public virtual DateTime Data_Criacao { get; set; }
    }
}
