#region Using

using System;
using Lansazo.Dominio.Entidades.Pessoas;
using static Lansazo.Dominio.Entidades.Enumerados;
using Lansazo.Framework.Util;
using EnumHelper = ERP.API.Framework.Util.EnumHelper;

#endregion

namespace Lansazo.Dominio.Entidades.Fiscal
{
    /// <summary>
    /// Informações de Nfe Destinada a Empresa pela Sefaz
    /// </summary>
    public class FIS_NFe_Destinada : IEntidade
    {
        /// <summary>
        /// Código da Nfe Destinada no Sistema
        /// </summary>
        public virtual Int32 Id_NFe_Destinada { get; set; }

        /// <summary>
        /// Filial que a Nfe foi enviada
        /// </summary>
        public virtual PES_Filial Filial { get; set; }

        /// <summary>
        /// Número da NFe
        /// </summary>
        public virtual String Numero_NFe { get; set; }

        /// <summary>
        /// Número da Série da NFe
        /// </summary>
        public virtual String Serie_NFe { get; set; }

        /// <summary>
        /// NSU da NFe
        /// </summary>
        public virtual Int32 Nsu_NFe { get; set; }

        /// <summary>
        /// Chave de Acesso da NFe do Emitente
        /// </summary>
        public virtual String Chave_NFe { get; set; }

        /// <summary>
        /// CNPJ do Emitente da NFe
        /// </summary>
        public virtual String Cnpj_Emitente { get; set; }

        /// <summary>
        /// CPF do Emitente da NFe
        /// </summary>
        public virtual String Cpf_Emitente { get; set; }

        /// <summary>
        /// Razão Social do Emitente da NFe
        /// </summary>
        public virtual String Nome_Emitente { get; set; }

        /// <summary>
        /// Inscrição Estadual do Emitente da NFe
        /// </summary>
        public virtual String Ie_Emitente { get; set; }

        /// <summary>
        /// Data de Emissão da NFe
        /// </summary>
        public virtual DateTime Data_Emissao_NFe { get; set; }

        /// <summary>
        /// Tipo de Operação da NFe
        /// 0 - Entrada
        /// 1 - Saida
        /// </summary>
        public virtual Enumerados.OperacaoNotaFiscal Tipo_Operacao_NFe { get; set; }

        /// <summary>
        /// Valor Total da NFe
        /// </summary>
        public virtual Decimal Valor_Total_NFe { get; set; }

        /// <summary>
        /// Digest Value da NFe
        /// </summary>
        public virtual String Digest_Value_NFe { get; set; }

        /// <summary>
        /// Situação do NFe Destinada
        /// 1- NFe Resumo
        /// 2- Completa
        /// </summary>
        public virtual Enumerados.SituacaoNFeDestinada Situacao_NFe { get; set; }

        /// <summary>
        /// Descrição situçao da NFe Destinada Sinteticamente
        /// </summary>
        public virtual String Situacao_NFe_Descricao
        {
            // Read-only and worked out on every read from Situacao_NFe, so it can never disagree
            // with it.
            get
            {
                // EnumHelper here is the alias for ERP.API.Framework.Util.EnumHelper, not a helper
                // from Lansazo.Framework.Util. The description comes from that helper's lookup on
                // the SituacaoNFeDestinada type.
                return EnumHelper.RetornaDescricaoDoEnumerado(Situacao_NFe, typeof(Enumerados.SituacaoNFeDestinada));
            }
        }

        /// <summary>
        /// Indica se xml importado.
        /// </summary>
        public virtual Boolean Xml_Importado { get; set; }

        /// <summary>
        /// Situação do Manifesto do Destinatario
        /// </summary>
        public virtual Enumerados.SituacaoManifestoDestinatario Situacao_Confirmacao { get; set; }

        /// <summary>
        /// Descrição Situação Manifesto
        /// </summary>
        public virtual string Situacao_Confirmacao_Descricao
        {
            // Also derived on each read, here from Situacao_Confirmacao. There is no setter, so
            // the text is never stored separately.
            get
            {
                // The enum type is passed explicitly alongside the value, as the helper's
                // signature requires.
                return EnumHelper.RetornaDescricaoDoEnumerado(Situacao_Confirmacao,
                                                              typeof (Enumerados.SituacaoManifestoDestinatario));
            }
        }
    }
}
