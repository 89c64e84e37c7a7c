/*
 * Links a person to a package at a branch, recording who registered the link, when, and its
 * situation; COM_Pacote_Entidade_Servico and COM_Pacote_Entidade_Forma_Pgto point back to it.
 */
using System;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Entidades.Pessoas;

namespace ERP.API.Dominio.Entidades.Comercial
{
    public class COM_Pacote_Entidade : IEntidade
    {
        public virtual int Id_Pacote_Entidade { get; set; }

        public virtual FIL_Filial Filial { get; set; }

        public virtual PES_Pessoa Pessoa { get; set; }
        
        public virtual COM_Pacote Pacote { get; set; }

        public virtual DateTime Data_Hora_Cadastro { get; set; }

        public virtual SIS_Usuario Usuario_Cadastro { get; set; }

        public virtual SituacaoPacoteEntidade Situacao { get; set; }
    }
}
