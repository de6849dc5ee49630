using System;
using System.Collections.Generic;
using SytaNor.Sms.Persistor;
using SytaNor.Sms.ReceiveSms;
using SytaNor.Sms.Tools;

namespace SytaNor.Sms.NonVisual
{
    /// <summary>
    /// Počty SMS pro hostitelskou aplikaci: nepřečtené došlé a SMS k odeslání.
    /// </summary>
    internal class SmsCounter
    {
        internal SytaNorMain SytaNorMain { get; set; }

        /// <summary>
        /// Unread, not deleted received SMS of the own account, or of all accounts.
        /// </summary>
        internal int CountReceivedSMS(bool allAccounts)
        {
            TraceHelper.WriteLine(this, "+", "CountReceivedSMS", allAccounts.ToString());
            int count = 0;
            if (this.SytaNorMain.GetPersistorIsReady())
            {
                List<IFilter> filters = new List<IFilter>();
                filters.Add(new SqlFilter(SytaNorSQL.EnumDosle.viewed.ToString(), OperatorEnum.Equal, (int)EnumVieved.No));
                filters.Add(new SqlFilter(SytaNorSQL.EnumDosle.deleted.ToString(), OperatorEnum.IsFalse, null, true));
                if (!allAccounts)
                {
                    filters.Add(new SqlFilter(SytaNorSQL.EnumDosle.serverusername.ToString(), OperatorEnum.Equal, this.SytaNorMain.ConfigurationUser.Configuration.Login.Trim()));
                }
                count = this.SytaNorMain.GetPersistor().CountReceivedSMS(
                    this.SytaNorMain.ConfigurationProduct.IdProduct.Trim().ToUpper(),
                    this.SytaNorMain.ConfigurationProduct.IdDatabase,
                    this.SytaNorMain.ConfigurationProduct.IdAmbulance.Trim().ToUpper(),
                    filters.ToArray());
            }
            TraceHelper.WriteLine(this, "-", "CountReceivedSMS", count.ToString());
            return count;
        }

        /// <summary>
        /// SMS in the queue of the own account (or all accounts) and of the user (or all users), plus the
        /// booking system's SMS of today that are not in the queue or the archive yet.
        /// </summary>
        internal int CountSMSToSend(bool allAccounts, bool allUsers, int idUser)
        {
            TraceHelper.WriteLine(this, "+", "CountSMSToSend", string.Format("{0}|{1}|{2}", allAccounts, allUsers, idUser));
            int count = 0;
            if (this.SytaNorMain.GetPersistorIsReady())
            {
                List<IFilter> filters = new List<IFilter>();
                if (!allAccounts)
                {
                    filters.Add(new SqlFilter(SytaNorSQL.EnumFronta.serverusername.ToString(), OperatorEnum.Equal, this.SytaNorMain.ConfigurationUser.Configuration.Login.Trim()));
                }
                if (!allUsers)
                {
                    filters.Add(new SqlFilter(SytaNorSQL.EnumFronta.iduser.ToString(), OperatorEnum.Equal, idUser));
                }
                count = this.SytaNorMain.GetPersistor().CountSMSToSend(
                    this.SytaNorMain.ConfigurationProduct.IdProduct.Trim().ToUpper(),
                    this.SytaNorMain.ConfigurationProduct.IdDatabase,
                    this.SytaNorMain.ConfigurationProduct.IdAmbulance.Trim().ToUpper(),
                    filters.ToArray());

                int countEbooking;
                this.SytaNorMain.GetSchedulledMessages(out countEbooking, false, DateTime.Now, DateTime.Now, false);
                count += countEbooking;
            }
            TraceHelper.WriteLine(this, "-", "CountSMSToSend", count.ToString());
            return count;
        }
    }
}
