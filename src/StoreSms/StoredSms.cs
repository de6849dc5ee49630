namespace SytaNor.Sms.StoreSms
{
    using System;

    /// <summary>
    /// Jedna SMS z archivu načtená podle svého identifikátoru.
    /// </summary>
    public class StoredSms : StoredSmsGridStub
    {
        public StoredSms(String[] colNames, object[] values, bool diacriticsSupported)
            : base(colNames, values, diacriticsSupported)
        {
        }
    }
}
