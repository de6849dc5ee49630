/*
 * Holds the current filter selection, which is either an idPac or an SMS id, together with three
 * independent on/off switches for sending, receiving and the user filter. IdPacSet and SmsIdSet
 * each call ClearAll before raising their own flag, so at most one of the two selections is active
 * at a time. The IdPac and SmsId getters return the last stored value whatever the flags say. Only
 * IdPacIsSet and SmsIdIsSet tell which value is current.
 */
namespace SytaNor.Sms.SendSms
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    [GuidAttribute("2CFC0C71-9401-41C0-8C20-5E3F483B3652")]
    internal class ApplicationFilter
    {
        #region Fields

        private int idPac;
        private bool idPacIsSet;
        private Guid smsId;
        private bool smsIdIsSet;
        /// <summary>
        /// All three switches start enabled, and only their own property setters change them.
        /// </summary>
        private bool sendSmsEnabled = true;
        private bool receiveSmsEnabled = true;
        private bool userFilterVisible = true;

        #endregion

        #region Props SendSms

        internal bool SendSmsEnabled
        {
            get { return this.sendSmsEnabled; }
            set { this.sendSmsEnabled = value; }
        }

        #endregion

        #region Props ReceiveSms

        internal bool ReceiveSmsEnabled
        {
            get { return this.receiveSmsEnabled; }
            set { this.receiveSmsEnabled = value; }
        }

        #endregion

        public ApplicationFilter()
        {
        }

        #region IdPac

        /// <summary>
        /// Replaces any SMS id selection. The flag is set after ClearAll because ClearAll resets
        /// both flags.
        /// </summary>
        internal void IdPacSet(int idPac)
        {
            this.ClearAll();
            this.idPacIsSet = true;
            this.idPac = idPac;
        }

        internal int IdPac()
        {
            return this.idPac;
        }

        internal bool IdPacIsSet()
        {
            return this.idPacIsSet;
        }

        #endregion

        #region SmsId

        internal void SmsIdSet(Guid smsId)
        {
            this.ClearAll();
            this.smsIdIsSet = true;
            this.smsId = smsId;
        }

        internal Guid SmsId()
        {
            return this.smsId;
        }

        internal bool SmsIdIsSet()
        {
            return this.smsIdIsSet;
        }

        #endregion

        #region Props UserFilter

        internal bool UserFilterVisible
        {
            get { return this.userFilterVisible; }
            set { this.userFilterVisible = value; }
        }

        #endregion

        #region ClearAll

        /// <summary>
        /// Resets only the flags and leaves the stored values in place. For example, after
        /// IdPacSet(5) and then SmsIdSet(g), IdPac() still returns 5 but IdPacIsSet() returns
        /// false.
        /// </summary>
        private void ClearAll()
        {
            this.idPacIsSet = false;
            this.smsIdIsSet = false;
        }

        #endregion
    }
}
