/*
 * Returns the current thread's two-letter UI language code, caching it in mLanguage when that is
 * unset.
 */
namespace iSyncrWiFi
{
    partial class MyStrings
    {
        public static string getLanguage()
        {
            // Once set, later changes to the thread's UI culture are not picked up.
            if (mLanguage == null)
            {
                mLanguage = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            }
            return mLanguage;
        }
    }
}
