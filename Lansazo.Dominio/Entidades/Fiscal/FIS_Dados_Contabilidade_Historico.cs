/*
 * Logs one generation of accounting data for a branch: the user who ran it and when, the date
 * range covered, the folder the files went to, and whether they were sent on.
 */
using System;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Dados_Contabilidade_Historico : IEntidade
    {

        public virtual int Id_Dados_Contabilidade_Historico { get; set; }

        public virtual PES_Filial Filial { get; set; }

        public virtual SIS_Usuario Usuario { get; set; }

        public virtual DateTime Data_Hora_Geracao { get; set; }

        public virtual bool Enviado_Contador { get; set; }

        public virtual string Caminho_Arquivos { get; set; }

        public virtual string Observacao { get; set; }

        /// <summary>
        /// Both range bounds are plain DateTime values, and the class does not check that
        /// Data_Inicio_Dados comes before Data_Final_Dados.
        /// </summary>
        public virtual DateTime Data_Inicio_Dados { get; set; }

        public virtual DateTime Data_Final_Dados { get; set; }

    }
}
