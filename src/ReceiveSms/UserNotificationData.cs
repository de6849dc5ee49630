using System;


namespace SytaNor.Sms.ReceiveSms
{
  /// <summary>
  /// Record pro předání parametrů do UI thread-u pro UserNotify
  /// </summary>
  internal struct UserNotificationData
  {
    /// <summary>
    /// HandleOwner dialogoveho okna
    /// </summary>   
    internal Int32 DlgOwnerHandle;
    /// <summary>
    /// Id uživatele
    /// </summary>   
    internal Int32 IdUser;
    /// <summary>
    /// Jmeno uzivatele
    /// </summary>
    internal String NameUser;
  }
}
