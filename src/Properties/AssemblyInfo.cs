using System.Runtime.CompilerServices;

// The tests (tests/SytaNor.Sms.Tests.csproj) drive the module's internal classes directly.
[assembly: InternalsVisibleTo("SytaNor.Sms.Tests")]

// The host's persistor stand-ins (stubs/HostPersistors) build on the module's own SytaNorSQL and DefaultPersistor.
[assembly: InternalsVisibleTo("SytaNorAdamPersistor")]
[assembly: InternalsVisibleTo("SytaNorDentistPersistor")]
