// Stand-in for System.DirectoryServices.AccountManagement, which Mono lacks; the Windows domain
// is a sign-in service and is not rebuilt. It holds only what SyreToClientService calls:
// UserPrincipal.Current is the account that runs the process, a domain account when USERDOMAIN
// names a domain other than this machine's name, as Windows sets it for a domain account.
namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Machine,
        Domain
    }

    public class UserPrincipal
    {
        public ContextType ContextType { get; private set; }
        public string SamAccountName { get; private set; }

        public static UserPrincipal Current
        {
            get
            {
                var domain = Environment.GetEnvironmentVariable("USERDOMAIN");
                var isDomain = !string.IsNullOrEmpty(domain) &&
                               !string.Equals(domain, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
                return new UserPrincipal
                {
                    ContextType = isDomain ? ContextType.Domain : ContextType.Machine,
                    SamAccountName = Environment.UserName
                };
            }
        }
    }
}
