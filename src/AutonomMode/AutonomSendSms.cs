/*
 * Sends a batch of SMS messages in the background and reports which ones went out. The caller
 * assigns SytaNorMain first, which also sets UserConfiguration, and may set DlgOwnerHandle.
 * Assigning MessagesCollectionXml then saves each incoming DataItem to the database queue, stamped
 * with the timestamp taken in the constructor. Run may first load scheduled EB virtual messages,
 * then reloads the queue rows that carry that timestamp, keeps those with a valid mobile number
 * and sends them, collecting the results in autonomSmsSended. Reading MessagesCollectionXml after
 * Run returns the sent messages as XML.
 */
namespace SytaNor.Sms.AutonomMode
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Xml;

  using SendSms;
  using Configuration;
  using Tools;
  using Persistor;

  /// <summary>
  /// Třída zajišťující autonomní odesílání smsek pro daný produkt a ambulanci.
  /// </summary>  
  internal class AutonomSendSms
  {
    #region Constructors 

    public AutonomSendSms()
    {
      // Each MessageSms built in the setter receives this same value, and loadAutonomSms filters
      // the queue on it, so Run reloads only the rows this instance queued.
      this.autonomModeDT = DateTime.Now;
      this.autonomSmsFronta = new List<MessageSms>();
      this.autonomEBVirtualSmsFronta = new List<MessageSms>();
      this.autonomSmsSended = new List<MessageSms>();      
    }

    #endregion

    #region Properties

    /// <summary>
    /// Set whenever SytaNorMain is assigned, so it follows that object's configuration unless
    /// overwritten later.
    /// </summary>
    internal XmlConfigurationUser UserConfiguration { get; set; }    

    /// <summary>
    /// SytaNorMain
    /// </summary>
    internal SytaNorMain SytaNorMain
    {
      get { return this.sytaNorMain; }
      set 
      {
        this.sytaNorMain = value;
        // Both value and value.ConfigurationUser are dereferenced here, so both must be non-null
        // at assignment.
        this.UserConfiguration = value.ConfigurationUser.Configuration;
      }
    }
    
    /// <summary>
    /// Handle okna vlastníka dialogů.
    /// </summary>
    internal int DlgOwnerHandle
    {
      // Write-only; sendSms wraps it in an IntPtr as the owner window of the send dialogs, and it
      // stays 0 if never set.
      set { this.dlgOwnerHandle = value; }
    }

    /// <summary>
    /// Nastavení kolekce sms.
    /// </summary>
    internal XmlDocument MessagesCollectionXml
    {
      // Builds a fresh document on every read: a declaration, root Sms, DataArray, and one child
      // per sent message. Before Run, or when nothing was sent, DataArray is empty.
      get 
      {
        TraceHelper.WriteLine(this, "+", "get_MessagesCollectionXml");

        XmlDocument outCollection = new XmlDocument();

        XmlNode xnodeDecl = outCollection.CreateNode(XmlNodeType.XmlDeclaration, String.Empty, String.Empty);
        outCollection.AppendChild(xnodeDecl);

        XmlNode xnodeSmsCollection = outCollection.CreateNode(XmlNodeType.Element, "Sms", String.Empty);
        outCollection.AppendChild(xnodeSmsCollection);

        XmlNode xnodeDataArray = outCollection.CreateNode(XmlNodeType.Element, "DataArray", String.Empty);
        xnodeSmsCollection.AppendChild(xnodeDataArray);

        foreach (MessageSms mess in this.autonomSmsSended)
        {
          XmlNode xnodeMess = mess.CreateXmlNode(outCollection);
          xnodeDataArray.AppendChild(xnodeMess);
        }        

        TraceHelper.WriteLine(this, "-", "get_MessagesCollectionXml");
        return outCollection;
      }

      set 
      {
        TraceHelper.WriteLine(this, "+", "set_MessagesCollectionXml");
        
        // The checks run in this order, so the error names the first missing prerequisite:
        // database, then configuration, then login.
        if (this.SytaNorMain.SytaNorSQL == null)
          throw new InvalidOperationException(Localizer.Exception("INVALIDOPERATION_BEFORE_OPEN_DB", "MessagesCollectionXml"));

        if (this.SytaNorMain.ConfigurationUser == null)
          throw new InvalidOperationException(Localizer.Exception("INVALIDOPERATION_BEFORE_LOAD_CONF", "MessagesCollectionXml"));

        if (String.IsNullOrEmpty(this.SytaNorMain.ConfigurationUser.Configuration.Login))
          throw new InvalidOperationException(Localizer.Exception("INVALIDOPERATION_BEFORE_LOGINNAME", "MessagesCollectionXml"));

        // The caller's document is kept by reference, and the missing Sms or DataArray elements
        // below are added to it in place.
        this.xmlSmsCollectionIn = value;

        XmlNode xnodeSmsCollection = this.xmlSmsCollectionIn.SelectSingleNode("/Sms");
        if (xnodeSmsCollection == null)
        {
          xnodeSmsCollection = this.xmlSmsCollectionIn.CreateNode(XmlNodeType.Element, "Sms", String.Empty);
          this.xmlSmsCollectionIn.AppendChild(xnodeSmsCollection);
        }

        XmlNode xnodecheckEBVirtualSmsCollection = this.xmlSmsCollectionIn.SelectSingleNode("/Sms/EBVirtualSms");
        if (xnodecheckEBVirtualSmsCollection != null)
        {
          XmlAttribute attCheck = xnodecheckEBVirtualSmsCollection.Attributes["Check"];
          // A missing or blank Check attribute leaves checkEBVirtualSms unchanged.
          // Convert.ToBoolean accepts only "true" or "false", in any letter case, and throws
          // FormatException for any other text.
          if ((attCheck != null) && (!String.IsNullOrEmpty(attCheck.Value.Trim())))
          {
            this.checkEBVirtualSms = Convert.ToBoolean(attCheck.Value.Trim());
          }
        }

        XmlNode xnodeDataArray = this.xmlSmsCollectionIn.SelectSingleNode("/Sms/DataArray");
        if (xnodeDataArray == null)
        {
          xnodeDataArray = this.xmlSmsCollectionIn.CreateNode(XmlNodeType.Element, "DataArray", String.Empty);
          xnodeSmsCollection.AppendChild(xnodeDataArray);
        }

        /////////Uložím data z XML do fronty v DB
        TraceHelper.WriteLine(this, String.Empty, "set_MessagesCollectionXml", "ulozim data z XML do db fronta");
        // Each DataItem is cast to XmlElement. When the persistor is not ready, the message is
        // still constructed but never stored.
        foreach (XmlNode xnode in this.xmlSmsCollectionIn.SelectNodes("/Sms/DataArray/DataItem"))
        {
          MessageSms mess = new MessageSms((XmlElement)xnode, CommonSms.SmsTypeEnum.Common, this.SytaNorMain.ConfigurationUser, this.autonomModeDT);
          if (this.SytaNorMain.GetPersistorIsReady())
            this.SytaNorMain.GetPersistor().SaveToFronta(mess
                                                          , SytaNorMain.ConfigurationUser.Configuration.Login
                                                          , SytaNorMain.ConfigurationProduct.IdProduct.Trim().ToUpper()
                                                          , SytaNorMain.ConfigurationProduct.IdDatabase
                                                          , SytaNorMain.ConfigurationProduct.IdAmbulance.Trim().ToUpper());
        }
        
        TraceHelper.WriteLine(this, "-", "set_MessagesCollectionXml");
      }
    }    
    
    #endregion

    #region Internal methods

    /// <summary>
    /// Order matters: EB virtual messages are loaded first, then the queue is reloaded, then
    /// sendSms sends both lists.
    /// </summary>
    internal void Run()
    {
      ///Musí se nejdříve zpracovat EBVirtual sms 
      if (this.checkEBVirtualSms)
        this.loadEBVirtualSms();

      loadAutonomSms();
      sendSms(); 
    }
    #endregion

    #region Private Methodss    

    private void loadEBVirtualSms()
    {
      TraceHelper.WriteLine(this, "+", "loadEBVirtualSms");

      this.autonomEBVirtualSmsFronta.Clear();

      Int32 sendSmsCount = 0;
      // Both date arguments are the current time. If the call returns null, the list stays empty
      // after the Clear above.
      List<MessageSms> sendSmsList = this.sytaNorMain.GetSchedulledMessages(out sendSmsCount, true, DateTime.Now, DateTime.Now, true);
      if (sendSmsList != null)
        this.autonomEBVirtualSmsFronta = sendSmsList;

      TraceHelper.WriteLine(this, "-", ("loadEBVirtualSms|Count:" + this.autonomEBVirtualSmsFronta.Count().ToString()));
    }

    private void loadAutonomSms()
    {
      TraceHelper.WriteLine(this, "+", "loadAutonomSms");

      if (sytaNorMain.GetPersistorIsReady())
      {
        try
        {
          List<IFilter> filters = new List<IFilter>();
          // The match is an exact equality on autonomModeDT, so rows queued by another instance
          // are not picked up.
          filters.Add(new SqlFilter(SytaNorSQL.EnumFronta.autonommodedt.ToString(), OperatorEnum.Equal, this.autonomModeDT, false));

          // Once cleared, the list stays empty if LoadDataFromFronta throws. If the persistor is
          // not ready, this block is skipped and the earlier contents remain.
          this.autonomSmsFronta.Clear();

          this.autonomSmsFronta = sytaNorMain.GetPersistor().LoadDataFromFronta
              (sytaNorMain.ConfigurationUser.Configuration.Login
               , sytaNorMain.ConfigurationProduct.IdProduct.Trim().ToUpper()
               , sytaNorMain.ConfigurationProduct.IdDatabase
               , sytaNorMain.ConfigurationProduct.IdAmbulance.Trim().ToUpper()
               , filters.ToArray()
               , sytaNorMain.ConfigurationUser.Configuration.Footer ?? String.Empty
               , sytaNorMain.ConfigurationUser.Configuration.DiacriticsSupported);
        }
        catch (Exception ex)
        {
          // The exception is reported and traced but not rethrown, so Run still goes on to
          // sendSms.
          cgm.lib.CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new System.Diagnostics.StackTrace(true), null, null);
          TraceHelper.WriteLine(this, "x", "loadAutonomSms", ex);
        }
      }

      TraceHelper.WriteLine(this, "-", ("loadAutonomSms|Count:" + this.autonomSmsFronta.Count().ToString()));
    }

    
    private void sendSms()
    {
      TraceHelper.WriteLine(this, "+", "sendSms");

      try
      {

        //////////////////////    INTERNI VIRTUAL SMS    //////////////
        if (this.autonomEBVirtualSmsFronta.Count > 0)
        {
          // The limit is all-or-nothing: with MaxAutonomSms 10, eleven EB virtual messages are all
          // skipped, while ten are all sent.
          if (this.autonomEBVirtualSmsFronta.Count > this.SytaNorMain.ConfigurationUser.MaxAutonomSms)
            TraceHelper.WriteLine(this, String.Empty, "sendSms", "EB virtuální sms nelze automaticky odeslat. Byl překročen jejich maximální povolený počet pro odeslání na pozadí.");
          else
          {
            List<MessageSms> messList = new List<MessageSms>();
            foreach (MessageSms mess in this.autonomEBVirtualSmsFronta)
            {
              // Messages whose mobile number fails validation, which depends on the product's
              // roaming setting, are dropped without a trace entry.
              if (mess.MobbileTermIsValid(this.sytaNorMain.ConfigurationProduct.RoamingEnabled))
                messList.Add(mess);
            }

            // The results are appended rather than replacing earlier ones, so autonomSmsSended
            // grows across repeated Run calls.
            foreach (MessageSms messSended in MessagesSender.Send(new IntPtr(this.dlgOwnerHandle), this.sytaNorMain, messList, true))
            {
              this.autonomSmsSended.Add(messSended);
            }
          }
        }

        //////////////////////    ODCHOZI SMS    //////////////
        if (this.autonomSmsFronta.Count > 0)
        {
          // Unlike the EB virtual batch, the regular queue has no MaxAutonomSms limit.
          List<MessageSms> messList = new List<MessageSms>();
          foreach (MessageSms mess in this.autonomSmsFronta)
          {
            if (mess.MobbileTermIsValid(this.sytaNorMain.ConfigurationProduct.RoamingEnabled))
              messList.Add(mess);
          }

          foreach (MessageSms messSended in MessagesSender.Send(new IntPtr(this.dlgOwnerHandle), this.sytaNorMain, messList, true))
          {
            this.autonomSmsSended.Add(messSended);
          }
        }

      }
      catch (Exception ex)
      {
        // A failure while sending the EB virtual batch also skips the regular queue, because both
        // share this one try block.
        cgm.lib.CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new System.Diagnostics.StackTrace(true), null, null);
        TraceHelper.WriteLine(this, "x", "sendSms", ex);
      }

      TraceHelper.WriteLine(this, "-", "sendSms");
    }
    
    #endregion    

    #region Private data
    
    private DateTime autonomModeDT;
    private int dlgOwnerHandle;
    private SytaNorMain sytaNorMain;
    private List<MessageSms> autonomSmsFronta;
    private List<MessageSms> autonomEBVirtualSmsFronta;
    private List<MessageSms> autonomSmsSended;
    private XmlDocument xmlSmsCollectionIn;
    /// <summary>
    /// False by default, and set only by the MessagesCollectionXml setter, so Run loads EB virtual
    /// messages only when the incoming XML enabled them.
    /// </summary>
    private Boolean checkEBVirtualSms;
    
    #endregion

  }
}
