/*
 * Holds system-wide settings in a single class keyed by a short Chave. They cover the mail server,
 * PDV mode, central server connection and sync state, the TEF server, Labeltec and Reportec
 * databases, a reduced product code range and multistore sync. The rest are scale label options,
 * pre-sale and order flags, the label printer, system validity, backup and XML saving.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Sistema
{
    public class SIS_Parametros_Gerais_Sistema : IEntidade
    {
        public virtual short Chave { get; set; }
        public virtual string Host_Servidor_Email { get; set; }
        /// <summary>
        /// Nullable&lt;T&gt; is the same as T?. Most settings use it, so an unset value reads as
        /// null, while the two backup flags are plain bool and default to false.
        /// </summary>
        public virtual Nullable<int> Porta_Servidor_Email { get; set; }
        public virtual string Conta_Autenticacao_Servidor_Email { get; set; }
        public virtual string Senha_Autenticacao_Servidor_Email { get; set; }
        public virtual Nullable<short> Modo_Operacao_Pdv { get; set; }
        public virtual string Host_Servidor_Central { get; set; }
        public virtual string Database_Servidor_Central { get; set; }
        public virtual string Usuario_Servidor_Central { get; set; }
        public virtual string Senha_Servidor_Central { get; set; }
        /// <summary>
        /// Central and multistore syncs each keep their own last-sync date and situation.
        /// </summary>
        public virtual Nullable<DateTime> Data_Ultima_Sincronizacao { get; set; }
        public virtual Nullable<short> Situacao_Sincronizacao { get; set; }
        public virtual Nullable<short> Situacao_Link_Remoto { get; set; }
        public virtual Nullable<int> Porta_Servidor_Central { get; set; }
        public virtual string Caminho_Itec_Remoting { get; set; }
        public virtual string Host_Servidor_Tef { get; set; }
        public virtual Nullable<int> Porta_Servidor_Tef { get; set; }
        public virtual string Database_Labeltec { get; set; }
        public virtual string Usuario_Labeltec { get; set; }
        public virtual string Senha_Labeltec { get; set; }
        public virtual string Database_Reportec { get; set; }
        public virtual string Usuario_Reportec { get; set; }
        public virtual string Senha_Reportec { get; set; }
        /// <summary>
        /// The start and end of the reduced code range are separate nullable ints, and either may
        /// be null on its own.
        /// </summary>
        public virtual Nullable<int> Range_Produtos_Reduzidos_Inicial { get; set; }
        public virtual Nullable<int> Range_Produtos_Reduzidos_Final { get; set; }
        public virtual Nullable<DateTime> Data_Ultima_Sincronizacao_Multiloja { get; set; }
        public virtual Nullable<short> Situacao_Sincronizacao_Multiloja { get; set; }
        public virtual Nullable<bool> Operacao_Multiloja { get; set; }
        public virtual Nullable<bool> Autenticacao_Segura_Email { get; set; }
        public virtual Nullable<short> Identificador_Produto_Pesavel { get; set; }
        public virtual Nullable<short> Caracteres_Codigo_Produto_Balanca { get; set; }
        public virtual Nullable<short> Tipo_Informacao_Etiqueta_Balanca { get; set; }
        public virtual string Hash_Md5_Paf_Ecf { get; set; }
        public virtual Nullable<bool> Pre_Venda_Ativo { get; set; }
        public virtual Nullable<bool> Pedido_Venda_Ativo { get; set; }
        public virtual string Porta_Imporessora_Etiqueta { get; set; }
        public virtual string Lauoyt_Etiqueta_Padrao { get; set; }
        public virtual Nullable<DateTime> Data_Validade_Sistema { get; set; }
        public virtual string Contrasenha_Portal { get; set; }
        public virtual Nullable<bool> Integra_Modamix { get; set; }
        public virtual bool Solicitar_Backup_Ao_Fechar { get; set; }
        public virtual bool Executar_Backup_Ao_Fechar { get; set; }
        public virtual string Caminho_Padrao_Backup { get; set; }
        /// <summary>
        /// Tipo_Salvamento_Xml is a short, not an enum, so its possible values are not named in
        /// this class.
        /// </summary>
        public virtual Nullable<short> Tipo_Salvamento_Xml { get; set; }
        public virtual string Caminho_Pasta_Xml { get; set; }
    }
}
