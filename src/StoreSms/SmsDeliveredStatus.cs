/*
 * Carries one delivery status update for an SMS: its Guid, an optional external id, a status code
 * and the time of that status. The three-argument constructor sets SmsIdExternal to an empty
 * string rather than null.
 */
namespace SytaNor.Sms.StoreSms
{
    using System;

    internal struct SmsDeliveredStatus
    {
        public Guid SmsId;
        public string SmsIdExternal;
        public int StatusSms;
        public DateTime StatusDateTime;

        public SmsDeliveredStatus(Guid smsId, int statusSms, DateTime statusDateTime)
        {
            this.SmsId = smsId;
            this.SmsIdExternal = "";
            this.StatusSms = statusSms;
            this.StatusDateTime = statusDateTime;
        }
        public SmsDeliveredStatus(Guid smsId, string smsIdExternal, int statusSms, DateTime statusDateTime)
        {
            this.SmsId = smsId;
            this.SmsIdExternal = smsIdExternal;
            this.StatusSms = statusSms;
            this.StatusDateTime = statusDateTime;
        }
    }
}
