using System;
using System.IO;
using System.Management;
using System.Text;

namespace TorreZa
{
    /// <summary>
    /// Identificador do equipamento (hardware) em que o aplicativo executa, usado no licenciamento.
    /// No Windows vem do WMI (processador e placa-mãe); onde o WMI não existe (Linux/Mono)
    /// vem do machine-id do sistema.
    /// </summary>
    public class GetComputerId
    {
        private static readonly string[] ArquivosMachineId = { "/etc/machine-id", "/var/lib/dbus/machine-id" };

        /// <summary>
        /// Retorna o id do equipamento, ou null se não for possível identificá-lo.
        /// </summary>
        public string GetId()
        {
            // Every NT-based Windows takes the WMI path, and the machine-id files are never read
            // there.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                return IdWmi();

            // Files are tried in order. A blank file falls through to the next one, and null is
            // returned when none yields text.
            foreach (string arquivo in ArquivosMachineId)
            {
                if (File.Exists(arquivo))
                {
                    string id = File.ReadAllText(arquivo).Trim();
                    if (id != "")
                        return id;
                }
            }
            return null;
        }

        private static string IdWmi()
        {
            // Processor id and board serial are joined with no separator. Either part may be
            // empty, and null is returned only when both are.
            StringBuilder id = new StringBuilder();
            id.Append(ValorWmi("Win32_Processor", "ProcessorId"));
            id.Append(ValorWmi("Win32_BaseBoard", "SerialNumber"));
            return id.Length > 0 ? id.ToString() : null;
        }

        private static string ValorWmi(string classe, string propriedade)
        {
            using (ManagementObjectSearcher pesquisa = new ManagementObjectSearcher("SELECT " + propriedade + " FROM " + classe))
            {
                // The first instance with a non-null value wins, so on a multi-socket machine only
                // one processor contributes.
                foreach (ManagementObject item in pesquisa.Get())
                {
                    object valor = item[propriedade];
                    if (valor != null)
                        return valor.ToString().Trim();
                }
            }
            return "";
        }
    }
}
