using System.Runtime.CompilerServices;

// The tests reach the program's internal classes (tests/Dratara.Tests.csproj).
[assembly: InternalsVisibleTo("Dratara.Tests")]
