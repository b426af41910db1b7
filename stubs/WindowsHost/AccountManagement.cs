// Stand-in for System.DirectoryServices.AccountManagement, which Mono lacks. What it checks: a
// Machine context accepts a user name (after any "MACHINE\" or ".\" prefix) that has an entry in
// /etc/passwd, and throws for any other; ValidateCredentials checks the password against that
// user's hash in /etc/shadow ($WINDOWS_SHADOW_FILE when set) through crypt(3). A Domain context
// always throws, as this host belongs to no domain. Only the members the tool calls. Not part of
// the product.
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Machine = 0,
        Domain = 1
    }

    public class PrincipalContext : IDisposable
    {
        public PrincipalContext(ContextType contextType, string name, string userName, string password)
        {
            if (contextType != ContextType.Machine)
            {
                throw new InvalidOperationException("The server could not be contacted.");
            }

            var user = GetUser(userName);
            if (!File.ReadAllLines("/etc/passwd").Any(line => line.Split(':')[0] == user))
            {
                throw new UnauthorizedAccessException("The user name or password is incorrect.");
            }
        }

        /// <summary>
        /// False for a locked account or one without a password, as Windows refuses those too.
        /// </summary>
        public bool ValidateCredentials(string userName, string password)
        {
            var shadowFile = Environment.GetEnvironmentVariable("WINDOWS_SHADOW_FILE");
            var user = GetUser(userName);
            var hash = File.ReadAllLines(string.IsNullOrWhiteSpace(shadowFile) ? "/etc/shadow" : shadowFile)
                .Select(line => line.Split(':'))
                .Where(fields => fields[0] == user && fields.Length > 1)
                .Select(fields => fields[1])
                .FirstOrDefault();
            if (hash == null || !hash.StartsWith("$"))
            {
                return false;
            }

            var result = crypt(password ?? "", hash);
            return result != IntPtr.Zero && Marshal.PtrToStringAnsi(result) == hash;
        }

        public void Dispose()
        {
        }

        private static string GetUser(string userName)
        {
            var user = userName ?? "";
            return user.Substring(user.LastIndexOf('\\') + 1);
        }

        [DllImport("libcrypt.so.1")]
        private static extern IntPtr crypt(string key, string setting);
    }

    public class UserPrincipal
    {
        public UserPrincipal(PrincipalContext context)
        {
        }
    }

    public class PrincipalSearcher : IDisposable
    {
        public PrincipalSearcher(UserPrincipal queryFilter)
        {
        }

        public void Dispose()
        {
        }
    }
}
