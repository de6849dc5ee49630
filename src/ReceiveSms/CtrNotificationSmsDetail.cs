/*
 * Wraps a single label so that a caller sets and reads the displayed text through the TextSms
 * property.
 */
using System.Windows.Forms;

using SytaNor.Sms.Tools;
using SytaNor.Sms.UI;

namespace SytaNor.Sms.ReceiveSms {
  public partial class CtrNotificationSmsDetail : UserControl {
    //********************************************************
    //********************************************************
    #region Contructors
    //********************************************************
    public CtrNotificationSmsDetail() {
      InitializeComponent();
    }
    #endregion Contructors
    

    //********************************************************
    //********************************************************
    #region Public Properties
    //********************************************************
    public string TextSms {
      get { 
        // The value is stored only in the label, so reading returns exactly what is currently
        // shown.
        return lblSms.Text; 
      }
      set {
        lblSms.Text = value;
      }
    }
    #endregion Public Properties
  }
}
