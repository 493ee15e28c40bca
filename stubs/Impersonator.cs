// Stand-in for Windows log-on impersonation (the SecureAccess.Impersonator the program uses
// around remote work). There is no Windows log-on here: it takes the credentials and does nothing.
using System;

namespace SecureAccess
{
    /// <summary>
    /// Takes a user's credentials; impersonates no one.
    /// </summary>
    public class Impersonator : IDisposable
    {
        /// <summary>
        /// Takes the credentials and ignores them.
        /// </summary>
        public Impersonator(string userName, string domainName, string password)
        {
        }

        /// <summary>
        /// Nothing to undo.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
