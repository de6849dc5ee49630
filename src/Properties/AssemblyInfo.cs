using System.Runtime.CompilerServices;

// The tests (tests/SytaNor.Sms.Tests.csproj) drive the module's internal classes directly.
[assembly: InternalsVisibleTo("SytaNor.Sms.Tests")]
