/*
 * Branch entity belonging to one EMP_Empresa. It holds the Cnpj, Ie and Im strings, address and
 * contacts, Enumerados tax profile values, logo bytes, service hours, an active flag and links to
 * a PES_Cidade and a PES_Pessoa. The only logic is ToString, which shows the Nome_Fantasia when
 * one is set.
 */
using System;
using ERP.API.Dominio.Entidades.Pessoas;

namespace ERP.API.Dominio
{
    public class FIL_Filial : IEntidade
    {
        public virtual Int16 Id_Filial { get; set; }

        /// <summary>
        /// Each branch points to a single company, and several branches may share the same one.
        /// </summary>
        public virtual EMP_Empresa Empresa { get; set; }

        public virtual Int16 Codigo_Filial { get; set; }

        public virtual String Razao_Social { get; set; }

        public virtual String Nome_Fantasia { get; set; }
        
        public virtual String Apelido { get; set; }

        public virtual String Cnpj { get; set; }

        public virtual String Ie { get; set; }

        public virtual String Logradouro { get; set; }

        public virtual String Endereco_Numero { get; set; }

        public virtual String Complemento { get; set; }

        public virtual String Bairro { get; set; }

        public virtual String Cep { get; set; }

        public virtual PES_Cidade Cidade { get; set; }

        public virtual String Fone1_Ddd { get; set; }

        public virtual String Fone1_Numero { get; set; }

        public virtual String Fone2_Ddd { get; set; }

        public virtual String Fone2_Numero { get; set; }

        public virtual String Site { get; set; }

        public virtual String Email { get; set; }

        public virtual String Im { get; set; }

        public virtual String Suframa { get; set; }

        /// <summary>
        /// Both members are Enumerados enums, so an unset value reads as the numeric value 0.
        /// </summary>
        public virtual Enumerados.PerfilSped Perfil_Sped { get; set; }

        public virtual Enumerados.TipoAtividade Tipo_Atividade { get; set; }

        public virtual Boolean Cnpj_Portal { get; set; }
        
        public virtual String Id_CSC { get; set; }

        public virtual String CSC { get; set; }

        /// <summary>
        /// The logo is held as raw bytes, and null means no image.
        /// </summary>
        public virtual Byte[] Imagem_Logo { get; set; }

        public virtual String Nome_Certificado { get; set; }

        /// <summary>
        /// TimeSpan is non-nullable, so unset hours read as 00:00:00 and the start equals the end.
        /// </summary>
        public virtual TimeSpan Hora_Atendimento_Inicio { get; set; }

        public virtual TimeSpan Hora_Atendimento_Fim { get; set; }

        public virtual PES_Pessoa Entidade { get; set; }

        /// <summary>
        /// Null when no change time is recorded.
        /// </summary>
        public virtual DateTime? Data_Hora_Alteracao { get; set; }

        public virtual Boolean Inativa { get; set; }

        public virtual String Validacao_Produto_Portal { get; set; }

        /// <summary>
        /// Falls back to Object.ToString, which is the full type name, when Nome_Fantasia is null
        /// or empty; Razao_Social is never used here.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Nome_Fantasia))
                return Nome_Fantasia;
            else
                return base.ToString();
        }
    }
}
