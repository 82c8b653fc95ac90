namespace Plugin.Extension
{
    public static class Consts
    {
        /// <summary>
        /// Licence module number the host checks for this plugin.
        /// </summary>
        public const int PluginLicenseModuleId = 21016318;
        
        /// <summary>
        /// PIN of the service user the plugin acts as on the terminal, from the IIKO_USER_PIN setting.
        /// </summary>
        public static string IikoUserPin => System.Environment.GetEnvironmentVariable("IIKO_USER_PIN");

        public const string SentryDsn = "https://SENTRY_PUBLIC_KEY@sentry.example/49";
                                        
        public const string ElkUrl = "https://crm4rest.elk.example";
        
        /// <summary>
        /// Release version and type go together with the error-tracking address when reporting.
        /// </summary>
        public const string ReleaseVersion = "0.5.57";
        
        public const string ReleaseType = "dev";
        
        public const string ProjectName = "iiko-ixtano";
        
        public const string SourceName = "plugin";
        
        public const string PluginName = "IxtanoPlugin";
    }
}
