/*
 * Formats trace lines for the application and writes them through System.Diagnostics.Trace when
 * the eMesssage switch is enabled. The four-argument string overload builds and writes the line.
 * The overloads taking an exception, a stream or an XML document turn their argument into text and
 * pass it on as data, and the three-argument overload passes empty data. WriteXmlNoPassword logs a
 * copy of the document with the contents of password elements replaced by an asterisk.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Xml;

namespace SytaNor.Sms.Tools {

    /// <summary>
    /// Pomocný nástroj pro psaní do Trace
    /// </summary>
    public static class TraceHelper {

        /// <summary>
        /// The third argument is the default value, so logging is on unless configuration switches
        /// it off.
        /// </summary>
        static BooleanSwitch ssIntf = new BooleanSwitch("eMesssage", "Protokoluje sytaNor", "1");
        
        /// <summary>
        /// Output format: [SytaNor]|type name without the SytaNor.Sms. prefix|ISO local
        /// time|sign+message, then |data only when data is non-empty. A null holder shows as ???.
        /// </summary>
        public static void WriteLine(object holder, string sign, string message, string data) {
            // Only this overload checks the switch. The other overloads still build their text
            // when logging is off, and the stream overload still reads its stream.
            if (ssIntf.Enabled) {
                StringBuilder cas = new StringBuilder();
                cas.Append("[SytaNor]"); cas.Append("|");
                string nazev = "???";
                if (holder != null) {
                    nazev = holder.GetType().ToString();
                }
                if (nazev.StartsWith("SytaNor.Sms.")) {
                    nazev = nazev.Substring("SytaNor.Sms.".Length);
                }
                
                cas.Append(nazev); cas.Append("|");
                cas.Append(DateTime.Now.ToString("s")); cas.Append("|");
                cas.Append(sign); cas.Append(message);
                if (!string.IsNullOrEmpty(data)) {
                    cas.Append("|"); cas.Append(data);
                }

                Trace.WriteLine(cas.ToString());
            }
        }

        /// <summary>
        /// Each inner exception is logged as its own line through a recursive call, with
        /// "|InnerException" appended once per level, so the second-level inner exception appears
        /// under message|InnerException|InnerException.
        /// </summary>
        public static void WriteLine(object holder, string sign, string message, Exception e) {
            if (e == null) {
                WriteLine(holder, sign, message, "Není předána exception");
                return;
            }
            StringBuilder data = new StringBuilder();
            data.Append(e.GetType().ToString()); data.Append("|");
            data.Append(e.Message); data.Append("|");
            if (e.StackTrace != null) {
                data.Append(e.StackTrace.Trim());
            }
            WriteLine(holder, sign, message, data.ToString());
            if (e.InnerException != null) {
                Tools.TraceHelper.WriteLine(holder, sign, message + "|InnerException", e.InnerException);
            }
        }

        public static void WriteLine(object holder, string sign, string message, System.IO.Stream data) {
            string m = "";
            // The stream must be seekable. It is rewound before reading and again afterwards, so
            // the caller finds it at its start, and its whole content is decoded as UTF-8.
            data.Seek(0, System.IO.SeekOrigin.Begin);
            byte[] b = new byte[data.Length];
            if (data.Length >= int.MaxValue) {
                m = Localizer.Name("MANY_TO_LONG_FOR_LOG", "stream");
            } else {
                data.Read(b, 0, (int)data.Length);
                m = Encoding.UTF8.GetString(b);
            }
            data.Seek(0, System.IO.SeekOrigin.Begin);
            Tools.TraceHelper.WriteLine(holder, sign, message, m);
        }

        public static void WriteXmlNoPassword(object holder, string sign, string message, XmlDocument data) {
            // Masking works on a serialized and reloaded copy, so the caller's document is not
            // changed.
            XmlDocument copyOfData = new XmlDocument();
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream()) {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = false;
                settings.Encoding = new UTF8Encoding(true);

                using (XmlWriter writer = XmlWriter.Create(stream, settings)) {
                    data.WriteTo(writer);
                }
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                copyOfData.Load(stream);


                // Element names are matched in any namespace, but only in these three casings;
                // attributes are not masked.
                foreach (var item in copyOfData.SelectNodes("//*[local-name()='Password']")) {
                    (item as XmlNode).InnerText = "*";
                }
                foreach (var item in copyOfData.SelectNodes("//*[local-name()='password']")) {
                    (item as XmlNode).InnerText = "*";
                }
                foreach (var item in copyOfData.SelectNodes("//*[local-name()='PASSWORD']")) {
                    (item as XmlNode).InnerText = "*";
                }
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                // Truncating before the second write keeps bytes of the longer unmasked XML from
                // trailing after the masked text.
                stream.SetLength(0);
                using (XmlWriter writer = XmlWriter.Create(stream, settings)) {
                    copyOfData.WriteTo(writer);
                }
                string logData = "";
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                byte[] b = new byte[stream.Length];
                if (stream.Length >= int.MaxValue) {
                    logData = Localizer.Name("MANY_TO_LONG_FOR_LOG", "xml");
                } else {
                    stream.Read(b, 0, (int)stream.Length);
                    logData = System.Text.Encoding.UTF8.GetString(b);
                }

                Tools.TraceHelper.WriteLine(holder, sign, message, logData);
            }
        }

        public static void WriteLine(object holder, string sign, string message) {
            WriteLine(holder, sign, message, "");
        }
    }
}
