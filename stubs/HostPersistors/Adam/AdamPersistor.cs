// Stand-in for the host program's persistor SytaNorAdamPersistor, which the host would hand in and
// SytaNorMain.CreateAdamPersistor loads by name: it keeps the module's tables in a SQLite file
// adam.db3 in the folder given as the connection string, through the module's own SytaNorSQL.
using SytaNor.Sms.Persistor;
using SytaNor.Sms.Tools;

namespace SytaNorAdamPersistor
{
    public static class AdamPersistor
    {
        public static IPersistor Create(string connectionString, string lekarId)
        {
            SytaNorSQL sql = new SytaNorSQL();
            sql.Open(connectionString, "adam.db3", null);
            return new DefaultPersistor(sql);
        }
    }
}
