using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using SefazLocal;
using SelreNex.Dominio.Util;

namespace Testes.QuariMexNFSe
{
    /// <summary>
    /// Stand-in dos web services (SefazLocal) no processo dos testes, com a Transmissao apontada para ele,
    /// e o certificado de teste que assina os pedidos.
    /// </summary>
    public static class ServicosLocais
    {
        private static ServidorSefaz _servidor;
        private static X509Certificate2 _certificado;

        public static X509Certificate2 Preparar()
        {
            lock (typeof(ServicosLocais))
            {
                if (_servidor == null)
                {
                    _servidor = new ServidorSefaz();
                    string dir = AppDomain.CurrentDomain.BaseDirectory;
                    while (!File.Exists(Path.Combine(dir, "tests", "QuariMexNFe", "certificado_teste.pfx")))
                        dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
                    _certificado = new X509Certificate2(Path.Combine(dir, "tests", "QuariMexNFe", "certificado_teste.pfx"), "teste123", X509KeyStorageFlags.Exportable);
                }
                // outro teste pode ter trocado ou limpado o endereço
                Environment.SetEnvironmentVariable(Transmissao.CHAVE_URL_BASE, _servidor.Endereco);
                return _certificado;
            }
        }
    }
}
