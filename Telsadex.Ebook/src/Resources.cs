/*
 * Exposes localized interface strings as read-only properties for data binding. Each getter
 * fetches its text on every read by passing a fixed key, plus the resource file name given at
 * construction, to the SEGetStringHandler callback. Nothing is cached, so a change in what the
 * callback returns appears only once bindings read the properties again.
 * NotifyAllPropertiesChanged forces that re-read with a single PropertyChanged event whose name is
 * null, which WPF treats as every property having changed.
 */
using System;
using System.ComponentModel;

namespace Telsadex.Ebook
{
    public class SEResources : System.ComponentModel.INotifyPropertyChanged
    {

        /// <summary>
        /// Every lookup goes through this callback, so it must be non-null before any property is
        /// read.
        /// </summary>
        SEGetStringHandler _GetString;
        /// <summary>
        /// Passed as the first argument of every lookup. This lets one handler serve several
        /// resource classes whose keys overlap.
        /// </summary>
        string Resourcefile;

        /// <summary>
        /// Internal, so instances are built only inside this assembly. Neither argument is checked,
        /// so a null handler fails only later, on the first property read.
        /// </summary>
        internal SEResources(SEGetStringHandler getStringHandler, string resourceFile)
        {
            _GetString = getStringHandler;
            Resourcefile = resourceFile;
        }

        string GetString(string key)
        {
            // There is no fallback. Whatever the handler returns, null included, reaches the
            // binding unchanged, and any exception it throws escapes from the property getter.
            return _GetString(Resourcefile, key);
        }

        //--------------------------------------------------------
        public event PropertyChangedEventHandler PropertyChanged;

        void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                // Each subscriber gets this instance as sender. With no subscribers the call is
                // skipped.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        internal void NotifyAllPropertiesChanged()
        {
            // A null property name is the standard INotifyPropertyChanged signal that all
            // properties changed. One event therefore refreshes every binding on this object,
            // instead of one event per property.
            NotifyPropertyChanged(null);
        }
        //--------------------------------------------------------

        #region Component resources

        public string OK
        {
            // Each key is the literal property name. Renaming the property does not rename the
            // key, so code and resource entries must be changed together.
            get { return GetString("OK"); }
        }
        public string Cancel
        {
            get { return GetString("Cancel"); }
        }


        public string IndexDelimiter
        {
            // The delimiter is returned as plain text. How it is used to split or join anything is
            // left to the caller.
            get { return GetString("IndexDelimiter"); }
        }

        public string CantLoadAnySkin
        {
            get { return GetString("CantLoadAnySkin"); }
        }

        public string DirectxNotInstalled
        {
            get { return GetString("DirectxNotInstalled"); }
        }

        public string TelsadexEbookReader
        {
            get { return GetString("TelsadexEbookReader"); }
        }

        public string TextBox
        {
            get { return GetString("TextBox"); }
        }

        public string PageNo
        {
            // Only the text is fetched here. Any page number shown next to it is supplied by
            // whoever binds this value.
            get { return GetString("PageNo"); }
        }

        public string PreviousPage
        {
            get { return GetString("PreviousPage"); }
        }

        public string Contents
        {
            get { return GetString("Contents"); }
        }

        public string Index
        {
            get { return GetString("Index"); }
        }

        public string Search
        {
            get { return GetString("Search"); }
        }

        public string UnregisterSoftLockSuccess
        {
            get { return GetString("UnregisterSoftLockSuccess"); }
        }

        public string UnregisterSoftLockFailed
        {
            get { return GetString("UnregisterSoftLockFailed"); }
        }

        public string InvalidPassword
        {
            get { return GetString("InvalidPassword"); }
        }

        public string Favorites
        {
            get { return GetString("Favorites"); }
        }


        public string UserCancelTheOperation
        {
            get { return GetString("UserCancelTheOperation"); }
        }

        public string NextPage
        {
            get { return GetString("NextPage"); }
        }

        public string AboutCaption
        {
            get { return GetString("AboutCaption"); }
        }

        public string ColumnName
        {
            get { return GetString("ColumnName"); }
        }

        public string ApplyNow
        {
            get { return GetString("ApplyNow"); }
        }

        public string BackButton
        {
            get { return GetString("BackButton"); }
        }

        public string NextButton
        {
            get { return GetString("NextButton"); }
        }

        public string Finish
        {
            get { return GetString("Finish"); }
        }

        public string IndexResultCaption
        {
            get { return GetString("IndexResultCaption"); }
        }

        public string IndexNotCreated
        {
            get { return GetString("IndexNotCreated"); }
        }

        public string ColumnTitle
        {
            get { return GetString("ColumnTitle"); }
        }

        public string ColumnLocation
        {
            get { return GetString("ColumnLocation"); }
        }

        public string CantInitEffect
        {
            get { return GetString("CantInitEffect"); }
        }

        public string BookNotLoaded
        {
            get { return GetString("BookNotLoaded"); }
        }

        public string FileNotFound
        {
            get { return GetString("FileNotFound"); }
        }

        /// <summary>
        /// The Report_ keys share a prefix only in their spelling. Each one is looked up on its
        /// own, with no grouping in the handler call.
        /// </summary>
        public string Report_ErrorCount
        {
            get { return GetString("Report_ErrorCount"); }
        }

        public string Report_WarningCount
        {
            get { return GetString("Report_WarningCount"); }
        }

        public string Report_Divider
        {
            get { return GetString("Report_Divider"); }
        }

        public string CantCopyFile
        {
            get { return GetString("CantCopyFile"); }
        }

        public string CDLG_Filename
        {
            // The CDLG_ prefix is part of the key string itself; nothing adds or strips it during
            // lookup.
            get { return GetString("CDLG_Filename"); }
        }

        public string CDLG_FilesOfType
        {
            get { return GetString("CDLG_FilesOfType"); }
        }

        public string CDLG_Lookin
        {
            get { return GetString("CDLG_Lookin"); }
        }

        public string Open
        {
            get { return GetString("Open"); }
        }

        public string Save
        {
            get { return GetString("Save"); }
        }

        public string CantFindProjectFile
        {
            get { return GetString("CantFindProjectFile"); }
        }

        public string IndexReport_FileIndexed
        {
            get { return GetString("IndexReport_FileIndexed"); }
        }

        public string IndexReport_Finished
        {
            get { return GetString("IndexReport_Finished"); }
        }

        public string IndexReport_RecreateType
        {
            get { return GetString("IndexReport_RecreateType"); }
        }

        public string IndexReport_Start
        {
            get { return GetString("IndexReport_Start"); }
        }

        public string IndexReport_UpdateType
        {
            get { return GetString("IndexReport_UpdateType"); }
        }

        public string IndexStatus_COMPACTING
        {
            // The key goes to the handler in exactly this casing, uppercase part included, so the
            // resource entry must match whenever the handler compares keys case-sensitively.
            get { return GetString("IndexStatus_COMPACTING"); }
        }

        public string IndexStatus_File
        {
            get { return GetString("IndexStatus_File"); }
        }

        public string IndexStatus_Updating
        {
            get { return GetString("IndexStatus_Updating"); }
        }

        public string IndexStatus_Finish
        {
            get { return GetString("IndexStatus_Finish"); }
        }

        public string IndexStatus_FilePage
        {
            get { return GetString("IndexStatus_FilePage"); }
        }

        /// <summary>
        /// Several keys here, such as File, Project, Help and Search, are common words. They stay
        /// apart from same-named keys in the sibling resource classes only because each instance
        /// sends its own resource file name.
        /// </summary>
        public string File
        {
            get { return GetString("File"); }
        }

        public string Edit
        {
            get { return GetString("Edit"); }
        }

        public string View
        {
            get { return GetString("View"); }
        }

        public string Size
        {
            get { return GetString("Size"); }
        }

        public string Window
        {
            get { return GetString("Window"); }
        }

        public string Project
        {
            get { return GetString("Project"); }
        }

        public string Tools
        {
            get { return GetString("Tools"); }
        }

        public string Help
        {
            get { return GetString("Help"); }
        }

        public string Go
        {
            get { return GetString("Go"); }
        }

        public string NewTopic
        {
            get { return GetString("NewTopic"); }
        }

        public string Rectangle
        {
            get { return GetString("Rectangle"); }
        }

        public string PageDisplay
        {
            get { return GetString("PageDisplay"); }
        }
                
        public string DoYouWantRemoveItem
        {
            get { return GetString("DoYouWantRemoveItem"); }
        }
                
        public string PageNote
        {
            get { return GetString("PageNote"); }
        }

        public string PageCountFormat
        {
            // PageCountFormat and PageCountFormat2 are separate keys. No formatting happens in
            // this class, so any placeholders in the returned text must be filled by the caller.
            get { return GetString("PageCountFormat"); }
        }

        public string PageCountFormat2
        {
            get { return GetString("PageCountFormat2"); }
        }

        public string PropetriesWindowCaption
        {
            // The key is the exact text PropetriesWindowCaption. The resource entry must carry
            // that same spelling or the lookup will not match.
            get { return GetString("PropetriesWindowCaption"); }
        }
                
        public string Pencil
        {
            get { return GetString("Pencil"); }
        }

        public string StickyNote
        {
            get { return GetString("StickyNote"); }
        }

        public string HighlighText
        {
            // As with the other keys, HighlighText is sent as written, and the resource entry has
            // to use the identical spelling.
            get { return GetString("HighlighText"); }
        }
               
        public string CantFindMediaInCD
        {
            get { return GetString("CantFindMediaInCD"); }
        }

        public string LookFor
        {
            get { return GetString("LookFor"); }
        }

        public string NewFolder
        {
            get { return GetString("NewFolder"); }
        }

        public string RestartNeeded
        {
            get { return GetString("RestartNeeded"); }
        }

        public string PleaseWait
        {
            get { return GetString("PleaseWait"); }
        }

        public string TextTip
        {
            get { return GetString("TextTip"); }
        }

        public string Version
        {
            get { return GetString("Version"); }
        }



        public string CloseButtonLable
        {
            // The key CloseButtonLable is sent exactly as spelled. Changing the property name
            // without changing the key string leaves the lookup unchanged, and the reverse breaks
            // it.
            get { return GetString("CloseButtonLable"); }
        }

        #endregion

        #region Service page resources

        public string Email
        {
            // The service page strings go through the same handler and resource file as the
            // component strings. The region only groups them in the source.
            get { return GetString("Email"); }
        }

        public string Phone
        {
            get { return GetString("Phone"); }
        }

        public string Web
        {
            get { return GetString("Web"); }
        }
        #endregion
    }
}
