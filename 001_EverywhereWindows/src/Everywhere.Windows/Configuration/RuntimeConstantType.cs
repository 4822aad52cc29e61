/*
 * Keys for IRuntimeConstantProvider's indexer; AppDataFolderPath is its only member.
 */
namespace Everywhere.Configuration;

public enum RuntimeConstantType
{
    AppDataFolderPath
}
