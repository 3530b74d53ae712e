/*
 * Exposes the engine's commands as ICommand properties, each one a getter that passes its
 * SEEngineCommand value to GetCommand. GetCommand looks that value up in the _Commands dictionary.
 * On a miss, it builds a new SERoutedCommand bound to the SEApp given to the constructor, stores
 * it and returns it. Commands are therefore created lazily on first read, and every later read of
 * the same property, or any call with the same enum value, returns that same instance. The seApp
 * field is assigned only in the internal constructor, so each instance serves a single application
 * object.
 */
using System.Collections.Generic;
using System.Windows.Input;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Controls;
using Microsoft.Win32;

namespace Telsadex.Ebook
{
    /// <summary>
    /// Holds no commands until one is asked for; _Commands gains one entry for each distinct
    /// SEEngineCommand value that has been requested through a property or GetCommand.
    /// </summary>
    public class SECommands
    {
        /// <summary>
        /// Passed to every SERoutedCommand this class creates; because commands are cached, each
        /// one is built with the seApp value current when it was first requested.
        /// </summary>
        SEApp seApp;
        
        #region #Commands
        /// <summary>
        /// Each property name matches its SEEngineCommand member, and the getter does nothing
        /// beyond calling GetCommand, so a new command takes a matching enum value plus a one-line
        /// property in the same pattern.
        /// </summary>
        public ICommand OpenTelsadexWebsite { get { return GetCommand(SEEngineCommand.OpenTelsadexWebsite); } }
        public ICommand Exit { get { return GetCommand(SEEngineCommand.Exit); } }
        public ICommand UnregisterSoftLock { get { return GetCommand(SEEngineCommand.UnregisterSoftLock); } }

        /// <summary>
        /// Window, pane and view-mode commands: like all the others, the first read creates the
        /// command and later reads return the cached object.
        /// </summary>
        public ICommand ToggleDebugMode { get { return GetCommand(SEEngineCommand.ToggleDebugMode); } }
        public ICommand ShowDocumentInfo { get { return GetCommand(SEEngineCommand.ShowDocumentInfo); } }
        public ICommand FocusToCommentText { get { return GetCommand(SEEngineCommand.FocusToCommentText); } }
        public ICommand HideCommentWindow { get { return GetCommand(SEEngineCommand.HideCommentWindow); } }
        public ICommand ShowCommentListWindow { get { return GetCommand(SEEngineCommand.ShowCommentListWindow); } }
        public ICommand ShowContentsWindow { get { return GetCommand(SEEngineCommand.ShowContentsWindow); } }
        public ICommand ShowIndexWindow { get { return GetCommand(SEEngineCommand.ShowIndexWindow); } }
        public ICommand ShowFavoritesWindow { get { return GetCommand(SEEngineCommand.ShowFavoritesWindow); } }
        public ICommand ShowSearchWindow { get { return GetCommand(SEEngineCommand.ShowSearchWindow); } }
        public ICommand ShowHelpWindow { get { return GetCommand(SEEngineCommand.ShowHelpWindow); } }
        public ICommand ShowPageSetupWindow { get { return GetCommand(SEEngineCommand.ShowPageSetupWindow); } }
        public ICommand ShowFindWindow { get { return GetCommand(SEEngineCommand.ShowFindWindow); } }
        public ICommand ShowPrintPreview { get { return GetCommand(SEEngineCommand.ShowPrintPreview); } }
        public ICommand ShowAboutWindow { get { return GetCommand(SEEngineCommand.ShowAboutWindow); } }
        public ICommand ShowAboutEngineWindow { get { return GetCommand(SEEngineCommand.ShowAboutEngineWindow); } }
        public ICommand ShowPrintWindow { get { return GetCommand(SEEngineCommand.ShowPrintWindow); } }
        public ICommand ToggleCommentWindowVisible { get { return GetCommand(SEEngineCommand.ToggleCommentWindowVisible); } }
        public ICommand ToggleMarkupWindowVisible { get { return GetCommand(SEEngineCommand.ToggleMarkupWindowVisible); } }
        public ICommand ToggleFullScreen { get { return GetCommand(SEEngineCommand.ToggleFullScreen); } }
        public ICommand ToggleFullView { get { return GetCommand(SEEngineCommand.ToggleFullView); } }
        public ICommand ToggleNavigationPaneVisible { get { return GetCommand(SEEngineCommand.ToggleNavigationPaneVisible); } }
        public ICommand ToggleNavigationPaneAutoHide { get { return GetCommand(SEEngineCommand.ToggleNavigationPaneAutoHide); } }
        public ICommand ShowPropertiesWindow { get { return GetCommand(SEEngineCommand.ShowPropertiesWindow); } }
        public ICommand ShowOptionsWindow { get { return GetCommand(SEEngineCommand.ShowOptionsWindow); } }

        /// <summary>
        /// Zoom commands each map to their own engine value; no zoom factor is stored here, only
        /// the command identity handed to SERoutedCommand.
        /// </summary>
        public ICommand ZoomIn { get { return GetCommand(SEEngineCommand.ZoomIn); } }
        public ICommand ZoomOut { get { return GetCommand(SEEngineCommand.ZoomOut); } }
        public ICommand ZoomActualSize { get { return GetCommand(SEEngineCommand.ZoomActualSize); } }
        public ICommand ZoomFitPage { get { return GetCommand(SEEngineCommand.ZoomFitPage); } }
        public ICommand ZoomFitWidth { get { return GetCommand(SEEngineCommand.ZoomFitWidth); } }
        public ICommand Zoom200 { get { return GetCommand(SEEngineCommand.Zoom200); } }
        public ICommand Zoom50 { get { return GetCommand(SEEngineCommand.Zoom50); } }

        /// <summary>
        /// Favorites and address commands follow the same lazy, cached pattern; nothing here checks
        /// whether a document is open before the command is created.
        /// </summary>
        public ICommand AddToFavorites { get { return GetCommand(SEEngineCommand.AddToFavorites); } }
        public ICommand CopyAddress { get { return GetCommand(SEEngineCommand.CopyAddress); } }

        public ICommand DisplayOnePage { get { return GetCommand(SEEngineCommand.DisplayOnePage); } }
        public ICommand DisplayTwoPage { get { return GetCommand(SEEngineCommand.DisplayTwoPage); } }

        public ICommand ExportFile { get { return GetCommand(SEEngineCommand.ExportFile); } }
        public ICommand Refresh { get { return GetCommand(SEEngineCommand.Refresh); } }
        public ICommand ToggleEffect3dEnabled { get { return GetCommand(SEEngineCommand.ToggleEffect3dEnabled); } }

        /// <summary>
        /// Each tool has its own engine value, so the plain, red and green highlight tools are
        /// three separate cached commands rather than one command with a parameter.
        /// </summary>
        public ICommand SelectArrowTool { get { return GetCommand(SEEngineCommand.SelectArrowTool); } }
        public ICommand SelectHandTool { get { return GetCommand(SEEngineCommand.SelectHandTool); } }
        public ICommand SelectRectangleTool { get { return GetCommand(SEEngineCommand.SelectRectangleTool); } }
        public ICommand SelectTextBoxTool { get { return GetCommand(SEEngineCommand.SelectTextBoxTool); } }
        public ICommand SelectPencilTool { get { return GetCommand(SEEngineCommand.SelectPencilTool); } }
        public ICommand SelectStickyNoteTool { get { return GetCommand(SEEngineCommand.SelectStickyNoteTool); } }
        public ICommand SelectCrossOutTextTool { get { return GetCommand(SEEngineCommand.SelectCrossOutTextTool); } }
        public ICommand SelectUnderlineTextTool { get { return GetCommand(SEEngineCommand.SelectUnderlineTextTool); } }
        public ICommand SelectHighlightTextTool { get { return GetCommand(SEEngineCommand.SelectHighlightTextTool); } }
        public ICommand SelectHighlightTextRedTool { get { return GetCommand(SEEngineCommand.SelectHighlightTextRedTool); } }
        public ICommand SelectHighlightTextGreenTool { get { return GetCommand(SEEngineCommand.SelectHighlightTextGreenTool); } }
        public ICommand SelectTextTipTool { get { return GetCommand(SEEngineCommand.SelectTextTipTool); } }
        public ICommand SendSelectionToBack { get { return GetCommand(SEEngineCommand.SendSelectionToBack); } }
        public ICommand BringSelectionToFront { get { return GetCommand(SEEngineCommand.BringSelectionToFront); } }

        /// <summary>
        /// Page and topic navigation are kept as distinct commands; previous/next page and
        /// previous/next topic map to different SEEngineCommand values.
        /// </summary>
        public ICommand NavigatePreviousPage { get { return GetCommand(SEEngineCommand.NavigatePreviousPage); } }
        public ICommand NavigateNextPage { get { return GetCommand(SEEngineCommand.NavigateNextPage); } }

        public ICommand NavigatePreviousTopic { get { return GetCommand(SEEngineCommand.NavigatePreviousTopic); } }
        public ICommand NavigateNextTopic { get { return GetCommand(SEEngineCommand.NavigateNextTopic); } }
        public ICommand NavigateBack { get { return GetCommand(SEEngineCommand.NavigateBack); } }
        public ICommand NavigateForward { get { return GetCommand(SEEngineCommand.NavigateForward); } }
        public ICommand NavigateHome { get { return GetCommand(SEEngineCommand.NavigateHome); } }
        public ICommand NavigateBlank { get { return GetCommand(SEEngineCommand.NavigateBlank); } }


        /// <summary>
        /// Selection and clipboard commands: the class passes only the enum value, so what counts
        /// as the selection is decided by SERoutedCommand and seApp, not here.
        /// </summary>
        public ICommand SelectAll { get { return GetCommand(SEEngineCommand.SelectAll); } }
        public ICommand MoveSelection { get { return GetCommand(SEEngineCommand.MoveSelection); } }
        public ICommand CopySelection { get { return GetCommand(SEEngineCommand.CopySelection); } }
        public ICommand CutSelection { get { return GetCommand(SEEngineCommand.CutSelection); } }
        public ICommand DeleteSelection { get { return GetCommand(SEEngineCommand.DeleteSelection); } }
        public ICommand RenameSelection { get { return GetCommand(SEEngineCommand.RenameSelection); } }
        public ICommand Paste { get { return GetCommand(SEEngineCommand.Paste); } }
        public ICommand OpenSelection { get { return GetCommand(SEEngineCommand.OpenSelection); } }

        public ICommand NewFolder { get { return GetCommand(SEEngineCommand.NewFolder); } }

        public ICommand MoveToPreviousSibling { get { return GetCommand(SEEngineCommand.MoveToPreviousSibling); } }
        public ICommand MoveToNextSibling { get { return GetCommand(SEEngineCommand.MoveToNextSibling); } }

        /// <summary>
        /// Media playback commands, including separate play, pause and toggle commands, each cached
        /// under its own enum value.
        /// </summary>
        public ICommand StopMedia { get { return GetCommand(SEEngineCommand.StopMedia); } }
        public ICommand PlayMedia { get { return GetCommand(SEEngineCommand.PlayMedia); } }
        public ICommand PauseMedia { get { return GetCommand(SEEngineCommand.PauseMedia); } }
        public ICommand NextMedia { get { return GetCommand(SEEngineCommand.NextMedia); } }
        public ICommand PreviousMedia { get { return GetCommand(SEEngineCommand.PreviousMedia); } }
        public ICommand TogglePlayMedia { get { return GetCommand(SEEngineCommand.TogglePlayMedia); } }
        public ICommand ToggleMute { get { return GetCommand(SEEngineCommand.ToggleMute); } }

        /// <summary>
        /// Several of these are named after input boxes and sliders, yet they are exposed exactly
        /// like the actions above; GetCommand treats every SEEngineCommand value the same way.
        /// </summary>
        public ICommand Restart { get { return GetCommand(SEEngineCommand.Restart); } }
        public ICommand ClientBox { get { return GetCommand(SEEngineCommand.ClientBox); } }
        public ICommand CommentSubjectBox { get { return GetCommand(SEEngineCommand.CommentSubjectBox); } }
        public ICommand CommentTextBox { get { return GetCommand(SEEngineCommand.CommentTextBox); } }
        public ICommand CommentTimeBox { get { return GetCommand(SEEngineCommand.CommentTimeBox); } }
        public ICommand CommentAuthorBox { get { return GetCommand(SEEngineCommand.CommentAuthorBox); } }
        public ICommand MediaTimerBox { get { return GetCommand(SEEngineCommand.MediaTimerBox); } }
        public ICommand MediaSlider { get { return GetCommand(SEEngineCommand.MediaSlider); } }
        public ICommand VolumeSlider { get { return GetCommand(SEEngineCommand.VolumeSlider); } }
        public ICommand PageNumberBox { get { return GetCommand(SEEngineCommand.PageNumberBox); } }
        public ICommand PageCountBox { get { return GetCommand(SEEngineCommand.PageCountBox); } }
        public ICommand SearchBox { get { return GetCommand(SEEngineCommand.SearchBox); } }


        /// <summary>
        /// Window-state commands, created and cached on first read like the rest.
        /// </summary>
        public ICommand Minimize { get { return GetCommand(SEEngineCommand.Minimize); } }
        public ICommand Maximize { get { return GetCommand(SEEngineCommand.Maximize); } }
        public ICommand ClosePopupWindow { get { return GetCommand(SEEngineCommand.ClosePopupWindow); } }
        #endregion

        /// <summary>
        /// Returns the cached command for cmd, creating it on first request. Example: the first
        /// read of ZoomIn misses in TryGetValue, builds new SERoutedCommand(seApp, ZoomIn) and
        /// stores it; a second read finds that entry and returns the same object, so anything that
        /// compares or holds the command sees one instance per enum value.
        /// </summary>
        internal ICommand GetCommand(SEEngineCommand cmd)
        {
            ICommand c;
            if (!_Commands.TryGetValue(cmd, out c))
            {
                // Only reached on a miss, so writing through the indexer adds exactly one entry
                // per enum value and never replaces an existing command.
                c = new SERoutedCommand(seApp, cmd);
                _Commands[cmd] = c;
            }
            return c;
        }

        /// <summary>
        /// Cache keyed by engine command. The field initializer runs before the constructor body,
        /// so GetCommand works as soon as the object exists; being internal, other code in the
        /// assembly can also read or change entries directly.
        /// </summary>
        internal Dictionary<SEEngineCommand, ICommand> _Commands = new Dictionary<SEEngineCommand, ICommand>();
        /// <summary>
        /// Internal, so only code in this assembly can create the command set; seApp is stored as
        /// given, without any check.
        /// </summary>
        internal SECommands(SEApp seApp)
        {
            this.seApp = seApp;
        }
    }
}
