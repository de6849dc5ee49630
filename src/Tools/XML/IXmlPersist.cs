namespace SytaNor.Sms.Tools.XML
{
  using System;
  using System.Text;
  using System.IO;
  using System.Xml;
  using System.Runtime.InteropServices;

  using ComTypes;

  /// <summary>
  /// Rozhraní pro ukláání a načítání z jiných zdrojů
  /// </summary>
  [ComVisible(false)]
  public interface IXmlPersist
  {
    /// <summary>
    /// Příznak označení Xml deklarace atributu do výsledného XML stringu.
    /// </summary>
    [DispId(1)]
    Boolean OmitXmlDeclaration { get; set; }

    /// <summary>
    /// Nastavuje DOCTYPE deklaraci do XML.
    /// </summary>
    /// <param name="name">Jméno</param>
    /// <param name="pubid">Publikace identifikátoru</param>
    /// <param name="sysid">Systém identifikátoru</param>
    /// <param name="subset">Podmnožina</param>
    void SetDocType(String name, [Optional]String pubid, [Optional]String sysid, [Optional]String subset);

    /// <summary>
    /// Save to file 
    /// </summary>
    /// <param name="filePath">Cesta</param>
    /// <param name="codePage">Char-code package</param>
    void SaveToFile(String filePath, int codePage = 65001);

    /// <summary>
    /// Save to com stream 
    /// </summary>
    /// <param name="stream">Rozhraní pro com stream</param>
    /// <param name="codePage">Char-code package</param>
    void SaveToComStream(IStream stream, int codePage = 65001);

    /// <summary>
    /// Save to stream 
    /// </summary>
    /// <param name="stream">System.IO.Stream</param>
    /// <param name="encoding">Encoding</param>
    void SaveToStream(System.IO.Stream stream, [Optional]System.Text.Encoding encoding);

    /// <summary>
    /// Save to text writer 
    /// </summary>
    /// <param name="writer">Text writer</param>
    void SaveToTextWriter(System.IO.TextWriter writer);

    /// <summary>
    /// Save to XmlWriter 
    /// </summary>
    /// <param name="writer">XmlWriter</param>
    [ComVisible(false)]
    void SaveToWriter(System.Xml.XmlWriter writer);

    /// <summary>
    /// Metoda pro uložení do XML stringu
    /// </summary>
    /// <returns>XML string</returns>
    String ToXml();

    /// <summary>
    /// Načítá ze souboru
    /// </summary>
    /// <param name="filePath">Cesta</param>
    /// <param name="codePage">Char-code package</param>
    void LoadFromFile(String filePath, int codePage = 65001);
    
    /// <summary>
    /// Načítá z filepath
    /// </summary>
    /// <param name="filePath">Cesta</param>
    /// <param name="encoding">Encoding</param>
    [ComVisible(false)]
    void LoadFromFile(String filePath, [Optional]Encoding encoding);
    
    /// <summary>
    /// Načítá z com streamu
    /// </summary>
    /// <param name="stream">Rozhraní pro com stream</param>
    /// <param name="codePage">Char-code package</param>
    void LoadFromComStream(IStream stream, int codePage = 65001);

    /// <summary>
    /// Načítá z .Net stearmu
    /// </summary>
    /// <param name="stream">System.IO.Stream</param>
    /// <param name="encoding">Encoding</param>
    void LoadFromStream(System.IO.Stream stream, [Optional]System.Text.Encoding encoding);

    /// <summary>
    /// Načítá z Text readeru 
    /// </summary>
    /// <param name="reader">Text reader</param>
    void LoadFromTextReader(System.IO.TextReader reader);

    /// <summary>
    /// Načítá z XmlReaderu
    /// </summary>
    /// <param name="reader">Xml reader</param>
    [ComVisible(false)]
    void LoadFromReader(System.Xml.XmlReader reader);

    /// <summary>
    /// Metoda pro načítání z XML stringu
    /// </summary>
    /// <param name="xml">XML string</param>
    void FromXml(String xml);
  }
}
