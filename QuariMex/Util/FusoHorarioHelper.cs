using System;

namespace QuariMex.Util
{
    public static class FusoHorarioHelper
    {
        /// <summary>
        /// Deslocamento UTC da hora local no formato das datas da NF-e ("-03:00").
        /// </summary>
        public static string RetornaUTC()
        {
            // Uses the offset at the current moment, so daylight saving time is reflected.
            TimeSpan deslocamento = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
            // Duration drops the sign, so it comes from the prefix. -3 h gives "-03:00" and zero
            // gives "+00:00".
            return string.Format("{0}{1:hh\\:mm}", deslocamento < TimeSpan.Zero ? "-" : "+", deslocamento.Duration());
        }
    }
}
