using System;
using System.IO;
using System.Reflection;

namespace LorbeDex
{
    public static class FileLogPelvotia
    {
        private static string _arquivo
        {
            get
            {
                string origem = AppDomain.CurrentDomain.BaseDirectory + @"\Logs\";
                string nomeSistema = Assembly.GetExecutingAssembly().GetName().Name;
                nomeSistema = nomeSistema.Split('.')[0];
                if (!Directory.Exists(origem))
                    Directory.CreateDirectory(origem);

                return origem + nomeSistema + "_" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            }
        }
        
        public static void GravarLog(Exception exp, string msg, string arquivo)
        {
            StreamWriter sw = new StreamWriter(arquivo, true);
            sw.WriteLine(string.Format("Log: {0}", DateTime.Now.ToString()));
            sw.WriteLine("----------------------------------------------------------------");
            sw.WriteLine(msg);
            sw.WriteLine(exp.Message);
            if (exp.InnerException != null) sw.WriteLine(exp.InnerException.Message);
            sw.WriteLine(exp.StackTrace);
            sw.WriteLine("-------------------------------//-------------------------------");
            sw.Close();
        }

        public static void GravarLog(Exception exp, string msg)
        {
            StreamWriter sw = new StreamWriter(_arquivo, true);
            sw.WriteLine(string.Format("Log: {0}", DateTime.Now.ToString()));
            sw.WriteLine("----------------------------------------------------------------");
            sw.WriteLine(msg);
            sw.WriteLine(exp.Message);
            if (exp.InnerException != null) sw.WriteLine(exp.InnerException.Message);
            sw.WriteLine(exp.StackTrace);
            sw.WriteLine("-------------------------------//-------------------------------");
            sw.Close();
        }

        public static void GravarLog(string msg)
        {
            StreamWriter sw = new StreamWriter(_arquivo, true);
            sw.WriteLine(string.Format("Log: {0}", DateTime.Now.ToString()));
            sw.WriteLine("----------------------------------------------------------------");
            sw.WriteLine(msg);
            sw.WriteLine("-------------------------------//-------------------------------");
            sw.Close();
        }
    }
}
