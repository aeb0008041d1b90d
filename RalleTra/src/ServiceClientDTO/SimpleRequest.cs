/*
 * Carries a command name and an untyped parameter array for a service request.
 */
namespace RalleTra.ServiceClientDTO
{
    public class SimpleRequest
    {
        public string Command { get; set; }
        public object[] Parameters { get; set; }
    }
}
