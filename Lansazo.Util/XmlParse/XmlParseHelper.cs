/*
 * Reads and writes one object of type T as an XML file with XmlSerializer, creating a new
 * serializer on each call. Any reference type is accepted; ISerializavel is not required by the
 * generic constraint. Errors from either direction are wrapped in XmlParseHelperException, with
 * the file path in the message.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Lansazo.Util.XmlParse
{
    /// <summary>
    /// Marca as classes gravadas em arquivo XML pelo XmlParseHelper
    /// </summary>
    public interface ISerializavel
    {
    }

    public class XmlParseHelperException : Exception
    {
        /// <summary>
        /// The original error stays available as InnerException.
        /// </summary>
        public XmlParseHelperException(string mensagem, Exception erro) : base(mensagem, erro)
        {
        }
    }

    /// <summary>
    /// Lê e grava um objeto em arquivo XML (XmlSerializer)
    /// </summary>
    public class XmlParseHelper<T> where T : class
    {
        public T LoadData(string path)
        {
            // A missing file returns null rather than throwing, so callers must handle null as "no
            // data saved yet".
            if (!File.Exists(path))
                return null;

            try
            {
                using (StreamReader sr = new StreamReader(path))
                    return (T)new XmlSerializer(typeof(T)).Deserialize(sr);
            }
            catch (Exception ex)
            {
                // Deserialize errors and I/O errors are both wrapped here, and the cause is kept
                // as InnerException.
                throw new XmlParseHelperException("Erro ao ler o arquivo " + path, ex);
            }
        }

        public void SaveData(string path, T obj)
        {
            try
            {
                // Passing false overwrites any existing file; the file is truncated on open, so a
                // failure during Serialize can leave it partly written.
                using (StreamWriter sw = new StreamWriter(path, false))
                    new XmlSerializer(typeof(T)).Serialize(sw, obj);
            }
            catch (Exception ex)
            {
                throw new XmlParseHelperException("Erro ao gravar o arquivo " + path, ex);
            }
        }
    }
}
