/*
 * Carries an unexpected error of the SMS receiver with a detail text and the stack captured where
 * it was caught. ReportFailException falls back to its own error display only while Handled stays
 * false.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace SytaNor.Sms.ReceiveSms
{
  /// <summary>
  /// Neočekávaná chyba přijímače SMS. Kdo ji zpracuje sám, nastaví Handled.
  /// </summary>
  public class FailExceptionEventArgs : HandledEventArgs
  {
    public FailExceptionEventArgs(Exception exception, string detailMessage, StackTrace sourceStack)
    {
      this.Exception = exception;
      this.DetailMessage = detailMessage;
      this.SourceStack = sourceStack;
    }

    public Exception Exception { get; private set; }

    public string DetailMessage { get; private set; }

    public StackTrace SourceStack { get; private set; }
  }
}
