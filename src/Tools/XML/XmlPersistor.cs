/*
 * Wraps one object of type T and moves it to and from XML through XmlHelper's serializer calls.
 * Every save path narrows to SaveToWriter, which writes the DOCTYPE set by SetDocType ahead of the
 * object, and every load path narrows to LoadFromReader, which replaces the held object. The file,
 * stream and string variants build their XmlWriter from CreateWriterSettings, so
 * OmitXmlDeclaration applies to them, though not to a writer a caller hands straight to
 * SaveToWriter. The COM-stream variants buffer all bytes in a MemoryStream first.
 */
namespace SytaNor.Sms.Tools.XML
{
  using System;
  using System.IO;
  using System.Runtime.InteropServices;
  using System.Text;
  using System.Xml;
  using System.Xml.Serialization;

  using ComTypes;

  /// <summary>
  /// Ukládá a načítá objekt typu T jako XML (XmlSerializer).
  /// </summary>
  [ComVisible(false)]
  public class XmlPersistor<T> : IXmlPersist where T : class
  {
    private T _obj;
    private string _docTypeName;
    private string _docTypePubId;
    private string _docTypeSysId;
    private string _docTypeSubset;

    public XmlPersistor(T obj)
    {
      _obj = obj;
    }

    /// <summary>
    /// Vytvoří objekt z XML stringu.
    /// </summary>
    public static T CreateObjectFromXml(String xml)
    {
      // The null object is only a placeholder; FromXml replaces it with the deserialized one
      // before it is returned.
      XmlPersistor<T> persistor = new XmlPersistor<T>(null);
      persistor.FromXml(xml);
      return persistor._obj;
    }

    public Boolean OmitXmlDeclaration { get; set; }

    /// <summary>
    /// The values stay until the next call; a null name turns the DOCTYPE off again, because
    /// SaveToWriter tests only the name.
    /// </summary>
    public void SetDocType(String name, [Optional]String pubid, [Optional]String sysid, [Optional]String subset)
    {
      _docTypeName = name;
      _docTypePubId = pubid;
      _docTypeSysId = sysid;
      _docTypeSubset = subset;
    }

    public void SaveToFile(String filePath, int codePage = 65001)
    {
      using (FileStream stream = File.Create(filePath))
      {
        SaveToStream(stream, Encoding.GetEncoding(codePage));
      }
    }

    public void SaveToComStream(IStream stream, int codePage = 65001)
    {
      using (MemoryStream memory = new MemoryStream())
      {
        SaveToStream(memory, Encoding.GetEncoding(codePage));
        // IStream.Write takes the byte count of the whole buffer; the null pointer means the count
        // actually written is not reported back.
        stream.Write(memory.ToArray(), (int)memory.Length, IntPtr.Zero);
      }
    }

    public void SaveToStream(Stream stream, [Optional]Encoding encoding)
    {
      XmlWriterSettings settings = CreateWriterSettings();
      // Set on the settings because the writer targets a raw Stream; with no encoding given the
      // output is UTF-8.
      settings.Encoding = encoding ?? Encoding.UTF8;
      using (XmlWriter writer = XmlWriter.Create(stream, settings))
      {
        SaveToWriter(writer);
      }
    }

    public void SaveToTextWriter(TextWriter writer)
    {
      // With the StringWriter of ToXml, the declaration, unless omitted, names the StringWriter's
      // UTF-16 encoding rather than the encoding of any later file.
      using (XmlWriter xmlWriter = XmlWriter.Create(writer, CreateWriterSettings()))
      {
        SaveToWriter(xmlWriter);
      }
    }

    public void SaveToWriter(XmlWriter writer)
    {
      if (_docTypeName != null)
      {
        writer.WriteDocType(_docTypeName, _docTypePubId, _docTypeSysId, _docTypeSubset);
      }
      XmlHelper.XmlSerializeObjectToWriter(_obj, writer);
    }

    public String ToXml()
    {
      using (StringWriter writer = new StringWriter())
      {
        SaveToTextWriter(writer);
        return writer.ToString();
      }
    }

    public void LoadFromFile(String filePath, int codePage = 65001)
    {
      LoadFromFile(filePath, Encoding.GetEncoding(codePage));
    }

    public void LoadFromFile(String filePath, [Optional]Encoding encoding)
    {
      using (StreamReader reader = new StreamReader(filePath, encoding ?? Encoding.UTF8))
      {
        LoadFromTextReader(reader);
      }
    }

    public void LoadFromComStream(IStream stream, int codePage = 65001)
    {
      using (MemoryStream memory = new MemoryStream())
      {
        byte[] buffer = new byte[4096];
        // IStream.Read reports the number of bytes read through a pointer, so one native int is
        // allocated for it and freed in finally even when Read throws.
        IntPtr read = Marshal.AllocCoTaskMem(sizeof(int));
        try
        {
          // The stream is read to its end; a read of no bytes ends it.
          while (true)
          {
            // A read may return fewer bytes than the buffer holds, so only count bytes are copied
            // each time.
            stream.Read(buffer, buffer.Length, read);
            int count = Marshal.ReadInt32(read);
            if (count <= 0)
              break;
            memory.Write(buffer, 0, count);
          }
        }
        finally
        {
          Marshal.FreeCoTaskMem(read);
        }
        // Rewinding is needed because the writes left the position at the end of the buffered
        // data.
        memory.Position = 0;
        LoadFromStream(memory, Encoding.GetEncoding(codePage));
      }
    }

    public void LoadFromStream(Stream stream, [Optional]Encoding encoding)
    {
      // This StreamReader also detects a byte-order mark, which then takes precedence over the
      // given encoding.
      using (StreamReader reader = new StreamReader(stream, encoding ?? Encoding.UTF8))
      {
        LoadFromTextReader(reader);
      }
    }

    public void LoadFromTextReader(TextReader reader)
    {
      XmlReaderSettings settings = new XmlReaderSettings();
      // Ignore lets a document that begins with a DOCTYPE, as SaveToWriter can write, load without
      // the DTD being processed; the reader's default setting would throw on it instead.
      settings.DtdProcessing = DtdProcessing.Ignore;
      using (XmlReader xmlReader = XmlReader.Create(reader, settings))
      {
        LoadFromReader(xmlReader);
      }
    }

    public void LoadFromReader(XmlReader reader)
    {
      // The object passed to the constructor is replaced and no longer held.
      _obj = XmlHelper.XmlDeserializeObjectFromReader<T>(reader);
    }

    public void FromXml(String xml)
    {
      using (StringReader reader = new StringReader(xml))
      {
        LoadFromTextReader(reader);
      }
    }

    private XmlWriterSettings CreateWriterSettings()
    {
      XmlWriterSettings settings = new XmlWriterSettings();
      settings.OmitXmlDeclaration = OmitXmlDeclaration;
      return settings;
    }
  }
}
