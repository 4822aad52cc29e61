/*
 * Maps each RuntimeConstantType key to a runtime value, which may be null.
 */
namespace Everywhere.Configuration;

public interface IRuntimeConstantProvider
{
    object? this[RuntimeConstantType type] { get; }
}
