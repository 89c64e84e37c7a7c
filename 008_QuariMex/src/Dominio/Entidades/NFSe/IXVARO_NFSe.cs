using System;
using Lansazo.Framework.Util;

namespace QuariMex.Entidades.NFSe
{
    /// <summary>
    /// Nota fiscal de serviço eletrônica (NFS-e). Aqui só os campos com que ProcessadorRegistros monta
    /// a pasta dos XML; o restante da entidade vem com as classes da NFS-e.
    /// </summary>
    public class IXVARO_NFSe : IEntidade
    {
        public virtual int Id_Ixvaro_Nfse { get; set; }
        public virtual DateTime? Data_Hora_Emissao { get; set; }
        public virtual string Prest_Cnpj { get; set; }
        public virtual string Chave_Documento_Fiscal { get; set; }
    }
}
