// Lets the host example and the tests read the values the stand-ins keep (Animator parameters,
// Spine animation names, the state of the pointer).
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Host")]
[assembly: InternalsVisibleTo("Tests")]
