/*
 * Each method opens a new Communication with the Url, Login and Password of the user configuration
 * and passes Login as the account in question. GetMigrationStatus returns the server's migration
 * status, and VALVIVEXWorldNewAccount returns the bool that DoMigrationNewAccount gives back; both
 * trace their result on exit.
 */
using SytaNor.Sms.Configuration;
using SytaNor.Sms.Tools;

namespace SytaNor.Sms.Migration
{
    /// <summary>
    /// Asks the server at the configured address about the configured account; Communication
    /// reports every failure itself and answers with its default.
    /// </summary>
    internal static class MigrationManager
    {
        internal static MigrationStatus GetMigrationStatus(ConfigurationUser configurationUser)
        {
            TraceHelper.WriteLine(null, "+", "MigrationManager.GetMigrationStatus");

            XmlConfigurationUser configuration = configurationUser.Configuration;
            MigrationStatus migrationStatus = new Communication(configuration.Url, configuration.Login, configuration.Password).GetMigrationStatus(configuration.Login);

            TraceHelper.WriteLine(null, "-", "MigrationManager.GetMigrationStatus", migrationStatus.ToString());
            return migrationStatus;
        }

        internal static bool VALVIVEXWorldNewAccount(ConfigurationUser configurationUser)
        {
            TraceHelper.WriteLine(null, "+", "MigrationManager.VALVIVEXWorldNewAccount");

            XmlConfigurationUser configuration = configurationUser.Configuration;
            bool newAccount = new Communication(configuration.Url, configuration.Login, configuration.Password).DoMigrationNewAccount(configuration.Login, configuration.Login);

            TraceHelper.WriteLine(null, "-", "MigrationManager.VALVIVEXWorldNewAccount", newAccount.ToString());
            return newAccount;
        }
    }
}
