/*
 * Company record with no logic: every member is a public virtual auto-property, covering
 * identification and registration numbers, address and phone, numbering and tax flags, certificate
 * and CSC values, an Ativo flag and mail settings.
 */
using System;
using Lansazo.Framework.Util;

namespace SelreNex.Dominio.Entidades
{
    /// <summary>
    /// No member is generic, so Entidade.PopularValores and CompararValores process every property;
    /// for example, Serie 1 on the original and 2 on the current gives "Serie - De: 1 Para: 2".
    /// </summary>
    [Serializable]
    public class IXVARO_Empresa : IEntidade
    {
        public virtual int Id { get; set; }
        public virtual string Cnpj { get; set; }
        public virtual string NomeFantasia { get; set; }
        public virtual string RazaoSocial { get; set; }
        public virtual string InscricaoMunicipal { get; set; }
        public virtual string InscricaoEstadual { get; set; }
        /// <summary>
        /// Cep is an int, so any leading zero in the input is not kept and has to be restored when
        /// printed; an unset value is 0.
        /// </summary>
        public virtual int Cep { get; set; }
        public virtual string Email { get; set; }
        public virtual string Logradouro { get; set; }
        public virtual string Numero { get; set; }
        public virtual string Complemento { get; set; }
        public virtual string Bairro { get; set; }
        public virtual string DDD { get; set; }
        public virtual string Telefone { get; set; }
        public virtual string Celular { get; set; }
        public virtual string Fax { get; set; }
        public virtual int CodMunicipio { get; set; }
        public virtual string NomeMunicipio { get; set; }
        public virtual string SiglaUF { get; set; }
        public virtual int CodPais { get; set; }
        public virtual string NomePais { get; set; }
        public virtual int CodigoRegimeTributario { get; set; }
        public virtual bool Usar_CNAE { get; set; }
        public virtual string CNAE { get; set; }
        public virtual string CaminhoImagemDanfe { get; set; }
        public virtual string SenhaCertificado { get; set; }
        public virtual string NomeCertificado { get; set; }
        /// <summary>
        /// NumNFe_Automatica, NumeroNFE and Serie are independent values; nothing here advances
        /// NumeroNFE.
        /// </summary>
        public virtual bool NumNFe_Automatica { get; set; }
        public virtual int NumeroNFE { get; set; }
        public virtual bool CalcularImposto { get; set; }
        public virtual int Serie { get; set; }
        public virtual string Id_CSC{ get; set; }
        public virtual string CSC{ get; set; }
        public virtual bool Ativo { get; set; }

        //coisas do mail
        public virtual string Mail_Host { get; set; }
        public virtual bool Mail_UsarSSL { get; set; }
        /// <summary>
        /// Mail_UsarSSL and Mail_Porta are separate; nothing here picks a port from the SSL flag,
        /// and an unset port is 0.
        /// </summary>
        public virtual int Mail_Porta { get; set; }
        public virtual string Mail_Usuario { get; set; }
        public virtual string Mail_Senha { get; set; }
        public virtual string Mail_Remetente_Email { get; set; }
        public virtual string Mail_Remetente_Nome { get; set; }
        public virtual string Mail_Assunto_Padrao { get; set; }
        public virtual string Mail_Mensagem_Padrao { get; set; }
    }
}
