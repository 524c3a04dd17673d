/*
 * Holds one process-wide resource set for the chosen UI language and looks up strings from it.
 * change_Locale sets the language and reloads the set, and GetString loads it on first use.
 */
namespace WISE_Utility.LanResource
{
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;

    public class Locale
    {
        private static ResourceManager resource_manager;

        /// <summary>
        /// Starts as en_US, the enum's zero value. Assigning it directly does not reload an already
        /// loaded set.
        /// </summary>
        public static Language Current_Lan;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void change_Locale(Language Lan_now) {
            Current_Lan = Lan_now;

            switch (Lan_now) {
                case Language.zh_TW:

                    resource_manager = new ResourceManager("WISE_Utility.LanResource.zh_TW", Assembly.GetExecutingAssembly());
                    break;

                case Language.zh_SC:

                    resource_manager = new ResourceManager("WISE_Utility.LanResource.zh_SC", Assembly.GetExecutingAssembly());

                    break;

                // Any other value, including en_US or an out-of-range cast, falls back to English.
                default:
                    resource_manager = new ResourceManager("WISE_Utility.LanResource.en_US", Assembly.GetExecutingAssembly());
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string key) {
            // On the first lookup, the set is loaded for Current_Lan.
            if (resource_manager == null)
                change_Locale(Current_Lan);

            // Returns null when the key is absent from the set.
            return resource_manager.GetString(key);
        }
        public enum Language {
            en_US,
            zh_TW,
            zh_SC
        }
    }

}
