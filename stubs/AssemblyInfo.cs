// Lets the host example read the components the stand-ins keep on each object and set the quit flag.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Host")]
