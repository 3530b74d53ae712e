/*
 * Turns the engine's string lookup into read-only properties, one per reader command or control,
 * for data binding. Each getter passes its own key and the stored resource file name to the
 * engine's delegate and returns the result as is. Nothing is cached, so every binding read reaches
 * the delegate again. The engine builds an instance with the delegate and file name. After it
 * changes what the delegate returns, it calls NotifyAllPropertiesChanged so that bound labels read
 * their values again.
 */
using System.ComponentModel;
using System.Security.Permissions;

namespace Telsadex.Ebook
{
    /// <summary>
    /// Exposes one localized label per reader command as a bindable property, so XAML can bind to a
    /// property name that matches the command name.
    /// </summary>
    public class SECommandResources : INotifyPropertyChanged
    {
        /// <summary>
        /// Supplied by the engine; every property read goes through it together with the resource
        /// file name.
        /// </summary>
        SEGetStringHandler _GetString;
        /// <summary>
        /// This is the first argument of every lookup. An instance serves only one resource file,
        /// so labels from another file need a separate instance.
        /// </summary>
        string Resourcefile;

        /// <summary>
        /// Internal so only the engine creates instances; the handler and file name are fixed for
        /// the object's lifetime.
        /// </summary>
        internal SECommandResources(SEGetStringHandler getStringHandler, string resourceFile)
        {
            // Neither argument is checked here. A null handler is only found at the first property
            // read, when the delegate call throws NullReferenceException.
            this._GetString = getStringHandler;
            // Nothing in the class changes this field later, so every property read uses the file
            // name given at construction.
            this.Resourcefile = resourceFile;
        }

        /// <summary>
        /// Looks the key up on every read, so a label reflects the current language as soon as
        /// bindings re-read it; nothing is cached here.
        /// </summary>
        private string GetString(string key)
        {
            // Binding to SearchBox, for example, runs _GetString(Resourcefile, "SearchBox") and
            // returns its result unchanged, whether that is null or empty.
            return _GetString(Resourcefile, key);
        }

        /// <summary>
        /// In the code here the event is raised only with a null property name, so subscribers see
        /// nothing but whole-object refreshes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when a subscriber is attached, so calling this with no bindings is
        /// harmless.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            // With no subscriber attached, the field is null and invoking it would throw.
            if (PropertyChanged != null)
            {
                // The sender is this instance. When info is null, PropertyName in the arguments is
                // null as well.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// A null property name tells WPF bindings that every property changed, so one call
        /// refreshes all labels after a language or resource change. Without it, labels keep the
        /// old text until the window is rebuilt.
        /// </summary>
        internal void NotifyAllPropertiesChanged()
        {
            // Each bound label calls its getter again after this, so one refresh costs one handler
            // call per bound property.
            NotifyPropertyChanged(null);
        }

        #region SE Engine Commands
        /// <summary>
        /// Each key is a string literal that repeats its property name. Bindings find the property
        /// by name, and the lookup uses the literal, so both must change together. A new label
        /// needs a property here and an entry under the same key in the resource file.
        /// </summary>
        public string SearchBox { get { return GetString("SearchBox"); } }
        public string NewFolder { get { return GetString("NewFolder"); } }
        public string LocateTopic { get { return GetString("LocateTopic"); } }
        public string NavigateHome { get { return GetString("NavigateHome"); } }
        public string ShowContentsWindow { get { return GetString("ShowContentsWindow"); } }
        public string ShowIndexWindow { get { return GetString("ShowIndexWindow"); } }
        public string ShowFavoritesWindow { get { return GetString("ShowFavoritesWindow"); } }
        public string NavigateBack { get { return GetString("NavigateBack"); } }
        public string NavigateForward { get { return GetString("NavigateForward"); } }
        public string ShowSearchWindow { get { return GetString("ShowSearchWindow"); } }
        public string NavigateBlank { get { return GetString("NavigateBlank"); } }
        public string NavigatePreviousTopic { get { return GetString("NavigatePreviousTopic"); } }
        public string NavigateNextTopic { get { return GetString("NavigateNextTopic"); } }
        public string ZoomIn { get { return GetString("ZoomIn"); } }
        public string ZoomOut { get { return GetString("ZoomOut"); } }
        public string ZoomActualSize { get { return GetString("ZoomActualSize"); } }
        /// <summary>
        /// StopMedia, TogglePlayMedia, PauseMedia and PlayMedia are four separate keys, so each
        /// needs its own entry even though the actions are related.
        /// </summary>
        public string StopMedia { get { return GetString("StopMedia"); } }
        public string TogglePlayMedia { get { return GetString("TogglePlayMedia"); } }
        public string ToggleFullScreen { get { return GetString("ToggleFullScreen"); } }
        public string ToggleFullView { get { return GetString("ToggleFullView"); } }
        public string ShowAboutWindow { get { return GetString("ShowAboutWindow"); } }
        public string Refresh { get { return GetString("Refresh"); } }
        public string ZoomFitPage { get { return GetString("ZoomFitPage"); } }
        /// <summary>
        /// Keyed like the others; the value comes from whatever the resource file holds under this
        /// key.
        /// </summary>
        public string Test1 { get { return GetString("Test1"); } }
        public string Zoom200 { get { return GetString("Zoom200"); } }
        public string Zoom50 { get { return GetString("Zoom50"); } }
        public string CopyAddress { get { return GetString("CopyAddress"); } }
        public string ToggleMute { get { return GetString("ToggleMute"); } }
        public string ShowOptionsWindow { get { return GetString("ShowOptionsWindow"); } }
        public string ToggleNavigationPaneVisible { get { return GetString("ToggleNavigationPaneVisible"); } }
        public string DeleteSelection { get { return GetString("DeleteSelection"); } }
        public string RenameSelection { get { return GetString("RenameSelection"); } }
        /// <summary>
        /// VolumeSlider, MediaSlider and MediaTimer name controls rather than actions, but they
        /// follow the same lookup rule.
        /// </summary>
        public string VolumeSlider { get { return GetString("VolumeSlider"); } }
        public string MediaSlider { get { return GetString("MediaSlider"); } }
        public string PauseMedia { get { return GetString("PauseMedia"); } }
        public string PlayMedia { get { return GetString("PlayMedia"); } }

        /// <summary>
        /// Same pattern continues: the property name is passed verbatim as the lookup key.
        /// </summary>
        public string CopySelection { get { return GetString("CopySelection"); } }
        public string ShowPrintWindow { get { return GetString("ShowPrintWindow"); } }
        public string ShowPageSetupWindow { get { return GetString("ShowPageSetupWindow"); } }
        public string ShowPrintPreview { get { return GetString("ShowPrintPreview"); } }
        public string ShowFindWindow { get { return GetString("ShowFindWindow"); } }
        public string SelectAll { get { return GetString("SelectAll"); } }
        public string MoveSelection { get { return GetString("MoveSelection"); } }
        public string Exit { get { return GetString("Exit"); } }
        public string CutSelection { get { return GetString("CutSelection"); } }
        public string Paste { get { return GetString("Paste"); } }
        public string ZoomFitWidth { get { return GetString("ZoomFitWidth"); } }
        public string MediaTimer { get { return GetString("MediaTimer"); } }
        public string NavigatePreviousPage { get { return GetString("NavigatePreviousPage"); } }
        public string NavigateNextPage { get { return GetString("NavigateNextPage"); } }
        public string QuickSearch { get { return GetString("QuickSearch"); } }
        public string OpenTelsadexWebsite { get { return GetString("OpenTelsadexWebsite"); } }
        public string ToggleEffect3dEnabled { get { return GetString("ToggleEffect3dEnabled"); } }
        public string DisplayOnePage { get { return GetString("DisplayOnePage"); } }
        public string DisplayTwoPage { get { return GetString("DisplayTwoPage"); } }
        public string OpenSelection { get { return GetString("OpenSelection"); } }
        /// <summary>
        /// ExportFile and ExportFiles differ only by the final letter. They are separate keys, and
        /// a missing entry for one is not filled from the other.
        /// </summary>
        public string ExportFile { get { return GetString("ExportFile"); } }
        public string UnregisterSoftLock { get { return GetString("UnregisterSoftLock"); } }
        public string MoveToNextSibling { get { return GetString("MoveToNextSibling"); } }
        public string MoveToPreviousSibling { get { return GetString("MoveToPreviousSibling"); } }
        public string AddToFavorites { get { return GetString("AddToFavorites"); } }
        /// <summary>
        /// PageNumberBox and PageCountBox name two separate controls, and each reads its own key.
        /// </summary>
        public string PageNumberBox { get { return GetString("PageNumberBox"); } }
        public string PageCountBox { get { return GetString("PageCountBox"); } }
        public string SelectRectangleTool { get { return GetString("SelectRectangleTool"); } }
        public string SelectPencilTool { get { return GetString("SelectPencilTool"); } }
        public string ShowPropertiesWindow { get { return GetString("ShowPropertiesWindow"); } }
        public string SendSelectionToBack { get { return GetString("SendSelectionToBack"); } }
        public string BringSelectionToFront { get { return GetString("BringSelectionToFront"); } }
        public string SelectStickyNoteTool { get { return GetString("SelectStickyNoteTool"); } }
        public string ShowCommentListWindow { get { return GetString("ShowCommentListWindow"); } }
        /// <summary>
        /// CommentSubject, CommentText, CommentTime and CommentAuthor label fields of a comment.
        /// Each is a plain lookup and is not built from the comment data.
        /// </summary>
        public string CommentSubject { get { return GetString("CommentSubject"); } }
        public string CommentText { get { return GetString("CommentText"); } }
        public string CommentTime { get { return GetString("CommentTime"); } }
        public string CommentAuthor { get { return GetString("CommentAuthor"); } }
        public string SelectTextBoxTool { get { return GetString("SelectTextBoxTool"); } }
        public string ToggleMarkupWindowVisible { get { return GetString("ToggleMarkupWindowVisible"); } }
        public string ToggleCommentWindowVisible { get { return GetString("ToggleCommentWindowVisible"); } }
        public string HideCommentWindow { get { return GetString("HideCommentWindow"); } }
        public string SelectHighlightTextTool { get { return GetString("SelectHighlightTextTool"); } }
        /// <summary>
        /// The red and green highlight tools have their own keys, so their labels do not come from
        /// the SelectHighlightTextTool label.
        /// </summary>
        public string SelectHighlightTextRedTool { get { return GetString("SelectHighlightTextRedTool"); } }
        public string SelectHighlightTextGreenTool { get { return GetString("SelectHighlightTextGreenTool"); } }
        public string SelectTextTipTool { get { return GetString("SelectTextTipTool"); } }
        public string SelectUnderlineTextTool { get { return GetString("SelectUnderlineTextTool"); } }
        public string SelectCrossOutTextTool { get { return GetString("SelectCrossOutTextTool"); } }
        public string FocusToCommentText { get { return GetString("FocusToCommentText"); } }
        public string SelectArrowTool { get { return GetString("SelectArrowTool"); } }
        public string SelectHandTool { get { return GetString("SelectHandTool"); } }
        public string ShowHelpWindow { get { return GetString("ShowHelpWindow"); } }
        public string ToggleDebugMode { get { return GetString("ToggleDebugMode"); } }
        public string ShowDocumentInfo { get { return GetString("ShowDocumentInfo"); } }
        public string ExportFiles { get { return GetString("ExportFiles"); } }
        public string ShowAboutEngineWindow { get { return GetString("ShowAboutEngineWindow"); } }
        public string NextMedia { get { return GetString("NextMedia"); } }
        public string PreviousMedia { get { return GetString("PreviousMedia"); } }
        public string ToggleNavigationPaneAutoHide { get { return GetString("ToggleNavigationPaneAutoHide"); } }
        public string Options { get { return GetString("Options"); } }
        /// <summary>
        /// Labels named after state flags are looked up by the same rule as command labels.
        /// </summary>
        public string IsDebugMode { get { return GetString("IsDebugMode"); } }
        public string IsEffect3dEnabled { get { return GetString("IsEffect3dEnabled"); } }
        public string Maximize { get { return GetString("Maximize"); } }
        /// <summary>
        /// Maximize and Minimize use the same per-read lookup as every property above.
        /// </summary>
        public string Minimize { get { return GetString("Minimize"); } }
        #endregion
    }
}
