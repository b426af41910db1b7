// Stand-in for System.DirectoryServices.AccountManagement, which Mono lacks. What it checks: a
// Machine context accepts a user name (after any "MACHINE\" or ".\" prefix) that has an entry in
// /etc/passwd, and throws for any other; the password is not checked. A Domain context always
// throws, as this host belongs to no domain. Only the members the tool calls. Not part of the
// product.
using System.IO;
using System.Linq;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Machine = 0,
        Domain = 1
    }

    public class PrincipalContext
    {
        public PrincipalContext(ContextType contextType, string name, string userName, string password)
        {
            if (contextType != ContextType.Machine)
            {
                throw new InvalidOperationException("The server could not be contacted.");
            }

            var user = userName ?? "";
            user = user.Substring(user.LastIndexOf('\\') + 1);
            if (!File.ReadAllLines("/etc/passwd").Any(line => line.Split(':')[0] == user))
            {
                throw new UnauthorizedAccessException("The user name or password is incorrect.");
            }
        }
    }

    public class UserPrincipal
    {
        public UserPrincipal(PrincipalContext context)
        {
        }
    }

    public class PrincipalSearcher
    {
        public PrincipalSearcher(UserPrincipal queryFilter)
        {
        }
    }
}
