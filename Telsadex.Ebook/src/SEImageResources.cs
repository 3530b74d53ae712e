/*
 * Supplies string values for named image entries through the same callback-per-read pattern as the
 * other resource classes. Each getter hands the stored resource file name and a fixed key to
 * SEGetStringHandler and returns the result as it comes. Nothing is cached.
 * NotifyAllPropertiesChanged raises one PropertyChanged event with a null name so every binding
 * reads its value again. The regions only group keys in the source and have no effect on lookup.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace Telsadex.Ebook
{
    public class SEImageResources : System.ComponentModel.INotifyPropertyChanged
    {

        /// <summary>
        /// Set once by the internal constructor and never replaced. Every property read depends on
        /// it being non-null.
        /// </summary>
        SEGetStringHandler _GetString;
        /// <summary>
        /// Sent with every key. This is what keeps keys like Contents, Favorites, Help and NextPage
        /// here apart from the same keys in SEResources.
        /// </summary>
        string Resourcefile;

        /// <summary>
        /// No argument checks. A null handler surfaces only on the first property read, as a
        /// NullReferenceException from GetString.
        /// </summary>
        internal SEImageResources(SEGetStringHandler getStringHandler, string resourceFile)
        {
            _GetString = getStringHandler;
            Resourcefile = resourceFile;
        }

        string GetString(string key)
        {
            // No default is substituted. A null or empty result from the handler is passed
            // straight to the binding.
            return _GetString(Resourcefile, key);
        }

        //--------------------------------------------------------
        public event PropertyChangedEventHandler PropertyChanged;

        void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                // Invoked with this instance as sender. The event arguments carry whatever name
                // was passed, null included.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        internal void NotifyAllPropertiesChanged()
        {
            // A null name is the standard INotifyPropertyChanged way to say that all properties
            // changed. One event covers all of the many keys below.
            NotifyPropertyChanged(null);
        }
        //--------------------------------------------------------


        #region Component resources

        public string AddToFavorites
        {
            // The key string is the property name, character for character. Renaming one without
            // the other breaks the lookup.
            get { return GetString("AddToFavorites"); }
        }

        public string Arrow
        {
            get { return GetString("Arrow"); }
        }

        public string Back
        {
            // Back and Forward are independent lookups. Nothing here ties their values together.
            get { return GetString("Back"); }
        }

        public string BringToFront
        {
            get { return GetString("BringToFront"); }
        }

        public string Checkmark
        {
            get { return GetString("Checkmark"); }
        }

        public string Comment
        {
            get { return GetString("Comment"); }
        }

        public string CommentList
        {
            get { return GetString("CommentList"); }
        }

        public string Contents
        {
            get { return GetString("Contents"); }
        }

        public string Copy
        {
            get { return GetString("Copy"); }
        }

        public string CrossOutTextTool
        {
            // Keys ending in Tool share that ending only in their spelling. The handler sees each
            // one as a distinct key.
            get { return GetString("CrossOutTextTool"); }
        }

        public string Cut
        {
            get { return GetString("Cut"); }
        }

        public string Delete
        {
            get { return GetString("Delete"); }
        }

        public string Favorites
        {
            get { return GetString("Favorites"); }
        }

        public string Find
        {
            get { return GetString("Find"); }
        }

        public string Folder
        {
            get { return GetString("Folder"); }
        }

        public string Forward
        {
            get { return GetString("Forward"); }
        }

        public string FullScreen
        {
            get { return GetString("FullScreen"); }
        }

        public string FullScreenToolbar
        {
            get { return GetString("FullScreenToolbar"); }
        }

        public string FullView
        {
            get { return GetString("FullView"); }
        }

        public string HandCursor
        {
            // HandCursor, Hand and HandGrabCursor are three separate keys. Each needs its own
            // resource entry.
            get { return GetString("HandCursor"); }
        }

        public string Hand
        {
            get { return GetString("Hand"); }
        }

        public string HandGrabCursor
        {
            get { return GetString("HandGrabCursor"); }
        }

        public string Help
        {
            get { return GetString("Help"); }
        }

        public string HighlightTextTool
        {
            get { return GetString("HighlightTextTool"); }
        }

        public string HighlightTextToolGreen
        {
            // The colour-suffixed variants are separate keys from HighlightTextTool. A missing
            // entry for one does not fall back to the base key.
            get { return GetString("HighlightTextToolGreen"); }
        }

        public string HighlightTextToolRed
        {
            get { return GetString("HighlightTextToolRed"); }
        }

        public string Home
        {
            get { return GetString("Home"); }
        }

        public string Index
        {
            get { return GetString("Index"); }
        }

        public string LocateTopic
        {
            get { return GetString("LocateTopic"); }
        }

        public string MarkupTools
        {
            get { return GetString("MarkupTools"); }
        }

        public string MediaSlider
        {
            get { return GetString("MediaSlider"); }
        }

        public string MoveDown
        {
            get { return GetString("MoveDown"); }
        }

        public string MoveUp
        {
            get { return GetString("MoveUp"); }
        }

        /// <summary>
        /// Each getter runs the handler again on every read. A control bound to several of these
        /// properties causes one handler call per property per refresh.
        /// </summary>
        public string Mute
        {
            get { return GetString("Mute"); }
        }

        public string NavigationPane
        {
            get { return GetString("NavigationPane"); }
        }

        public string NewFolder
        {
            get { return GetString("NewFolder"); }
        }

        public string NextPage
        {
            get { return GetString("NextPage"); }
        }

        public string NextTopic
        {
            get { return GetString("NextTopic"); }
        }

        public string NotLoadedTopic
        {
            get { return GetString("NotLoadedTopic"); }
        }

        public string OnePage
        {
            get { return GetString("OnePage"); }
        }

        public string Options
        {
            get { return GetString("Options"); }
        }

        public string Paste
        {
            get { return GetString("Paste"); }
        }

        public string PauseMedia
        {
            get { return GetString("PauseMedia"); }
        }

        public string Pencil
        {
            get { return GetString("Pencil"); }
        }

        public string AutoHideP
        {
            // AutoHide and its suffixed forms, AutoHideP, AutoHideH and AutoHidePH, are four
            // unrelated keys as far as this class knows. No suffix is built or stripped at
            // runtime.
            get { return GetString("AutoHideP"); }
        }

        public string AutoHideH
        {
            get { return GetString("AutoHideH"); }
        }

        public string AutoHide
        {
            get { return GetString("AutoHide"); }
        }

        public string AutoHidePH
        {
            get { return GetString("AutoHidePH"); }
        }

        public string PlayMedia
        {
            get { return GetString("PlayMedia"); }
        }

        public string PreviousPage
        {
            get { return GetString("PreviousPage"); }
        }

        public string PreviousTopic
        {
            get { return GetString("PreviousTopic"); }
        }

        public string Print
        {
            get { return GetString("Print"); }
        }

        public string Properties
        {
            get { return GetString("Properties"); }
        }

        public string Rectangle
        {
            get { return GetString("Rectangle"); }
        }

        public string Refresh
        {
            get { return GetString("Refresh"); }
        }

        public string Rename
        {
            get { return GetString("Rename"); }
        }

        public string RenameFarsi
        {
            // Rename and RenameFarsi are distinct keys and are looked up independently.
            get { return GetString("RenameFarsi"); }
        }

        public string Search
        {
            get { return GetString("Search"); }
        }

        public string SendToBack
        {
            get { return GetString("SendToBack"); }
        }

        public string Shortcut
        {
            get { return GetString("Shortcut"); }
        }

        public string SmallClose
        {
            get { return GetString("SmallClose"); }
        }

        public string SmallCloseD
        {
            // The SmallClose family follows the same pattern: each suffixed name is its own
            // literal key.
            get { return GetString("SmallCloseD"); }
        }

        public string SmallCloseH
        {
            get { return GetString("SmallCloseH"); }
        }

        public string SmallCloseP
        {
            get { return GetString("SmallCloseP"); }
        }

        public string StickyComment
        {
            get { return GetString("StickyComment"); }
        }

        public string StickyNote
        {
            get { return GetString("StickyNote"); }
        }

        public string StopMedia
        {
            get { return GetString("StopMedia"); }
        }

        public string SubBook
        {
            get { return GetString("SubBook"); }
        }

        public string TextBoxTool
        {
            get { return GetString("TextBoxTool"); }
        }

        public string TextTipTool
        {
            get { return GetString("TextTipTool"); }
        }

        public string TextTipTool2
        {
            // TextTipTool and TextTipTool2 are separate keys with no relation enforced here.
            get { return GetString("TextTipTool2"); }
        }

        public string TwoPage
        {
            get { return GetString("TwoPage"); }
        }

        public string UnderlineTextTool
        {
            get { return GetString("UnderlineTextTool"); }
        }

        public string VolumeSlider
        {
            get { return GetString("VolumeSlider"); }
        }

        public string ZoomActualSize
        {
            // The three Zoom keys are fetched one by one. Which one a control uses is decided by
            // its binding, not by this class.
            get { return GetString("ZoomActualSize"); }
        }

        public string ZoomFitPage
        {
            get { return GetString("ZoomFitPage"); }
        }

        public string ZoomFitWidth
        {
            get { return GetString("ZoomFitWidth"); }
        }

        public string ZoomIn
        {
            get { return GetString("ZoomIn"); }
        }

        public string ZoomOut
        {
            get { return GetString("ZoomOut"); }
        }
        #endregion

        #region PDF Toolbar resources

        public string PdfBar_NextPage
        {
            // The PdfBar_ prefix is part of each key string, which keeps these entries apart from
            // the unprefixed NextPage, OnePage, PreviousPage and TwoPage keys above.
            get { return GetString("PdfBar_NextPage"); }
        }

        public string PdfBar_NextPageD
        {
            // The D, H and P suffixed keys of each toolbar entry are looked up separately and need
            // matching entries in the resource file.
            get { return GetString("PdfBar_NextPageD"); }
        }

        public string PdfBar_NextPageH
        {
            get { return GetString("PdfBar_NextPageH"); }
        }

        public string PdfBar_NextPageP
        {
            get { return GetString("PdfBar_NextPageP"); }
        }

        public string PdfBar_OnePage
        {
            get { return GetString("PdfBar_OnePage"); }
        }

        public string PdfBar_OnePageD
        {
            get { return GetString("PdfBar_OnePageD"); }
        }

        public string PdfBar_OnePageH
        {
            get { return GetString("PdfBar_OnePageH"); }
        }

        public string PdfBar_OnePageP
        {
            get { return GetString("PdfBar_OnePageP"); }
        }

        public string PdfBar_PreviousPage
        {
            get { return GetString("PdfBar_PreviousPage"); }
        }

        public string PdfBar_PreviousPageD
        {
            get { return GetString("PdfBar_PreviousPageD"); }
        }

        public string PdfBar_PreviousPageH
        {
            get { return GetString("PdfBar_PreviousPageH"); }
        }

        public string PdfBar_PreviousPageP
        {
            get { return GetString("PdfBar_PreviousPageP"); }
        }

        public string PdfBar_TwoPage
        {
            get { return GetString("PdfBar_TwoPage"); }
        }

        public string PdfBar_TwoPageD
        {
            get { return GetString("PdfBar_TwoPageD"); }
        }

        public string PdfBar_TwoPageH
        {
            get { return GetString("PdfBar_TwoPageH"); }
        }

        public string PdfBar_TwoPageP
        {
            get { return GetString("PdfBar_TwoPageP"); }
        }
        #endregion

        #region EbookView Toolbar resources

        public string Topic_Collapse
        {
            // The Topic_ keys are fetched like every other key, through the same handler and
            // resource file.
            get { return GetString("Topic_Collapse"); }
        }

        public string Topic_Expand
        {
            get { return GetString("Topic_Expand"); }
        }

        public string Topic_Single
        {
            // This is the last key of the class. Keys added later need both a getter here and a
            // matching entry in the resource file.
            get { return GetString("Topic_Single"); }
        }
        #endregion

    }
}
