/*
 * Defines a package sold by a branch, with its code, name, active flag, total value and
 * registration user and time; COM_Pacote_Entidade points to it.
 */
using System;

namespace ERP.API.Dominio.Entidades.Comercial
{
    public class COM_Pacote : IEntidade
    {
        public virtual int Id_Pacote { get; set; }

        public virtual string Codigo_Pacote { get; set; }

        public virtual string Nome_Pacote { get; set; }

        public virtual FIL_Filial Filial { get; set; }

        public virtual DateTime Data_Hora_Cadastro { get; set; }

        public virtual SIS_Usuario Usuario_Cadastro { get; set; }

        public virtual bool Ativo { get; set; }

        public virtual decimal Valor_Total { get; set; }
    }
}
