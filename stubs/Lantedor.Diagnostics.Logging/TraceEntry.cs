// Stand-in for the maker's platform logging system: only the members that the library calls.
using System;

namespace Lantedor.Diagnostics.Logging
{
    public class TraceEntry
    {
        public string Message { get; set; }

        public string DetailedMessage { get; set; }

        public Exception Exception { get; set; }
    }
}
