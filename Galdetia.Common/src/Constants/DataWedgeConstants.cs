/*
 * String constants for the DataWedge intent API: action names, command extras, bundle keys and
 * fixed values, plus the app's own profile name and broadcast actions. Commands are sent as extras
 * on an intent whose action is ACTION_DATAWEDGE. Results and notifications come back on
 * ACTION_RESULT or ACTION_RESULT_NOTIFICATION, carrying the keys declared here. Every value is a
 * const, so it is copied into each assembly that uses it at compile time, and changing one means
 * rebuilding those assemblies.
 */
namespace Galdetia.Common.Constants
{
    public static class DataWedgeConstants
    {
        /// <summary>
        /// Name of the app's DataWedge profile. DataWedge identifies profiles by name, so a
        /// different string would address a different profile.
        /// </summary>
        public const string DRARADOR_PROFILE_NAME = "DraradorMobileDWProfile";

        /// <summary>
        /// Command extra names: each goes as an extra key on an ACTION_DATAWEDGE intent, with the
        /// command's argument as its value.
        /// </summary>
        public const string GET_VERSION_INFO = "com.symbol.datawedge.api.GET_VERSION_INFO";
        public const string CREATE_PROFILE = "com.symbol.datawedge.api.CREATE_PROFILE";
        public const string APPLICATION_NAME = "com.symbol.datawedge.api.APPLICATION_NAME";
        public const string NOTIFICATION_TYPE = "com.symbol.datawedge.api.NOTIFICATION_TYPE";
        public const string SOFT_SCAN_TRIGGER = "com.symbol.datawedge.api.SOFT_SCAN_TRIGGER";
        /// <summary>
        /// RESULT_NOTIFICATION and RESULT_DATAWEDGE_STATUS are extra keys read from incoming result
        /// or notification intents, not commands to send.
        /// </summary>
        public const string RESULT_NOTIFICATION = "com.symbol.datawedge.api.NOTIFICATION";
        public const string REGISTER_NOTIFICATION = "com.symbol.datawedge.api.REGISTER_FOR_NOTIFICATION";
        public const string UNREGISTER_NOTIFICATION = "com.symbol.datawedge.api.UNREGISTER_FOR_NOTIFICATION";
        public const string SET_CONFIG = "com.symbol.datawedge.api.SET_CONFIG";
        public const string GET_DATAWEDGE_STATUS = "com.symbol.datawedge.api.GET_DATAWEDGE_STATUS";
        public const string RESULT_DATAWEDGE_STATUS = "com.symbol.datawedge.api.RESULT_GET_DATAWEDGE_STATUS";
        public const string ENABLE_DATAWEDGE = "com.symbol.datawedge.api.ENABLE_DATAWEDGE";

        public const string SCANNER_INPUT_PLUGIN = "com.symbol.datawedge.api.SCANNER_INPUT_PLUGIN";
        /// <summary>
        /// These are values for the SCANNER_INPUT_PLUGIN extra, not extra names themselves.
        /// </summary>
        public const string SCANNER_SUSPEND_PLUGIN = "SUSPEND_PLUGIN";
        public const string SCANNER_RESUME_PLUGIN = "RESUME_PLUGIN";

        /// <summary>
        /// COMMAND_IDENTIFIER is sent with a command and echoed back in its result, so the two
        /// identifiers below let a result be matched to the suspend or resume request that caused
        /// it.
        /// </summary>
        public const string COMMAND_IDENTIFIER = "COMMAND_IDENTIFIER";
        public const string SUSPEND_SCANNER_COMMAND_IDENTIFIER = "DRARADOR_XAMARIN_SUSPEND_SCANNER";
        public const string RESUME_SCANNER_COMMAND_IDENTIFIER = "DRARADOR.XAMARIN_RESUME_SCANNER";
        /// <summary>
        /// NOTIFICATION_TYPE and STATUS keys, plus the type values a notification can name.
        /// </summary>
        public const string KEY_RESULT_NOTIFICATION_TYPE = "NOTIFICATION_TYPE";
        public const string KEY_VALUE_SCANNER_STATUS = "SCANNER_STATUS";
        public const string KEY_VALUE_PROFILE_SWITCH = "PROFILE_SWITCH";
        public const string KEY_VALUE_CONFIGURATION_UPDATE = "CONFIGURATION_UPDATE";
        public const string KEY_VALUE_NOTIFICATION_STATUS = "STATUS";

        public const string KEY_PROFILE_NAME = "PROFILE_NAME";
        public const string KEY_PROFILE_ENABLED = "PROFILE_ENABLED";
        public const string KEY_CONFIG_MODE = "CONFIG_MODE";
        /// <summary>
        /// Value for CONFIG_MODE that makes SET_CONFIG create the profile when it does not exist
        /// yet.
        /// </summary>
        public const string CONFIG_MODE_CINE = "CREATE_IF_NOT_EXIST";

        public const string KEY_PLUGIN_NAME = "PLUGIN_NAME";
        public const string PLUGIN_NAME_BARCODE = "BARCODE";
        public const string PLUGIN_NAME_INTENT = "INTENT";
        public const string PLUGIN_NAME_KEYSTROKE = "KEYSTROKE";
     
        /// <summary>
        /// Keys inside a SET_CONFIG bundle: plugin configs go under PLUGIN_CONFIG, their settings
        /// under PARAM_LIST, and app associations under APP_LIST with PACKAGE_NAME and
        /// ACTIVITY_LIST.
        /// </summary>
        public const string KEY_RESET_CONFIG = "RESET_CONFIG";
        public const string KEY_PARAM_LIST = "PARAM_LIST";
        public const string KEY_PLUGIN_CONFIG = "PLUGIN_CONFIG";
        public const string KEY_PACKAGE_NAME = "PACKAGE_NAME";
        public const string KEY_ACTIVITY_LIST = "ACTIVITY_LIST";

        public const string KEY_APP_LIST = "APP_LIST";

        /// <summary>
        /// Set to request a result intent for a command.
        /// </summary>
        public const string KEY_SEND_RESULT = "SEND_RESULT";

        public const string RESULT_GET_VERSION_INFO = "com.symbol.datawedge.api.RESULT_GET_VERSION_INFO";
        public const string KEY_RESULT = "RESULT";
        public const string KEY_RESULT_INFO = "RESULT_INFO";
        public const string KEY_COMMAND = "COMMAND";

        public const string KEY_DATAWEDGE = "DATAWEDGE";


        /// <summary>
        /// Commands go out on ACTION_DATAWEDGE, while results and notifications come back on the
        /// two result actions.
        /// </summary>
        public const string ACTION_DATAWEDGE = "com.symbol.datawedge.api.ACTION";
        public const string ACTION_RESULT_NOTIFICATION = "com.symbol.datawedge.api.NOTIFICATION_ACTION";
        public const string ACTION_RESULT = "com.symbol.datawedge.api.RESULT_ACTION";

          public const string INTENT_FILTER_ACTION = "com.welvivel.galdetia.ACTION";
          public const string ACTION_FROM_SERVICE = "com.welvivel.galdetia.service.ACTION";

        /// <summary>
        /// Parameter names for the INTENT output plugin, placed in its PARAM_LIST bundle.
        /// </summary>
        public const string KEY_INTENT_OUTPUT_ENABLED = "intent_output_enabled";
        public const string KEY_INTENT_ACTION = "intent_action";
        public const string KEY_INTENT_DELIVERY = "intent_delivery";

          /// <summary>
          /// Extra names under which scan output arrives: source, symbology label type and decoded
          /// text.
          /// </summary>
          public const string KEY_INTENT_SOURCE = "com.symbol.datawedge.source";
          public const string KEY_INTENT_LABEL_TYPE = "com.symbol.datawedge.label_type";
          public const string KEY_INTENT_DATA = "com.symbol.datawedge.data_string";

        /// <summary>
        /// The same three extras under the com.motorolasolutions.emdk prefix.
        /// </summary>
        public const string KEY_INTENT_SOURCE_LEGACY = "com.motorolasolutions.emdk.datawedge.source";
        public const string KEY_INTENT_LABEL_TYPE_LEGACY = "com.motorolasolutions.emdk.datawedge.label_type";
        public const string KEY_INTENT_DATA_LEGACY = "com.motorolasolutions.emdk.datawedge.data_string";

        /// <summary>
        /// Parameter name for the KEYSTROKE plugin.
        /// </summary>
        public const string KEYSTROKE_OUTPUT_ENABLED = "keystroke_output_enabled";
    }
}
