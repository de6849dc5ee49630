namespace SytaNor.Sms
{
  using System;

  /////Delegate
  public delegate void FailExceptionFunc(Exception ex, string detailMessage = null, System.Diagnostics.StackTrace sourceStack = null, string[] trackLines = null, object dlgOwner = null);

  /////Enum
  public enum GuiEnviroment
  {

    /// <summary>
    /// CZ (čeština)
    /// </summary>
    CZ = 0,
    /// <summary>
    /// SK (slovenština)
    /// </summary>
    SK = 1
  }

  /// <summary>
  /// Uses the same values as GuiEnviroment: CZ = 0, SK = 1.
  /// </summary>
  public enum SmsEnviroment
  {
    /// <summary>
    /// CZ (čeština)
    /// </summary>
    CZ = 0,
    /// <summary>
    /// SK (slovenština)
    /// </summary>
    SK = 1
  }  
  
  /// <summary>
  /// Internal mode switch: SendSms = 0 sends messages, ViewSms = 1 shows messages already sent.
  /// </summary>
  internal enum SmsMode
  {
    /// <summary>
    /// Mód pro odesílání SMS
    /// </summary>
    SendSms = 0,
    /// <summary>
    /// Mód pro zobrazení již odeslaných SMS zpráv
    /// </summary>
    ViewSms = 1
  }  

  /// <summary>
  /// NONE = 0 is the default value for a field of this type.
  /// </summary>
  public enum SmsProvider
  {
    /// <summary>
    /// Žádný poskytovatel.
    /// </summary>
    NONE = 0,
    /// <summary>
    /// Konzulta
    /// </summary>
    KONZULTA = 1,
    /// <summary>
    /// O2
    /// </summary>
    O2 = 2
  }  

  internal interface ICustomerDataParent
  {
    TokenController TokenController { get; }
  }

}
