// Stand-in for the host program's persistor SytaNorDentistPersistor, which the host would hand in and
// SytaNorMain.CreateDentistPersistor loads by name: it keeps the module's tables in a SQLite file
// dentist.db3 in the folder given as the connection string, through the module's own SytaNorSQL.
using System;
using SytaNor.Sms.Persistor;
using SytaNor.Sms.Tools;

namespace SytaNorDentistPersistor
{
    public static class DentistPersistor
    {
        public static IPersistor Create(string connectionString, Guid guidZZ)
        {
            SytaNorSQL sql = new SytaNorSQL();
            sql.Open(connectionString, "dentist.db3", null);
            return new DefaultPersistor(sql);
        }
    }
}
