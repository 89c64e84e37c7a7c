/*
 * Stores an image for an object-in-order link as a path string, as raw bytes, or both; the class
 * does not choose between them.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Entidades.OrdemServico
{
    public class ORS_Objeto_Ordem_Servico_Imagem : IEntidade
    {
        public virtual Int32 Id_Objeto_Ordem_Servico_Imagem { get; set; }
        public virtual ORS_Objeto_Ordem_Servico Objeto_Ordem { get; set; }
        public virtual String Caminho_Imagem { get; set; }
        public virtual Byte[] Imagem_Objeto { get; set; }
    }
}
