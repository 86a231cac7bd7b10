/*
 * Declares a class whose only member is a nested three-value enum.
 */
namespace BridaVan.Workflows;

public class ValidateOverrideCalculationsWorkflow
{
    public enum State
    {
        New,
        Invoiced,
        Paid
    }
}
