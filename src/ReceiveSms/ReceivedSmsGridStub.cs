namespace SytaNor.Sms.ReceiveSms
{
    using System;

    /// <summary>
    /// Řádek tabulky přijatých SMS, postavený z řádku tabulky dosle.
    /// </summary>
    public class ReceivedSmsGridStub : IGridReceivedSms
    {
        private readonly ReceivedSms receivedSms;
        private EnumVieved viewed;

        /// <summary>
        /// Hodnoty páruje se sloupci podle názvu jako ReceivedSms.
        /// </summary>
        public ReceivedSmsGridStub(string[] colNames, object[] values)
        {
            this.receivedSms = new ReceivedSms(colNames, values);
            this.viewed = this.receivedSms.Viewed;
        }

        public Guid SmsId { get { return this.receivedSms.SmsId; } }
        public DateTime ReceiveTimeKonzulta { get { return this.receivedSms.ReceiveTimeKonzulta; } }
        public DateTime ReceiveTimeCGM { get { return this.receivedSms.ReceiveTimeCGM; } }
        public string MobileOriginate { get { return this.receivedSms.MobileOriginate; } }
        public string NamePac { get { return this.receivedSms.NamePac; } }
        public string Text { get { return this.receivedSms.Text; } }
        public string ServerUserName { get { return this.receivedSms.ServerUserName; } }
        public bool Deleted { get { return this.receivedSms.Deleted; } }

        /// <summary>
        /// Obrazovka po uložení příznaku do DB nastaví přečtení i zde.
        /// </summary>
        public EnumVieved Viewed
        {
            get { return this.viewed; }
            set { this.viewed = value; }
        }
    }
}
