/*
 * Maps each tLocString key to its display text for one language code, cached in the static
 * mLanguage field. genString fills that field from getLanguage on its first call and reuses it
 * from then on. For each key, the switch compares the code against seven two-letter codes (ja, ru,
 * ko, es, de, pt, fr) and reads the matching suffixed field. Any other code gets the unsuffixed
 * field. Some keys then add "<== " and " ==>" markers, copies of the Return field, or both around
 * the chosen text, so for those keys callers receive a ready-made block.
 */
using System;
using System.Windows.Forms;
using System.Management;

namespace iSyncrWiFi
{
    partial class MyStrings
    {  
        //localizes strings by picking the text for the current language
        public static string genString(tLocString locString) {
           
            // getLanguage runs only while mLanguage is null. After the first call sets it, every
            // later call reuses the cached value, so a different answer from getLanguage is not
            // seen until mLanguage is set back to null.
            if (mLanguage == null)
            {
                // The result is stored as it comes back, with no check. Every branch below calls
                // mLanguage.Equals, so this value must be non-null for any lookup to succeed.
                mLanguage = getLanguage();
            }
            // outString stays null if locString matches no case below, because the switch has no
            // default branch. That null is then what the method returns.
            string outString = null;
            // Every case tests the codes in the same order: ja, ru, ko, es, de, pt, fr, then the
            // fallback. String.Equals is an ordinal, case-sensitive match on the whole string, so
            // "JA" or "pt-BR" match nothing and get the unsuffixed text. Because the seven codes
            // are all different, the order only changes how many comparisons run (one for ja,
            // seven for fr or the fallback), not which field is picked.
            switch (locString)
            {
                // SelectAll is returned as stored, with no Return or markers. Example: mLanguage
                // "ko" fails "ja" and "ru", matches on the third test, and yields SelectAll_KO.
                // "it" fails all seven tests and yields plain SelectAll.
                case tLocString.SelectAll:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SelectAll_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SelectAll_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SelectAll_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SelectAll_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SelectAll_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SelectAll_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SelectAll_FR;
                    }
                    else
                    {
                        // The unsuffixed field is what every code outside the seven listed
                        // receives, including one with a region part such as "fr-CA", because
                        // Equals compares the whole string.
                        outString = SelectAll;
                    }
                    // Each case ends in break because C# does not let control fall through from
                    // one non-empty case section into the next; removing it stops the file from
                    // compiling.
                    break;
                // SyncStatus is returned unchanged. With mLanguage "ja" the first comparison
                // succeeds, so SyncStatus_JA is picked after a single Equals call.
                case tLocString.SyncStatus:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncStatus_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncStatus_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncStatus_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncStatus_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncStatus_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncStatus_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncStatus_FR;
                    }
                    else
                    {
                        outString = SyncStatus;
                    }
                    break;
                // SyncStatusFilesAdded adds no line breaks of its own, so any spacing around it is
                // the caller's job. With "es", the ja, ru and ko tests fail and the fourth picks
                // SyncStatusFilesAdded_ES.
                case tLocString.SyncStatusFilesAdded:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncStatusFilesAdded_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncStatusFilesAdded_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncStatusFilesAdded_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncStatusFilesAdded_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncStatusFilesAdded_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncStatusFilesAdded_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncStatusFilesAdded_FR;
                    }
                    else
                    {
                        outString = SyncStatusFilesAdded;
                    }
                    break;
                // SyncStatusAlreadyOnDevice follows the common seven-way pattern with no
                // decoration. Trace for "de": four failed tests (ja, ru, ko, es), then the fifth
                // selects SyncStatusAlreadyOnDevice_DE.
                case tLocString.SyncStatusAlreadyOnDevice:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncStatusAlreadyOnDevice_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncStatusAlreadyOnDevice_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncStatusAlreadyOnDevice_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncStatusAlreadyOnDevice_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncStatusAlreadyOnDevice_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncStatusAlreadyOnDevice_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncStatusAlreadyOnDevice_FR;
                    }
                    else
                    {
                        outString = SyncStatusAlreadyOnDevice;
                    }
                    break;
                // SyncStatusDeleted is picked by plain lookup. A code of "pt" passes through five
                // failed comparisons and matches the sixth, returning SyncStatusDeleted_PT.
                case tLocString.SyncStatusDeleted:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncStatusDeleted_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncStatusDeleted_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncStatusDeleted_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncStatusDeleted_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncStatusDeleted_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncStatusDeleted_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncStatusDeleted_FR;
                    }
                    else
                    {
                        outString = SyncStatusDeleted;
                    }
                    break;
                // SyncStatusErrord: the field family carries this spelling, and the key and fields
                // share it, so a rename must touch the enum member and all eight fields together.
                // With "fr", six tests fail before SyncStatusErrord_FR is chosen.
                case tLocString.SyncStatusErrord:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncStatusErrord_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncStatusErrord_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncStatusErrord_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncStatusErrord_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncStatusErrord_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncStatusErrord_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncStatusErrord_FR;
                    }
                    else
                    {
                        outString = SyncStatusErrord;
                    }
                    break;
                // SyncStatusDRM is returned as stored. A code of "ru" matches on the second test
                // and gives SyncStatusDRM_RU. "RU" in upper case would fall through to plain
                // SyncStatusDRM.
                case tLocString.SyncStatusDRM:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncStatusDRM_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncStatusDRM_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncStatusDRM_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncStatusDRM_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncStatusDRM_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncStatusDRM_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncStatusDRM_FR;
                    }
                    else
                    {
                        outString = SyncStatusDRM;
                    }
                    break;
                // SyncStatusAudible has no decoration. "ko" selects SyncStatusAudible_KO on the
                // third comparison. An unknown code such as "nl" ends in the else branch with
                // SyncStatusAudible.
                case tLocString.SyncStatusAudible:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncStatusAudible_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncStatusAudible_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncStatusAudible_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncStatusAudible_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncStatusAudible_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncStatusAudible_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncStatusAudible_FR;
                    }
                    else
                    {
                        outString = SyncStatusAudible;
                    }
                    break;
                // SyncStatusiTunesLP is a plain lookup. It is a separate key from iTunesLP further
                // down, which reads other fields and also appends Return.
                case tLocString.SyncStatusiTunesLP:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncStatusiTunesLP_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncStatusiTunesLP_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncStatusiTunesLP_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncStatusiTunesLP_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncStatusiTunesLP_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncStatusiTunesLP_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncStatusiTunesLP_FR;
                    }
                    else
                    {
                        outString = SyncStatusiTunesLP;
                    }
                    break;
                // SyncStatusiCloud is returned without line breaks. Compare NotCopyingiCloud
                // below, which reads its own field family, so changing one text does not change
                // the other.
                case tLocString.SyncStatusiCloud:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncStatusiCloud_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncStatusiCloud_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncStatusiCloud_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncStatusiCloud_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncStatusiCloud_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncStatusiCloud_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncStatusiCloud_FR;
                    }
                    else
                    {
                        outString = SyncStatusiCloud;
                    }
                    break;
                // SyncStatusMissing follows the standard pattern. Trace for "es": ja, ru, ko fail;
                // es matches; SyncStatusMissing_ES is returned.
                case tLocString.SyncStatusMissing:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncStatusMissing_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncStatusMissing_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncStatusMissing_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncStatusMissing_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncStatusMissing_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncStatusMissing_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncStatusMissing_FR;
                    }
                    else
                    {
                        outString = SyncStatusMissing;
                    }
                    break;
                // SyncStatusURL is undecorated. It is a different key from NotCopyingURL, and each
                // reads its own eight fields.
                case tLocString.SyncStatusURL:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncStatusURL_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncStatusURL_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncStatusURL_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncStatusURL_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncStatusURL_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncStatusURL_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncStatusURL_FR;
                    }
                    else
                    {
                        outString = SyncStatusURL;
                    }
                    break;
                // SyncStatusCopyFailed returns the chosen field as is. For "de", five Equals calls
                // run and SyncStatusCopyFailed_DE is the result.
                case tLocString.SyncStatusCopyFailed:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncStatusCopyFailed_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncStatusCopyFailed_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncStatusCopyFailed_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncStatusCopyFailed_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncStatusCopyFailed_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncStatusCopyFailed_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncStatusCopyFailed_FR;
                    }
                    else
                    {
                        outString = SyncStatusCopyFailed;
                    }
                    break;
                // SyncStatusMoreErrorInformation is a plain lookup with the usual fallback to the
                // unsuffixed field for any code other than the seven handled.
                case tLocString.SyncStatusMoreErrorInformation:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncStatusMoreErrorInformation_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncStatusMoreErrorInformation_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncStatusMoreErrorInformation_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncStatusMoreErrorInformation_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncStatusMoreErrorInformation_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncStatusMoreErrorInformation_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncStatusMoreErrorInformation_FR;
                    }
                    else
                    {
                        outString = SyncStatusMoreErrorInformation;
                    }
                    break;
                // SyncStatusErrors (plural) is its own key, separate from SyncStatusErrord above,
                // and reads its own fields. With "pt", SyncStatusErrors_PT is picked on the sixth
                // comparison.
                case tLocString.SyncStatusErrors:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncStatusErrors_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncStatusErrors_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncStatusErrors_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncStatusErrors_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncStatusErrors_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncStatusErrors_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncStatusErrors_FR;
                    }
                    else
                    {
                        outString = SyncStatusErrors;
                    }
                    break;
                // NotCopyingiCloud returns text with no Return added, so a caller that needs it on
                // its own line must add the break.
                case tLocString.NotCopyingiCloud:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = NotCopyingiCloud_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = NotCopyingiCloud_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = NotCopyingiCloud_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = NotCopyingiCloud_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = NotCopyingiCloud_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = NotCopyingiCloud_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = NotCopyingiCloud_FR;
                    }
                    else
                    {
                        outString = NotCopyingiCloud;
                    }
                    break;
                // NotCopyingURL follows the same seven-code pattern. "fr" is the last code tested,
                // so it needs all seven comparisons before NotCopyingURL_FR is chosen.
                case tLocString.NotCopyingURL:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = NotCopyingURL_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = NotCopyingURL_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = NotCopyingURL_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = NotCopyingURL_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = NotCopyingURL_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = NotCopyingURL_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = NotCopyingURL_FR;
                    }
                    else
                    {
                        outString = NotCopyingURL;
                    }
                    break;
                // The key here is OpenSettings, but the fields read are the Settings family
                // (Settings_JA through Settings_FR, plus Settings). Renaming or moving either the
                // key or the fields must keep this pairing.
                case tLocString.OpenSettings:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Settings_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Settings_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Settings_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Settings_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Settings_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Settings_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Settings_FR;
                    }
                    else
                    {
                        outString = Settings;
                    }
                    break;
                // DoNotShowAgain is returned unchanged. "ja" matches first and returns
                // DoNotShowAgain_JA after one comparison.
                case tLocString.DoNotShowAgain:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = DoNotShowAgain_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = DoNotShowAgain_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = DoNotShowAgain_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = DoNotShowAgain_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = DoNotShowAgain_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = DoNotShowAgain_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = DoNotShowAgain_FR;
                    }
                    else
                    {
                        outString = DoNotShowAgain;
                    }
                    break;
                // DuplicateDetectTitle and DuplicateDetectMessage, the next case, are separate
                // keys with separate field families. Neither has line breaks added here.
                case tLocString.DuplicateDetectTitle:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = DuplicateDetectTitle_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = DuplicateDetectTitle_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = DuplicateDetectTitle_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = DuplicateDetectTitle_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = DuplicateDetectTitle_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = DuplicateDetectTitle_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = DuplicateDetectTitle_FR;
                    }
                    else
                    {
                        outString = DuplicateDetectTitle;
                    }
                    break;
                // DuplicateDetectMessage is a plain lookup. With "ru" the second test matches and
                // DuplicateDetectMessage_RU is returned.
                case tLocString.DuplicateDetectMessage:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = DuplicateDetectMessage_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = DuplicateDetectMessage_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = DuplicateDetectMessage_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = DuplicateDetectMessage_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = DuplicateDetectMessage_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = DuplicateDetectMessage_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = DuplicateDetectMessage_FR;
                    }
                    else
                    {
                        outString = DuplicateDetectMessage;
                    }
                    break;
                // SyncAnyway has no decoration. A code outside the seven, for example "zh", gets
                // SyncAnyway after all seven tests fail.
                case tLocString.SyncAnyway:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncAnyway_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncAnyway_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncAnyway_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncAnyway_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncAnyway_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncAnyway_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncAnyway_FR;
                    }
                    else
                    {
                        outString = SyncAnyway;
                    }
                    break;
                // MoreInfo is returned as stored. "ko" selects MoreInfo_KO on the third test.
                case tLocString.MoreInfo:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = MoreInfo_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = MoreInfo_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = MoreInfo_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = MoreInfo_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = MoreInfo_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = MoreInfo_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = MoreInfo_FR;
                    }
                    else
                    {
                        outString = MoreInfo;
                    }
                    break;
                // The key is WhereMyDevice, but the fields read are the WhereDevice family,
                // without "My". Keep this mapping in mind when searching for the text by key name.
                case tLocString.WhereMyDevice:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = WhereDevice_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = WhereDevice_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = WhereDevice_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = WhereDevice_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = WhereDevice_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = WhereDevice_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = WhereDevice_FR;
                    }
                    else
                    {
                        outString = WhereDevice;
                    }
                    break;
                // AppleRights is a plain lookup. With "es", AppleRights_ES is returned after four
                // comparisons.
                case tLocString.AppleRights:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = AppleRights_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = AppleRights_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = AppleRights_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = AppleRights_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = AppleRights_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = AppleRights_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = AppleRights_FR;
                    }
                    else
                    {
                        outString = AppleRights;
                    }
                    break;
                case tLocString.Copyright:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Copyright_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Copyright_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Copyright_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Copyright_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Copyright_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Copyright_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Copyright_FR;
                    }
                    else
                    {
                        outString = Copyright;
                    }
                    break;
                // ISyncrVersion is returned without decoration. "pt" reaches ISyncrVersion_PT on
                // the sixth comparison.
                case tLocString.ISyncrVersion:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = ISyncrVersion_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = ISyncrVersion_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = ISyncrVersion_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = ISyncrVersion_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = ISyncrVersion_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = ISyncrVersion_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = ISyncrVersion_FR;
                    }
                    else
                    {
                        outString = ISyncrVersion;
                    }
                    break;
                // SyncingBookmarksString is the first key in this switch to be reshaped after
                // lookup. The chosen text is wrapped in markers and followed by line breaks, as
                // the line after the if-chain shows.
                case tLocString.SyncingBookmarksString:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncingBookmarksString_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncingBookmarksString_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncingBookmarksString_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncingBookmarksString_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncingBookmarksString_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncingBookmarksString_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncingBookmarksString_FR;
                    }
                    else
                    {
                        outString = SyncingBookmarksString;
                    }
                    // Builds "<== " + text + " ==>" followed by two copies of Return, with no
                    // Return in front. With mLanguage "it" this is "<== " + SyncingBookmarksString
                    // + " ==>" + Return + Return. If the field were null, C# string concatenation
                    // treats it as empty, leaving "<==  ==>" plus the two Returns.
                    outString = "<== " + outString + " ==>" + Return + Return;
                    break;
                // FinishedBookmarksString is wrapped the same way as the bookmark-syncing header,
                // but also gets a leading Return.
                case tLocString.FinishedBookmarksString:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = FinishedBookmarksString_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = FinishedBookmarksString_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = FinishedBookmarksString_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = FinishedBookmarksString_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = FinishedBookmarksString_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = FinishedBookmarksString_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = FinishedBookmarksString_FR;
                    }
                    else
                    {
                        outString = FinishedBookmarksString;
                    }
                    // The result is Return, then "<== " + text + " ==>", then two more Returns.
                    // This is three Returns in total, one more than the SyncingBookmarksString
                    // header above.
                    outString = Return + "<== " + outString + " ==>" + Return + Return;
                    break;
                // The key is FinishedPlaylistString (singular), but the fields read are the
                // FinishedPlaylistsString family (plural).
                case tLocString.FinishedPlaylistString:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = FinishedPlaylistsString_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = FinishedPlaylistsString_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = FinishedPlaylistsString_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = FinishedPlaylistsString_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = FinishedPlaylistsString_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = FinishedPlaylistsString_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = FinishedPlaylistsString_FR;
                    }
                    else
                    {
                        outString = FinishedPlaylistsString;
                    }
                    // The layout is the same as for FinishedBookmarksString: one Return before the
                    // markers and two after. For "fr" this is Return + "<== " +
                    // FinishedPlaylistsString_FR + " ==>" + Return + Return.
                    outString = Return + "<== " + outString + " ==>" + Return + Return;
                    break;
                // The key is SyncingPlaylistString, but the fields read are the
                // SyncPlaylistsString family, with a different stem and a plural.
                case tLocString.SyncingPlaylistString:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncPlaylistsString_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncPlaylistsString_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncPlaylistsString_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncPlaylistsString_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncPlaylistsString_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncPlaylistsString_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncPlaylistsString_FR;
                    }
                    else
                    {
                        outString = SyncPlaylistsString;
                    }
                    // This key gets a leading Return and only one trailing Return, unlike the
                    // finished-playlist header, which has two after the markers.
                    outString = Return + "<== " + outString + " ==>" + Return;
                    break;
                // TurnOffWiFi is a plain lookup. With "ja", TurnOffWiFi_JA is returned after one
                // comparison.
                case tLocString.TurnOffWiFi:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = TurnOffWiFi_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = TurnOffWiFi_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = TurnOffWiFi_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = TurnOffWiFi_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = TurnOffWiFi_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = TurnOffWiFi_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = TurnOffWiFi_FR;
                    }
                    else
                    {
                        outString = TurnOffWiFi;
                    }
                    break;
                // Uploading is returned without line breaks. "ru" matches on the second test.
                case tLocString.Uploading:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Uploading_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Uploading_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Uploading_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Uploading_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Uploading_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Uploading_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Uploading_FR;
                    }
                    else
                    {
                        outString = Uploading;
                    }
                    break;
                // FAQ follows the standard seven-code pattern. An unmatched code such as "sv" ends
                // with plain FAQ.
                case tLocString.FAQ:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = FAQ_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = FAQ_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = FAQ_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = FAQ_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = FAQ_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = FAQ_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = FAQ_FR;
                    }
                    else
                    {
                        outString = FAQ;
                    }
                    break;
                // LoadingiTunes is padded after lookup with two trailing Returns but no markers.
                case tLocString.LoadingiTunes:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = LoadingiTunes_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = LoadingiTunes_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = LoadingiTunes_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = LoadingiTunes_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = LoadingiTunes_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = LoadingiTunes_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = LoadingiTunes_FR;
                    }
                    else
                    {
                        outString = LoadingiTunes;
                    }
                    // The result is the chosen text + Return + Return, with nothing in front. For
                    // "ko" this is LoadingiTunes_KO followed by two Returns.
                    outString = outString + Return + Return;
                    break;
                // NoPlaylist is returned as is. It is a different key from NoPlaylistsFromITunes,
                // NoPlaylistInformation and NoPlaylistsSelected, each of which reads its own
                // fields.
                case tLocString.NoPlaylist:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = NoPlaylist_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = NoPlaylist_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = NoPlaylist_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = NoPlaylist_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = NoPlaylist_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = NoPlaylist_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = NoPlaylist_FR;
                    }
                    else
                    {
                        outString = NoPlaylist;
                    }
                    break;
                // SyncingPlaycountString starts a run of six keys that get markers after lookup.
                // The first four of these add no Return at all.
                case tLocString.SyncingPlaycountString:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncingPlaycountString_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncingPlaycountString_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncingPlaycountString_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncingPlaycountString_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncingPlaycountString_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncingPlaycountString_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncingPlaycountString_FR;
                    }
                    else
                    {
                        outString = SyncingPlaycountString;
                    }
                    // Only markers are added: "<== " + text + " ==>". There are no Returns, unlike
                    // the bookmark and playlist headers, so a caller must supply any line break.
                    // With "es" this is "<== " + SyncingPlaycountString_ES + " ==>".
                    outString = "<== " + outString + " ==>";
                    break;
                // FinishedPlaycountString gets the same marker-only wrapping as
                // SyncingPlaycountString.
                case tLocString.FinishedPlaycountString:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = FinishedPlaycountString_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = FinishedPlaycountString_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = FinishedPlaycountString_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = FinishedPlaycountString_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = FinishedPlaycountString_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = FinishedPlaycountString_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = FinishedPlaycountString_FR;
                    }
                    else
                    {
                        outString = FinishedPlaycountString;
                    }
                    // The markers are added with no Return on either side. For an unmatched code
                    // the result is "<== " + FinishedPlaycountString + " ==>".
                    outString = "<== " + outString + " ==>";
                    break;
                // SyncingRatingsString gets marker-only wrapping, like the two play-count keys.
                case tLocString.SyncingRatingsString:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncingRatingsString_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncingRatingsString_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncingRatingsString_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncingRatingsString_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncingRatingsString_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncingRatingsString_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncingRatingsString_FR;
                    }
                    else
                    {
                        outString = SyncingRatingsString;
                    }
                    // Same shape as the play-count headers: "<== " + text + " ==>", with no
                    // Return. For "de" the middle is SyncingRatingsString_DE.
                    outString = "<== " + outString + " ==>";
                    break;
                // FinishedRatingsString follows the ratings-syncing key with the same marker-only
                // layout.
                case tLocString.FinishedRatingsString:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = FinishedRatingsString_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = FinishedRatingsString_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = FinishedRatingsString_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = FinishedRatingsString_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = FinishedRatingsString_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = FinishedRatingsString_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = FinishedRatingsString_FR;
                    }
                    else
                    {
                        outString = FinishedRatingsString;
                    }
                    // The wrapping produces "<== " + FinishedRatingsString_PT + " ==>" when
                    // mLanguage is "pt". No Return is added.
                    outString = "<== " + outString + " ==>";
                    break;
                // The key and field names use the spelling SyncingAmazongString as they stand. The
                // text gets markers only, no Return.
                case tLocString.SyncingAmazongString:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncingAmazongString_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncingAmazongString_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncingAmazongString_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncingAmazongString_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncingAmazongString_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncingAmazongString_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncingAmazongString_FR;
                    }
                    else
                    {
                        outString = SyncingAmazongString;
                    }
                    // The result is "<== " + text + " ==>" with no Return, unlike the matching
                    // finished key below, which adds line breaks.
                    outString = "<== " + outString + " ==>";
                    break;
                // FinishedAmazonSyncString uses different wrapping from its syncing counterpart:
                // it adds Returns as well as markers.
                case tLocString.FinishedAmazonSyncString:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = FinishedAmazonSyncString_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = FinishedAmazonSyncString_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = FinishedAmazonSyncString_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = FinishedAmazonSyncString_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = FinishedAmazonSyncString_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = FinishedAmazonSyncString_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = FinishedAmazonSyncString_FR;
                    }
                    else
                    {
                        outString = FinishedAmazonSyncString;
                    }
                    // The result is Return + "<== " + text + " ==>" + Return + Return. This is the
                    // same layout as the finished bookmark and playlist headers, and unlike the
                    // marker-only finished play-count and ratings headers.
                    outString = Return + "<== " + outString + " ==>" + Return + Return;
                    break;
                // BeingFileCopyString gets one trailing Return after lookup and no markers.
                case tLocString.BeingFileCopyString:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = BeingFileCopyString_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = BeingFileCopyString_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = BeingFileCopyString_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = BeingFileCopyString_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = BeingFileCopyString_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = BeingFileCopyString_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = BeingFileCopyString_FR;
                    }
                    else
                    {
                        outString = BeingFileCopyString;
                    }
                    // Appends a single Return. If the chosen field were null, += would leave
                    // outString equal to Return alone, since C# treats a null string operand as
                    // empty.
                    outString += Return;
                    break;
                // WeAreDoneHere is padded on both sides after lookup.
                case tLocString.WeAreDoneHere:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = WeAreDoneHere_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = WeAreDoneHere_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = WeAreDoneHere_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = WeAreDoneHere_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = WeAreDoneHere_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = WeAreDoneHere_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = WeAreDoneHere_FR;
                    }
                    else
                    {
                        outString = WeAreDoneHere;
                    }
                    // The result is Return + text + Return. For "ja" this is Return +
                    // WeAreDoneHere_JA + Return.
                    outString = Return + outString + Return;
                    break;
                // Copying is returned without any line break. With "ru", Copying_RU is picked on
                // the second comparison.
                case tLocString.Copying:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Copying_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Copying_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Copying_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Copying_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Copying_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Copying_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Copying_FR;
                    }
                    else
                    {
                        outString = Copying;
                    }
                    break;
                // DoneAndReturn gets one Return appended after lookup. FailedAndReturn further
                // down does not, whatever its name suggests.
                case tLocString.DoneAndReturn:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = DoneAndReturn_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = DoneAndReturn_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = DoneAndReturn_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = DoneAndReturn_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = DoneAndReturn_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = DoneAndReturn_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = DoneAndReturn_FR;
                    }
                    else
                    {
                        outString = DoneAndReturn;
                    }
                    // Appends exactly one Return after the chosen text, with nothing in front.
                    outString += Return;
                    break;
                // LoadingiTunesFailed is returned undecorated, although LoadingiTunes above gets
                // two trailing Returns.
                case tLocString.LoadingiTunesFailed:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = LoadingiTunesFailed_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = LoadingiTunesFailed_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = LoadingiTunesFailed_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = LoadingiTunesFailed_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = LoadingiTunesFailed_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = LoadingiTunesFailed_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = LoadingiTunesFailed_FR;
                    }
                    else
                    {
                        outString = LoadingiTunesFailed;
                    }
                    break;
                // UnknownError gets a leading Return only.
                case tLocString.UnknownError:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = UnknownError_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = UnknownError_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = UnknownError_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = UnknownError_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = UnknownError_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = UnknownError_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = UnknownError_FR;
                    }
                    else
                    {
                        outString = UnknownError;
                    }
                    // Prepends one Return and adds nothing after. For "ko" the result is Return +
                    // UnknownError_KO.
                    outString = Return + outString;
                    break;
                // NotOn gets the same leading-Return-only treatment as UnknownError.
                case tLocString.NotOn:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = NotOn_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = NotOn_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = NotOn_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = NotOn_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = NotOn_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = NotOn_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = NotOn_FR;
                    }
                    else
                    {
                        outString = NotOn;
                    }
                    // The result is Return + text. For "es" this is Return + NotOn_ES, with
                    // nothing after it.
                    outString = Return + outString;
                    break;
                // NotACopyableFile gets one trailing Return.
                case tLocString.NotACopyableFile:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = NotACopyableFile_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = NotACopyableFile_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = NotACopyableFile_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = NotACopyableFile_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = NotACopyableFile_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = NotACopyableFile_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = NotACopyableFile_FR;
                    }
                    else
                    {
                        outString = NotACopyableFile;
                    }
                    // Appends one Return after NotACopyableFile's text. For an unmatched code this
                    // is NotACopyableFile + Return.
                    outString += Return;
                    break;
                // LongOperation is padded on both sides, like WeAreDoneHere.
                case tLocString.LongOperation:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = LongOperation_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = LongOperation_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = LongOperation_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = LongOperation_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = LongOperation_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = LongOperation_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = LongOperation_FR;
                    }
                    else
                    {
                        outString = LongOperation;
                    }
                    // The result is Return + text + Return. With "de" this is Return +
                    // LongOperation_DE + Return.
                    outString = Return + outString + Return;
                    break;
                // ProtectedFile gets a trailing Return, written here as an explicit concatenation
                // rather than +=. Both forms give the same string.
                case tLocString.ProtectedFile:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = ProtectedFile_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = ProtectedFile_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = ProtectedFile_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = ProtectedFile_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = ProtectedFile_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = ProtectedFile_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = ProtectedFile_FR;
                    }
                    else
                    {
                        outString = ProtectedFile;
                    }
                    // The result is text + Return. For "pt" this is ProtectedFile_PT + Return.
                    outString = outString + Return;
                    break;
                // Success is a plain lookup with no decoration. "fr" reaches Success_FR on the
                // seventh comparison.
                case tLocString.Success:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Success_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Success_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Success_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Success_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Success_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Success_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Success_FR;
                    }
                    else
                    {
                        outString = Success;
                    }
                    break;
                // SyncingMessageString is padded with one Return on each side.
                case tLocString.SyncingMessageString:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncingMessageString_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncingMessageString_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncingMessageString_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncingMessageString_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncingMessageString_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncingMessageString_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncingMessageString_FR;
                    }
                    else
                    {
                        outString = SyncingMessageString;
                    }
                    // The result is Return + text + Return. This is the same layout as
                    // WeAreDoneHere and LongOperation, and it gives the message its own line
                    // between others.
                    outString = Return + outString + Return;
                    break;
                // FinishedSyncingMessageString gets only a trailing Return, with no leading one
                // like its syncing counterpart.
                case tLocString.FinishedSyncingMessageString:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = FinishedSyncingMessageString_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = FinishedSyncingMessageString_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = FinishedSyncingMessageString_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = FinishedSyncingMessageString_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = FinishedSyncingMessageString_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = FinishedSyncingMessageString_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = FinishedSyncingMessageString_FR;
                    }
                    else
                    {
                        outString = FinishedSyncingMessageString;
                    }
                    // Appends one Return. For "ja" the result is FinishedSyncingMessageString_JA +
                    // Return.
                    outString += Return;
                    break;
                // iTunesLP gets one trailing Return. SyncStatusiTunesLP near the top of the switch
                // reads different fields and gets none.
                case tLocString.iTunesLP:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = iTunesLP_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = iTunesLP_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = iTunesLP_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = iTunesLP_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = iTunesLP_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = iTunesLP_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = iTunesLP_FR;
                    }
                    else
                    {
                        outString = iTunesLP;
                    }
                    // Appends one Return. For "ru" this is iTunesLP_RU + Return.
                    outString += Return;
                    break;
                case tLocString.SongNotFoundInITunes:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SongNotFoundInITunes_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SongNotFoundInITunes_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SongNotFoundInITunes_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SongNotFoundInITunes_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SongNotFoundInITunes_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SongNotFoundInITunes_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SongNotFoundInITunes_FR;
                    }
                    else
                    {
                        outString = SongNotFoundInITunes;
                    }
                    break;
                // NotOnHardDrive gets a leading Return only, like UnknownError and NotOn.
                case tLocString.NotOnHardDrive:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = NotOnHardDrive_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = NotOnHardDrive_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = NotOnHardDrive_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = NotOnHardDrive_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = NotOnHardDrive_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = NotOnHardDrive_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = NotOnHardDrive_FR;
                    }
                    else
                    {
                        outString = NotOnHardDrive;
                    }
                    // The result is Return + text. For an unmatched code such as "pl" this is
                    // Return + NotOnHardDrive.
                    outString = Return + outString;
                    break;
                // NoPlaylistsFromITunes is a plain lookup. With "ko", NoPlaylistsFromITunes_KO is
                // chosen on the third comparison.
                case tLocString.NoPlaylistsFromITunes:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = NoPlaylistsFromITunes_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = NoPlaylistsFromITunes_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = NoPlaylistsFromITunes_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = NoPlaylistsFromITunes_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = NoPlaylistsFromITunes_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = NoPlaylistsFromITunes_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = NoPlaylistsFromITunes_FR;
                    }
                    else
                    {
                        outString = NoPlaylistsFromITunes;
                    }
                    break;
                // NoBookmarkInformation gets two trailing Returns after lookup.
                case tLocString.NoBookmarkInformation:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = NoBookmarkInformation_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = NoBookmarkInformation_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = NoBookmarkInformation_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = NoBookmarkInformation_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = NoBookmarkInformation_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = NoBookmarkInformation_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = NoBookmarkInformation_FR;
                    }
                    else
                    {
                        outString = NoBookmarkInformation;
                    }
                    // The result is text + Return + Return. For "es" this is
                    // NoBookmarkInformation_ES followed by two Returns.
                    outString = outString + Return + Return;
                    break;
                // OutOfRoom gets one trailing Return.
                case tLocString.OutOfRoom:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = OutOfRoom_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = OutOfRoom_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = OutOfRoom_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = OutOfRoom_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = OutOfRoom_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = OutOfRoom_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = OutOfRoom_FR;
                    }
                    else
                    {
                        outString = OutOfRoom;
                    }
                    // Appends one Return. For "de" this is OutOfRoom_DE + Return.
                    outString += Return;
                    break;
                // LicenseFileInvalid is returned with no Return. The related LicenseFileMissing
                // key below does get one.
                case tLocString.LicenseFileInvalid:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = LicenseFileInvalid_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = LicenseFileInvalid_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = LicenseFileInvalid_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = LicenseFileInvalid_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = LicenseFileInvalid_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = LicenseFileInvalid_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = LicenseFileInvalid_FR;
                    }
                    else
                    {
                        outString = LicenseFileInvalid;
                    }
                    break;
                // EXEInvalid is a plain lookup. "pt" matches on the sixth test and returns
                // EXEInvalid_PT.
                case tLocString.EXEInvalid:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = EXEInvalid_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = EXEInvalid_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = EXEInvalid_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = EXEInvalid_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = EXEInvalid_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = EXEInvalid_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = EXEInvalid_FR;
                    }
                    else
                    {
                        outString = EXEInvalid;
                    }
                    break;
                // LicenseFileMissing gets one trailing Return, unlike LicenseFileInvalid.
                case tLocString.LicenseFileMissing:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = LicenseFileMissing_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = LicenseFileMissing_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = LicenseFileMissing_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = LicenseFileMissing_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = LicenseFileMissing_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = LicenseFileMissing_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = LicenseFileMissing_FR;
                    }
                    else
                    {
                        outString = LicenseFileMissing;
                    }
                    // Appends one Return. For "fr" this is LicenseFileMissing_FR + Return.
                    outString += Return;
                    break;
                // EmptyPlaylist gets one trailing Return.
                case tLocString.EmptyPlaylist:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = EmptyPlaylist_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = EmptyPlaylist_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = EmptyPlaylist_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = EmptyPlaylist_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = EmptyPlaylist_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = EmptyPlaylist_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = EmptyPlaylist_FR;
                    }
                    else
                    {
                        outString = EmptyPlaylist;
                    }
                    // Appends one Return after the chosen text. For "ja" this is EmptyPlaylist_JA
                    // + Return.
                    outString += Return;
                    break;
                // The key and fields use the spelling DeleteingFiles as they stand. The text gets
                // one trailing Return.
                case tLocString.DeleteingFiles:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = DeleteingFiles_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = DeleteingFiles_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = DeleteingFiles_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = DeleteingFiles_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = DeleteingFiles_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = DeleteingFiles_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = DeleteingFiles_FR;
                    }
                    else
                    {
                        outString = DeleteingFiles;
                    }
                    // Appends one Return. For an unmatched code the result is DeleteingFiles +
                    // Return.
                    outString += Return;
                    break;
                // NoIPDetected is returned undecorated. With "ru", NoIPDetected_RU is chosen on
                // the second comparison.
                case tLocString.NoIPDetected:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = NoIPDetected_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = NoIPDetected_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = NoIPDetected_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = NoIPDetected_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = NoIPDetected_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = NoIPDetected_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = NoIPDetected_FR;
                    }
                    else
                    {
                        outString = NoIPDetected;
                    }
                    break;
                // UpdatePlaylist is a plain lookup. FailedToUpdatePlaylist further down is a
                // separate key with its own fields.
                case tLocString.UpdatePlaylist:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = UpdatePlaylist_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = UpdatePlaylist_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = UpdatePlaylist_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = UpdatePlaylist_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = UpdatePlaylist_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = UpdatePlaylist_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = UpdatePlaylist_FR;
                    }
                    else
                    {
                        outString = UpdatePlaylist;
                    }
                    break;
                // RunningInTray follows the standard pattern with no decoration. "ko" gives
                // RunningInTray_KO.
                case tLocString.RunningInTray:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = RunningInTray_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = RunningInTray_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = RunningInTray_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = RunningInTray_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = RunningInTray_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = RunningInTray_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = RunningInTray_FR;
                    }
                    else
                    {
                        outString = RunningInTray;
                    }
                    break;
                // RatingsFailed is returned as is. With "es", four comparisons run before
                // RatingsFailed_ES is chosen.
                case tLocString.RatingsFailed:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = RatingsFailed_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = RatingsFailed_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = RatingsFailed_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = RatingsFailed_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = RatingsFailed_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = RatingsFailed_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = RatingsFailed_FR;
                    }
                    else
                    {
                        outString = RatingsFailed;
                    }
                    break;
                // PlaycountFailed is a plain lookup. "de" selects PlaycountFailed_DE on the fifth
                // comparison.
                case tLocString.PlaycountFailed:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = PlaycountFailed_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = PlaycountFailed_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = PlaycountFailed_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = PlaycountFailed_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = PlaycountFailed_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = PlaycountFailed_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = PlaycountFailed_FR;
                    }
                    else
                    {
                        outString = PlaycountFailed;
                    }
                    break;
                // ErrorOpeningiTunesNotification is returned without line breaks. "pt" selects the
                // _PT field after six comparisons.
                case tLocString.ErrorOpeningiTunesNotification:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = ErrorOpeningiTunesNotification_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = ErrorOpeningiTunesNotification_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = ErrorOpeningiTunesNotification_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = ErrorOpeningiTunesNotification_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = ErrorOpeningiTunesNotification_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = ErrorOpeningiTunesNotification_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = ErrorOpeningiTunesNotification_FR;
                    }
                    else
                    {
                        outString = ErrorOpeningiTunesNotification;
                    }
                    break;
                // The key and fields use the spelling RecievingShortText as they stand.
                // RecievingShortText and RecievingText are separate keys reading separate fields.
                case tLocString.RecievingShortText:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = RecievingShortText_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = RecievingShortText_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = RecievingShortText_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = RecievingShortText_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = RecievingShortText_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = RecievingShortText_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = RecievingShortText_FR;
                    }
                    else
                    {
                        outString = RecievingShortText;
                    }
                    break;
                // RecievingText is a plain lookup. With "fr", all seven tests run and the last
                // picks RecievingText_FR.
                case tLocString.RecievingText:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = RecievingText_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = RecievingText_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = RecievingText_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = RecievingText_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = RecievingText_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = RecievingText_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = RecievingText_FR;
                    }
                    else
                    {
                        outString = RecievingText;
                    }
                    break;
                // SendingText follows the standard pattern. "ja" returns SendingText_JA after one
                // comparison.
                case tLocString.SendingText:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SendingText_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SendingText_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SendingText_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SendingText_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SendingText_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SendingText_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SendingText_FR;
                    }
                    else
                    {
                        outString = SendingText;
                    }
                    break;
                // ScanningiTunes is returned undecorated. An unmatched code such as "tr" gets
                // plain ScanningiTunes.
                case tLocString.ScanningiTunes:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = ScanningiTunes_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = ScanningiTunes_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = ScanningiTunes_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = ScanningiTunes_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = ScanningiTunes_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = ScanningiTunes_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = ScanningiTunes_FR;
                    }
                    else
                    {
                        outString = ScanningiTunes;
                    }
                    break;
                // NoPlayInformation gets two trailing Returns after lookup. The next two
                // "No…Information" keys get none.
                case tLocString.NoPlayInformation:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = NoPlayInformation_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = NoPlayInformation_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = NoPlayInformation_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = NoPlayInformation_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = NoPlayInformation_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = NoPlayInformation_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = NoPlayInformation_FR;
                    }
                    else
                    {
                        outString = NoPlayInformation;
                    }
                    // The result is text + Return + Return. For "ru" this is NoPlayInformation_RU
                    // followed by two Returns.
                    outString = outString + Return + Return;
                    break;
                // NoRatingInformation is returned with no Return, unlike NoPlayInformation and
                // NoBookmarkInformation, which each get two.
                case tLocString.NoRatingInformation:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = NoRatingInformation_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = NoRatingInformation_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = NoRatingInformation_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = NoRatingInformation_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = NoRatingInformation_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = NoRatingInformation_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = NoRatingInformation_FR;
                    }
                    else
                    {
                        outString = NoRatingInformation;
                    }
                    break;
                // NoPlaylistInformation is also returned without Returns. With "ko",
                // NoPlaylistInformation_KO is chosen.
                case tLocString.NoPlaylistInformation:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = NoPlaylistInformation_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = NoPlaylistInformation_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = NoPlaylistInformation_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = NoPlaylistInformation_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = NoPlaylistInformation_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = NoPlaylistInformation_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = NoPlaylistInformation_FR;
                    }
                    else
                    {
                        outString = NoPlaylistInformation;
                    }
                    break;
                // iTunesIsClueless gets one trailing Return after lookup.
                case tLocString.iTunesIsClueless:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = iTunesIsClueless_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = iTunesIsClueless_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = iTunesIsClueless_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = iTunesIsClueless_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = iTunesIsClueless_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = iTunesIsClueless_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = iTunesIsClueless_FR;
                    }
                    else
                    {
                        outString = iTunesIsClueless;
                    }
                    // Appends one Return. For "es" this is iTunesIsClueless_ES + Return.
                    outString += Return;
                    break;
                // AudibleSkipping is a plain lookup. It is separate from SyncStatusAudible and
                // reads its own fields.
                case tLocString.AudibleSkipping:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = AudibleSkipping_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = AudibleSkipping_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = AudibleSkipping_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = AudibleSkipping_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = AudibleSkipping_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = AudibleSkipping_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = AudibleSkipping_FR;
                    }
                    else
                    {
                        outString = AudibleSkipping;
                    }
                    break;
                // DeletedString is returned undecorated. It is a different key from
                // SyncStatusDeleted, with its own fields.
                case tLocString.DeletedString:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = DeletedString_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = DeletedString_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = DeletedString_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = DeletedString_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = DeletedString_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = DeletedString_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = DeletedString_FR;
                    }
                    else
                    {
                        outString = DeletedString;
                    }
                    break;
                // FinishedSync is a plain lookup with no Return. Compare
                // FinishedSyncingMessageString, which appends one.
                case tLocString.FinishedSync:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = FinishedSync_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = FinishedSync_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = FinishedSync_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = FinishedSync_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = FinishedSync_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = FinishedSync_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = FinishedSync_FR;
                    }
                    else
                    {
                        outString = FinishedSync;
                    }
                    break;
                // NoPlaylistsSelected follows the standard pattern. "de" gives
                // NoPlaylistsSelected_DE after five comparisons.
                case tLocString.NoPlaylistsSelected:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = NoPlaylistsSelected_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = NoPlaylistsSelected_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = NoPlaylistsSelected_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = NoPlaylistsSelected_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = NoPlaylistsSelected_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = NoPlaylistsSelected_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = NoPlaylistsSelected_FR;
                    }
                    else
                    {
                        outString = NoPlaylistsSelected;
                    }
                    break;
                // LiteRestrictions is returned as is. "pt" reaches LiteRestrictions_PT on the
                // sixth test.
                case tLocString.LiteRestrictions:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = LiteRestrictions_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = LiteRestrictions_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = LiteRestrictions_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = LiteRestrictions_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = LiteRestrictions_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = LiteRestrictions_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = LiteRestrictions_FR;
                    }
                    else
                    {
                        outString = LiteRestrictions;
                    }
                    break;
                // FailedAndReturn is returned with no Return appended here, unlike DoneAndReturn
                // above.
                case tLocString.FailedAndReturn:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = FailedAndReturn_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = FailedAndReturn_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = FailedAndReturn_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = FailedAndReturn_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = FailedAndReturn_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = FailedAndReturn_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = FailedAndReturn_FR;
                    }
                    else
                    {
                        outString = FailedAndReturn;
                    }
                    break;
                // Retrying is a plain lookup. With "fr", six tests fail before Retrying_FR is
                // picked.
                case tLocString.Retrying:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Retrying_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Retrying_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Retrying_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Retrying_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Retrying_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Retrying_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Retrying_FR;
                    }
                    else
                    {
                        outString = Retrying;
                    }
                    break;
                // FailedToUpdatePlaylist is returned undecorated. "ja" gives
                // FailedToUpdatePlaylist_JA after one comparison.
                case tLocString.FailedToUpdatePlaylist:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = FailedToUpdatePlaylist_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = FailedToUpdatePlaylist_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = FailedToUpdatePlaylist_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = FailedToUpdatePlaylist_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = FailedToUpdatePlaylist_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = FailedToUpdatePlaylist_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = FailedToUpdatePlaylist_FR;
                    }
                    else
                    {
                        outString = FailedToUpdatePlaylist;
                    }
                    break;
                // EnableNotifications starts a long run of keys from here to the end of the
                // switch. All of them are returned exactly as stored except NewVersionAvailable,
                // which appends a Return.
                case tLocString.EnableNotifications:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = EnableNotifications_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = EnableNotifications_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = EnableNotifications_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = EnableNotifications_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = EnableNotifications_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = EnableNotifications_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = EnableNotifications_FR;
                    }
                    else
                    {
                        outString = EnableNotifications;
                    }
                    break;
                // CurrentTransferStatus is a plain lookup. "ru" matches on the second comparison.
                case tLocString.CurrentTransferStatus:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = CurrentTransferStatus_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = CurrentTransferStatus_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = CurrentTransferStatus_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = CurrentTransferStatus_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = CurrentTransferStatus_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = CurrentTransferStatus_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = CurrentTransferStatus_FR;
                    }
                    else
                    {
                        outString = CurrentTransferStatus;
                    }
                    break;
                // APIVersion follows the standard pattern. An unmatched code such as "it" yields
                // plain APIVersion.
                case tLocString.APIVersion:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = APIVersion_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = APIVersion_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = APIVersion_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = APIVersion_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = APIVersion_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = APIVersion_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = APIVersion_FR;
                    }
                    else
                    {
                        outString = APIVersion;
                    }
                    break;
                // LibraryNameLabel is returned unchanged. "ko" gives LibraryNameLabel_KO on the
                // third test.
                case tLocString.LibraryNameLabel:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = LibraryNameLabel_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = LibraryNameLabel_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = LibraryNameLabel_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = LibraryNameLabel_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = LibraryNameLabel_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = LibraryNameLabel_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = LibraryNameLabel_FR;
                    }
                    else
                    {
                        outString = LibraryNameLabel;
                    }
                    break;
                // HostnameLabel is a plain lookup. With "es", HostnameLabel_ES is picked after
                // four comparisons.
                case tLocString.HostnameLabel:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = HostnameLabel_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = HostnameLabel_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = HostnameLabel_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = HostnameLabel_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = HostnameLabel_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = HostnameLabel_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = HostnameLabel_FR;
                    }
                    else
                    {
                        outString = HostnameLabel;
                    }
                    break;
                // IPAddressLabel is returned as stored. This key is separate from NoIPDetected
                // above.
                case tLocString.IPAddressLabel:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = IPAddressLabel_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = IPAddressLabel_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = IPAddressLabel_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = IPAddressLabel_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = IPAddressLabel_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = IPAddressLabel_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = IPAddressLabel_FR;
                    }
                    else
                    {
                        outString = IPAddressLabel;
                    }
                    break;
                // EnableServerLogging follows the standard pattern. "de" gives
                // EnableServerLogging_DE on the fifth comparison.
                case tLocString.EnableServerLogging:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = EnableServerLogging_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = EnableServerLogging_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = EnableServerLogging_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = EnableServerLogging_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = EnableServerLogging_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = EnableServerLogging_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = EnableServerLogging_FR;
                    }
                    else
                    {
                        outString = EnableServerLogging;
                    }
                    break;
                // AmazonPlaylistLabel is a plain lookup. AmazonPathLabel a few cases below is a
                // separate key.
                case tLocString.AmazonPlaylistLabel:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = AmazonPlaylistLabel_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = AmazonPlaylistLabel_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = AmazonPlaylistLabel_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = AmazonPlaylistLabel_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = AmazonPlaylistLabel_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = AmazonPlaylistLabel_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = AmazonPlaylistLabel_FR;
                    }
                    else
                    {
                        outString = AmazonPlaylistLabel;
                    }
                    break;
                // VideoPathLabel is returned unchanged. "pt" yields VideoPathLabel_PT after six
                // comparisons.
                case tLocString.VideoPathLabel:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = VideoPathLabel_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = VideoPathLabel_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = VideoPathLabel_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = VideoPathLabel_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = VideoPathLabel_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = VideoPathLabel_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = VideoPathLabel_FR;
                    }
                    else
                    {
                        outString = VideoPathLabel;
                    }
                    break;
                // PhotoPathLabel follows the same pattern as VideoPathLabel but reads its own
                // field family.
                case tLocString.PhotoPathLabel:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = PhotoPathLabel_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = PhotoPathLabel_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = PhotoPathLabel_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = PhotoPathLabel_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = PhotoPathLabel_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = PhotoPathLabel_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = PhotoPathLabel_FR;
                    }
                    else
                    {
                        outString = PhotoPathLabel;
                    }
                    break;
                // AmazonPathLabel is a plain lookup. With "fr", all seven comparisons run before
                // AmazonPathLabel_FR is picked.
                case tLocString.AmazonPathLabel:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = AmazonPathLabel_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = AmazonPathLabel_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = AmazonPathLabel_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = AmazonPathLabel_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = AmazonPathLabel_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = AmazonPathLabel_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = AmazonPathLabel_FR;
                    }
                    else
                    {
                        outString = AmazonPathLabel;
                    }
                    break;
                // PasswordLabel is returned as stored, so it is the label text only. "ja" picks
                // PasswordLabel_JA on the first test.
                case tLocString.PasswordLabel:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = PasswordLabel_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = PasswordLabel_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = PasswordLabel_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = PasswordLabel_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = PasswordLabel_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = PasswordLabel_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = PasswordLabel_FR;
                    }
                    else
                    {
                        outString = PasswordLabel;
                    }
                    break;
                // PortLabel is a plain lookup. "ru" selects PortLabel_RU on the second test.
                case tLocString.PortLabel:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = PortLabel_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = PortLabel_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = PortLabel_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = PortLabel_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = PortLabel_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = PortLabel_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = PortLabel_FR;
                    }
                    else
                    {
                        outString = PortLabel;
                    }
                    break;
                // SaveButton is returned unchanged. An unmatched code yields the unsuffixed
                // SaveButton.
                case tLocString.SaveButton:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SaveButton_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SaveButton_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SaveButton_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SaveButton_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SaveButton_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SaveButton_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SaveButton_FR;
                    }
                    else
                    {
                        outString = SaveButton;
                    }
                    break;
                // CancelButton follows the standard pattern. "ko" picks CancelButton_KO after
                // three comparisons.
                case tLocString.CancelButton:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = CancelButton_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = CancelButton_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = CancelButton_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = CancelButton_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = CancelButton_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = CancelButton_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = CancelButton_FR;
                    }
                    else
                    {
                        outString = CancelButton;
                    }
                    break;
                // USBSettingsHeader is a plain lookup. WiFiSettingsHeader below is a separate key
                // with its own fields.
                case tLocString.USBSettingsHeader:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = USBSettingsHeader_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = USBSettingsHeader_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = USBSettingsHeader_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = USBSettingsHeader_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = USBSettingsHeader_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = USBSettingsHeader_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = USBSettingsHeader_FR;
                    }
                    else
                    {
                        outString = USBSettingsHeader;
                    }
                    break;
                // ServerInformationHeader is returned as stored. "es" picks
                // ServerInformationHeader_ES on the fourth test.
                case tLocString.ServerInformationHeader:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = ServerInformationHeader_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = ServerInformationHeader_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = ServerInformationHeader_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = ServerInformationHeader_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = ServerInformationHeader_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = ServerInformationHeader_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = ServerInformationHeader_FR;
                    }
                    else
                    {
                        outString = ServerInformationHeader;
                    }
                    break;
                // AboutiSyncr is a plain lookup. "de" picks AboutiSyncr_DE after five comparisons.
                case tLocString.AboutiSyncr:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = AboutiSyncr_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = AboutiSyncr_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = AboutiSyncr_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = AboutiSyncr_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = AboutiSyncr_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = AboutiSyncr_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = AboutiSyncr_FR;
                    }
                    else
                    {
                        outString = AboutiSyncr;
                    }
                    break;
                // AutoLaunch follows the standard pattern. "pt" picks AutoLaunch_PT on the sixth
                // test.
                case tLocString.AutoLaunch:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = AutoLaunch_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = AutoLaunch_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = AutoLaunch_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = AutoLaunch_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = AutoLaunch_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = AutoLaunch_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = AutoLaunch_FR;
                    }
                    else
                    {
                        outString = AutoLaunch;
                    }
                    break;
                // WiFiSettingsHeader is returned unchanged. "fr" is the last code tried and yields
                // WiFiSettingsHeader_FR.
                case tLocString.WiFiSettingsHeader:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = WiFiSettingsHeader_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = WiFiSettingsHeader_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = WiFiSettingsHeader_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = WiFiSettingsHeader_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = WiFiSettingsHeader_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = WiFiSettingsHeader_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = WiFiSettingsHeader_FR;
                    }
                    else
                    {
                        outString = WiFiSettingsHeader;
                    }
                    break;
                // AutoSync is a plain lookup. "ja" returns AutoSync_JA after one comparison.
                case tLocString.AutoSync:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = AutoSync_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = AutoSync_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = AutoSync_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = AutoSync_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = AutoSync_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = AutoSync_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = AutoSync_FR;
                    }
                    else
                    {
                        outString = AutoSync;
                    }
                    break;
                // GetSoftwareButton is returned as stored. "ru" picks GetSoftwareButton_RU on the
                // second test.
                case tLocString.GetSoftwareButton:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = GetSoftwareButton_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = GetSoftwareButton_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = GetSoftwareButton_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = GetSoftwareButton_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = GetSoftwareButton_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = GetSoftwareButton_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = GetSoftwareButton_FR;
                    }
                    else
                    {
                        outString = GetSoftwareButton;
                    }
                    break;
                // Tutorials follows the standard pattern. An unmatched code such as "nl" gets
                // plain Tutorials.
                case tLocString.Tutorials:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Tutorials_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Tutorials_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Tutorials_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Tutorials_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Tutorials_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Tutorials_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Tutorials_FR;
                    }
                    else
                    {
                        outString = Tutorials;
                    }
                    break;
                // HelpMenuHeader is a plain lookup. "ko" picks HelpMenuHeader_KO on the third
                // test.
                case tLocString.HelpMenuHeader:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = HelpMenuHeader_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = HelpMenuHeader_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = HelpMenuHeader_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = HelpMenuHeader_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = HelpMenuHeader_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = HelpMenuHeader_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = HelpMenuHeader_FR;
                    }
                    else
                    {
                        outString = HelpMenuHeader;
                    }
                    break;
                // iSyncrSettingsDialogHeader is returned unchanged. "es" picks the _ES field after
                // four comparisons.
                case tLocString.iSyncrSettingsDialogHeader:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = iSyncrSettingsDialogHeader_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = iSyncrSettingsDialogHeader_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = iSyncrSettingsDialogHeader_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = iSyncrSettingsDialogHeader_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = iSyncrSettingsDialogHeader_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = iSyncrSettingsDialogHeader_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = iSyncrSettingsDialogHeader_FR;
                    }
                    else
                    {
                        outString = iSyncrSettingsDialogHeader;
                    }
                    break;
                // CheckForUpdate is a plain lookup. Update, the next key, reads its own separate
                // fields.
                case tLocString.CheckForUpdate:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = CheckForUpdate_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = CheckForUpdate_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = CheckForUpdate_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = CheckForUpdate_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = CheckForUpdate_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = CheckForUpdate_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = CheckForUpdate_FR;
                    }
                    else
                    {
                        outString = CheckForUpdate;
                    }
                    break;
                // Update follows the standard pattern. "de" picks Update_DE on the fifth test.
                case tLocString.Update:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Update_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Update_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Update_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Update_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Update_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Update_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Update_FR;
                    }
                    else
                    {
                        outString = Update;
                    }
                    break;
                // Downloading is returned as stored. "pt" picks Downloading_PT after six
                // comparisons.
                case tLocString.Downloading:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Downloading_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Downloading_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Downloading_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Downloading_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Downloading_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Downloading_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Downloading_FR;
                    }
                    else
                    {
                        outString = Downloading;
                    }
                    break;
                // UsingTheLatestVersion is a plain lookup. "fr" needs all seven tests before
                // UsingTheLatestVersion_FR is chosen.
                case tLocString.UsingTheLatestVersion:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = UsingTheLatestVersion_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = UsingTheLatestVersion_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = UsingTheLatestVersion_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = UsingTheLatestVersion_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = UsingTheLatestVersion_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = UsingTheLatestVersion_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = UsingTheLatestVersion_FR;
                    }
                    else
                    {
                        outString = UsingTheLatestVersion;
                    }
                    break;
                // UpdateAvailableButton is returned unchanged. "ja" picks UpdateAvailableButton_JA
                // on the first test.
                case tLocString.UpdateAvailableButton:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = UpdateAvailableButton_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = UpdateAvailableButton_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = UpdateAvailableButton_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = UpdateAvailableButton_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = UpdateAvailableButton_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = UpdateAvailableButton_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = UpdateAvailableButton_FR;
                    }
                    else
                    {
                        outString = UpdateAvailableButton;
                    }
                    break;
                // NewVersionClickToUpdate is a plain lookup. NewVersionAvailable, the next key, is
                // the one that gets a Return.
                case tLocString.NewVersionClickToUpdate:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = NewVersionClickToUpdate_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = NewVersionClickToUpdate_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = NewVersionClickToUpdate_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = NewVersionClickToUpdate_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = NewVersionClickToUpdate_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = NewVersionClickToUpdate_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = NewVersionClickToUpdate_FR;
                    }
                    else
                    {
                        outString = NewVersionClickToUpdate;
                    }
                    break;
                // NewVersionAvailable is the only key from EnableNotifications to the end of the
                // switch that is reshaped after lookup: it gets one trailing Return.
                case tLocString.NewVersionAvailable:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = NewVersionAvailable_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = NewVersionAvailable_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = NewVersionAvailable_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = NewVersionAvailable_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = NewVersionAvailable_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = NewVersionAvailable_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = NewVersionAvailable_FR;
                    }
                    else
                    {
                        outString = NewVersionAvailable;
                    }
                    // Appends one Return. For "ru" the result is NewVersionAvailable_RU + Return.
                    outString += Return;
                    break;
                // FetchingLatestVersion is returned as stored. "ko" picks FetchingLatestVersion_KO
                // on the third test.
                case tLocString.FetchingLatestVersion:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = FetchingLatestVersion_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = FetchingLatestVersion_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = FetchingLatestVersion_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = FetchingLatestVersion_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = FetchingLatestVersion_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = FetchingLatestVersion_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = FetchingLatestVersion_FR;
                    }
                    else
                    {
                        outString = FetchingLatestVersion;
                    }
                    break;
                // Sync is a plain lookup. It is a separate key from SyncOptions, SyncAnyway and
                // the other Sync-prefixed keys.
                case tLocString.Sync:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Sync_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Sync_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Sync_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Sync_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Sync_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Sync_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Sync_FR;
                    }
                    else
                    {
                        outString = Sync;
                    }
                    break;
                // Exit follows the standard pattern. "es" picks Exit_ES after four comparisons.
                case tLocString.Exit:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Exit_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Exit_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Exit_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Exit_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Exit_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Exit_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Exit_FR;
                    }
                    else
                    {
                        outString = Exit;
                    }
                    break;
                // Options is returned unchanged. It is separate from SyncOptions,
                // ReverseSyncOptions and AdvancedSyncOptions below.
                case tLocString.Options:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Options_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Options_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Options_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Options_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Options_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Options_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Options_FR;
                    }
                    else
                    {
                        outString = Options;
                    }
                    break;
                // StorageCapacity is a plain lookup. FreeSpace further down reads its own fields.
                case tLocString.StorageCapacity:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = StorageCapacity_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = StorageCapacity_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = StorageCapacity_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = StorageCapacity_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = StorageCapacity_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = StorageCapacity_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = StorageCapacity_FR;
                    }
                    else
                    {
                        outString = StorageCapacity;
                    }
                    break;
                // RemoveMusicNotInThese is returned as stored. "de" picks RemoveMusicNotInThese_DE
                // on the fifth test.
                case tLocString.RemoveMusicNotInThese:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = RemoveMusicNotInThese_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = RemoveMusicNotInThese_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = RemoveMusicNotInThese_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = RemoveMusicNotInThese_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = RemoveMusicNotInThese_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = RemoveMusicNotInThese_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = RemoveMusicNotInThese_FR;
                    }
                    else
                    {
                        outString = RemoveMusicNotInThese;
                    }
                    break;
                // UploadPathLabel follows the standard pattern. "pt" picks UploadPathLabel_PT
                // after six comparisons.
                case tLocString.UploadPathLabel:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = UploadPathLabel_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = UploadPathLabel_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = UploadPathLabel_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = UploadPathLabel_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = UploadPathLabel_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = UploadPathLabel_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = UploadPathLabel_FR;
                    }
                    else
                    {
                        outString = UploadPathLabel;
                    }
                    break;
                // UploadPlaylistName is a plain lookup. "fr" needs all seven tests.
                case tLocString.UploadPlaylistName:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = UploadPlaylistName_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = UploadPlaylistName_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = UploadPlaylistName_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = UploadPlaylistName_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = UploadPlaylistName_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = UploadPlaylistName_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = UploadPlaylistName_FR;
                    }
                    else
                    {
                        outString = UploadPlaylistName;
                    }
                    break;
                // MP3FolderNameLabel is returned unchanged. FolderNameLabel below is a separate
                // key.
                case tLocString.MP3FolderNameLabel:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = MP3FolderNameLabel_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = MP3FolderNameLabel_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = MP3FolderNameLabel_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = MP3FolderNameLabel_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = MP3FolderNameLabel_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = MP3FolderNameLabel_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = MP3FolderNameLabel_FR;
                    }
                    else
                    {
                        outString = MP3FolderNameLabel;
                    }
                    break;
                // DeleteAfterUpload is a plain lookup. "ja" picks DeleteAfterUpload_JA on the
                // first comparison.
                case tLocString.DeleteAfterUpload:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = DeleteAfterUpload_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = DeleteAfterUpload_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = DeleteAfterUpload_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = DeleteAfterUpload_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = DeleteAfterUpload_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = DeleteAfterUpload_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = DeleteAfterUpload_FR;
                    }
                    else
                    {
                        outString = DeleteAfterUpload;
                    }
                    break;
                // UploadMP3s follows the standard pattern. "ru" picks UploadMP3s_RU on the second
                // test.
                case tLocString.UploadMP3s:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = UploadMP3s_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = UploadMP3s_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = UploadMP3s_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = UploadMP3s_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = UploadMP3s_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = UploadMP3s_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = UploadMP3s_FR;
                    }
                    else
                    {
                        outString = UploadMP3s;
                    }
                    break;
                // ReverseSyncOptions is returned as stored. An unmatched code gets plain
                // ReverseSyncOptions.
                case tLocString.ReverseSyncOptions:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = ReverseSyncOptions_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = ReverseSyncOptions_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = ReverseSyncOptions_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = ReverseSyncOptions_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = ReverseSyncOptions_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = ReverseSyncOptions_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = ReverseSyncOptions_FR;
                    }
                    else
                    {
                        outString = ReverseSyncOptions;
                    }
                    break;
                // AdvancedSyncOptions is a plain lookup. "ko" picks AdvancedSyncOptions_KO after
                // three comparisons.
                case tLocString.AdvancedSyncOptions:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = AdvancedSyncOptions_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = AdvancedSyncOptions_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = AdvancedSyncOptions_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = AdvancedSyncOptions_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = AdvancedSyncOptions_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = AdvancedSyncOptions_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = AdvancedSyncOptions_FR;
                    }
                    else
                    {
                        outString = AdvancedSyncOptions;
                    }
                    break;
                // RememberSelected is returned unchanged. "es" picks RememberSelected_ES on the
                // fourth test.
                case tLocString.RememberSelected:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = RememberSelected_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = RememberSelected_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = RememberSelected_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = RememberSelected_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = RememberSelected_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = RememberSelected_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = RememberSelected_FR;
                    }
                    else
                    {
                        outString = RememberSelected;
                    }
                    break;
                // SyncOnlyChecked follows the standard pattern. "de" picks SyncOnlyChecked_DE on
                // the fifth test.
                case tLocString.SyncOnlyChecked:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncOnlyChecked_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncOnlyChecked_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncOnlyChecked_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncOnlyChecked_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncOnlyChecked_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncOnlyChecked_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncOnlyChecked_FR;
                    }
                    else
                    {
                        outString = SyncOnlyChecked;
                    }
                    break;
                // SynciTunesAlbumArt is a plain lookup. "pt" picks SynciTunesAlbumArt_PT after six
                // comparisons.
                case tLocString.SynciTunesAlbumArt:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SynciTunesAlbumArt_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SynciTunesAlbumArt_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SynciTunesAlbumArt_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SynciTunesAlbumArt_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SynciTunesAlbumArt_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SynciTunesAlbumArt_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SynciTunesAlbumArt_FR;
                    }
                    else
                    {
                        outString = SynciTunesAlbumArt;
                    }
                    break;
                // SyncOptions is returned as stored. "fr" is matched only on the seventh test.
                case tLocString.SyncOptions:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncOptions_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncOptions_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncOptions_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncOptions_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncOptions_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncOptions_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncOptions_FR;
                    }
                    else
                    {
                        outString = SyncOptions;
                    }
                    break;
                // ChangingFolderWarning is a plain lookup with no Return. "ja" picks
                // ChangingFolderWarning_JA first.
                case tLocString.ChangingFolderWarning:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = ChangingFolderWarning_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = ChangingFolderWarning_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = ChangingFolderWarning_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = ChangingFolderWarning_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = ChangingFolderWarning_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = ChangingFolderWarning_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = ChangingFolderWarning_FR;
                    }
                    else
                    {
                        outString = ChangingFolderWarning;
                    }
                    break;
                // FolderNameLabel follows the standard pattern, separate from MP3FolderNameLabel.
                // "ru" picks the _RU field on the second test.
                case tLocString.FolderNameLabel:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = FolderNameLabel_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = FolderNameLabel_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = FolderNameLabel_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = FolderNameLabel_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = FolderNameLabel_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = FolderNameLabel_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = FolderNameLabel_FR;
                    }
                    else
                    {
                        outString = FolderNameLabel;
                    }
                    break;
                // Working is returned unchanged. An unmatched code such as "pl" gets plain
                // Working.
                case tLocString.Working:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Working_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Working_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Working_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Working_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Working_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Working_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Working_FR;
                    }
                    else
                    {
                        outString = Working;
                    }
                    break;
                // Done is a plain lookup, separate from DoneAndReturn, and unlike that key it gets
                // no Return. "ko" picks Done_KO.
                case tLocString.Done:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Done_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Done_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Done_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Done_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Done_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Done_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Done_FR;
                    }
                    else
                    {
                        outString = Done;
                    }
                    break;
                // Initializing is returned as stored. "es" picks Initializing_ES after four
                // comparisons.
                case tLocString.Initializing:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Initializing_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Initializing_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Initializing_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Initializing_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Initializing_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Initializing_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Initializing_FR;
                    }
                    else
                    {
                        outString = Initializing;
                    }
                    break;
                // SyncingWith is a plain lookup. "de" picks SyncingWith_DE on the fifth test.
                case tLocString.SyncingWith:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = SyncingWith_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = SyncingWith_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = SyncingWith_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = SyncingWith_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = SyncingWith_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = SyncingWith_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = SyncingWith_FR;
                    }
                    else
                    {
                        outString = SyncingWith;
                    }
                    break;
                // PercentComplete is returned exactly as stored, with nothing inserted into it
                // here. "pt" picks PercentComplete_PT on the sixth test.
                case tLocString.PercentComplete:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = PercentComplete_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = PercentComplete_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = PercentComplete_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = PercentComplete_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = PercentComplete_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = PercentComplete_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = PercentComplete_FR;
                    }
                    else
                    {
                        outString = PercentComplete;
                    }
                    break;
                // FreeSpace follows the standard pattern. "fr" needs all seven comparisons.
                case tLocString.FreeSpace:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = FreeSpace_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = FreeSpace_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = FreeSpace_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = FreeSpace_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = FreeSpace_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = FreeSpace_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = FreeSpace_FR;
                    }
                    else
                    {
                        outString = FreeSpace;
                    }
                    break;
                // XMLLoadError is a plain lookup with no Return. "ja" picks XMLLoadError_JA on the
                // first test.
                case tLocString.XMLLoadError:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = XMLLoadError_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = XMLLoadError_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = XMLLoadError_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = XMLLoadError_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = XMLLoadError_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = XMLLoadError_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = XMLLoadError_FR;
                    }
                    else
                    {
                        outString = XMLLoadError;
                    }
                    break;
                // Playlists starts a run of category keys (Playlists, Artists, Albums, Genres,
                // Podcasts) that are all returned undecorated. "ru" picks Playlists_RU.
                case tLocString.Playlists:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Playlists_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Playlists_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Playlists_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Playlists_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Playlists_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Playlists_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Playlists_FR;
                    }
                    else
                    {
                        outString = Playlists;
                    }
                    break;
                // Artists is a plain lookup. "ko" picks Artists_KO on the third test.
                case tLocString.Artists:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Artists_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Artists_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Artists_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Artists_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Artists_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Artists_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Artists_FR;
                    }
                    else
                    {
                        outString = Artists;
                    }
                    break;
                // Albums is returned as stored. "es" picks Albums_ES after four comparisons.
                case tLocString.Albums:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Albums_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Albums_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Albums_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Albums_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Albums_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Albums_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Albums_FR;
                    }
                    else
                    {
                        outString = Albums;
                    }
                    break;
                // Genres follows the standard pattern. "de" picks Genres_DE on the fifth test.
                case tLocString.Genres:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Genres_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Genres_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Genres_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Genres_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Genres_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Genres_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Genres_FR;
                    }
                    else
                    {
                        outString = Genres;
                    }
                    break;
                // Podcasts is a plain lookup. It is separate from PerPodcast at the end of the
                // switch. "pt" picks Podcasts_PT.
                case tLocString.Podcasts:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Podcasts_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Podcasts_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Podcasts_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Podcasts_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Podcasts_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Podcasts_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Podcasts_FR;
                    }
                    else
                    {
                        outString = Podcasts;
                    }
                    break;
                // ChooseSyncDrive is returned unchanged. "fr" is matched on the seventh test.
                case tLocString.ChooseSyncDrive:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = ChooseSyncDrive_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = ChooseSyncDrive_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = ChooseSyncDrive_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = ChooseSyncDrive_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = ChooseSyncDrive_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = ChooseSyncDrive_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = ChooseSyncDrive_FR;
                    }
                    else
                    {
                        outString = ChooseSyncDrive;
                    }
                    break;
                // Oldest and Newest, the next key, are separate keys with separate field families.
                // "ja" picks Oldest_JA first.
                case tLocString.Oldest:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Oldest_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Oldest_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Oldest_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Oldest_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Oldest_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Oldest_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Oldest_FR;
                    }
                    else
                    {
                        outString = Oldest;
                    }
                    break;
                // Newest is a plain lookup. An unmatched code such as "sv" gets plain Newest.
                case tLocString.Newest:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Newest_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Newest_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Newest_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Newest_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Newest_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Newest_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Newest_FR;
                    }
                    else
                    {
                        outString = Newest;
                    }
                    break;
                // Episodes follows the standard pattern. "ru" picks Episodes_RU on the second
                // test.
                case tLocString.Episodes:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Episodes_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Episodes_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Episodes_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Episodes_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Episodes_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Episodes_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Episodes_FR;
                    }
                    else
                    {
                        outString = Episodes;
                    }
                    break;
                // Unplayed is returned as stored. "ko" picks Unplayed_KO after three comparisons.
                case tLocString.Unplayed:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = Unplayed_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = Unplayed_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = Unplayed_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = Unplayed_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = Unplayed_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = Unplayed_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = Unplayed_FR;
                    }
                    else
                    {
                        outString = Unplayed;
                    }
                    break;
                // PerPodcast is the last case. After it, control leaves the switch with whatever
                // outString holds.
                case tLocString.PerPodcast:
                    if (mLanguage.Equals("ja"))
                    {
                        outString = PerPodcast_JA;
                    }
                    else if (mLanguage.Equals("ru"))
                    {
                        outString = PerPodcast_RU;
                    }
                    else if (mLanguage.Equals("ko"))
                    {
                        outString = PerPodcast_KO;
                    }
                    else if (mLanguage.Equals("es"))
                    {
                        outString = PerPodcast_ES;
                    }
                    else if (mLanguage.Equals("de"))
                    {
                        outString = PerPodcast_DE;
                    }
                    else if (mLanguage.Equals("pt"))
                    {
                        outString = PerPodcast_PT;
                    }
                    else if (mLanguage.Equals("fr"))
                    {
                        outString = PerPodcast_FR;
                    }
                    else
                    {
                        outString = PerPodcast;
                    }
                    break;
            }
            // Returns the chosen text, possibly reshaped by its case. It is null only when
            // locString had no matching case.
            return outString;
        }
    }
}
