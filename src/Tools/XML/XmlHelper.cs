/*
 * Serializes objects to XML and back with XmlSerializer, with overloads for an XmlWriter or
 * XmlReader and for a raw stream. The stream-writing overload sets up an indented writer and hands
 * it to the writer overload.
 */
using System;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Text;

namespace SytaNor.Sms.Tools.XML {
    public static class XmlHelper {
        /// <summary>
        /// XmlSerialize the provided object. 
        /// </summary>
        public static void XmlSerializeObjectToWriter(object obj, XmlWriter xml) {
            if (obj == null) {
                throw new ArgumentNullException("obj");
            }
            if (xml == null) {
                throw new ArgumentNullException("xml");
            }
            // The serializer is built from the object's runtime type, so a derived object is
            // written with its own members, and "" gives the default namespace.
            var serializer = new XmlSerializer(obj.GetType(), "");
            serializer.Serialize(xml, obj);
        }

        public static T XmlDeserializeObjectFromReader<T>(XmlReader reader) where T : class {
            if (reader == null) {
                throw new ArgumentNullException("reader");
            }

            var serializer = new XmlSerializer(typeof(T), "");
            return (T)serializer.Deserialize(reader);
        }

        public static void XmlSerializeObjectToStream(
           object obj, Stream stream, bool includeXmlDeclaration, Encoding encoding) {
            if (obj == null) {
                throw new ArgumentNullException("obj");
            }
            if (stream == null) {
                throw new ArgumentNullException("stream");
            }

            var settings = new XmlWriterSettings();
            settings.Indent = true;
            // A null encoding falls back to UTF-8; with includeXmlDeclaration false, the output
            // starts at the root element.
            settings.Encoding = encoding ?? Encoding.UTF8;
            settings.OmitXmlDeclaration = !includeXmlDeclaration;

            // Disposing the writer flushes it, and the stream itself stays open for the caller.
            using (var xmlWriter = XmlWriter.Create(stream, settings)) {
                XmlSerializeObjectToWriter(obj, xmlWriter);
            }
        }

        public static T XmlDeserializeObjectFromStream<T>(
           Stream stream, Encoding encoding, ConformanceLevel level) {
            if (stream == null) {
                throw new ArgumentNullException("stream");
            }
            if (encoding == null) {
                encoding = Encoding.UTF8;
            }

            var settings = new XmlReaderSettings();
            settings.ConformanceLevel = ConformanceLevel.Auto;
            var serializer = new XmlSerializer(typeof(T), "");


            // The serializer reads straight from the stream at its current position.
            return (T)serializer.Deserialize(stream);

        }
    }

}
