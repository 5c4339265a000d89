/*
 * Holds the program's current display language in one instance. ExCodeMsg reads CurLangage on
 * every description lookup to choose its Chinese or English table.
 */
namespace Core.Language
{
    public class LanguageManager
    {
        /// <summary>
        /// Created by the static initializer, so Instance never returns null and needs no lazy
        /// check.
        /// </summary>
        private static readonly LanguageManager _languageManager = new LanguageManager();
        /// <summary>
        /// Starts at the enum default, English, until a caller sets it.
        /// </summary>
        private LanguageManager.LanguageEnum _curLangage;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private LanguageManager()
        {
        }

        public static LanguageManager Instance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _languageManager;
            }
        }

        public LanguageManager.LanguageEnum CurLangage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _curLangage;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Affects only later lookups; exceptions already built keep the description they
                // looked up.
                _curLangage = value;
            }
        }

        /// <summary>
        /// This enumeration defines the various languanges supported by the Consumer
        /// </summary>
        public enum LanguageEnum
        {
            /// <summary>
            ///English
            /// </summary>
            English,
            /// <summary>
            /// Simplified Chinese
            /// </summary>
            Chinese
        }
    }
}
