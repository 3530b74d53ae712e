/*
 * Supplies display text for bindings: every property returns the string that the injected lookup
 * handler gives for the stored resource file and a key equal to the property's own name. Nothing
 * is cached, so each read calls the handler again. When the text behind the handler changes,
 * NotifyAllPropertiesChanged raises one PropertyChanged with a null name, which WPF treats as a
 * change to every property, so each bound label re-reads its getter.
 */
using System;
using System.ComponentModel;

namespace Telsadex.Ebook.Creator {
  public class SECreatorCommandResources : INotifyPropertyChanged {
    /// <summary>
    /// Lookup delegate given at construction; it receives the resource file first and the key
    /// second, and every getter in this class depends on it, so a null handler makes the first read
    /// throw NullReferenceException.
    /// </summary>
    SEGetStringHandler _GetString;
    /// <summary>
    /// Resource file name passed unchanged with every key; it stays fixed for the lifetime of the
    /// object.
    /// </summary>
    string Resourcefile;

    /// <summary>
    /// Neither argument is checked here; problems show up only when a getter is read.
    /// </summary>
    internal SECreatorCommandResources(SEGetStringHandler getStringHandler, string resourceFile) {
      _GetString = getStringHandler;
      this.Resourcefile = resourceFile;
    }
    /// <summary>
    /// Single funnel for all getters: for example NavigatePageLabel calls the handler with
    /// (Resourcefile, "NavigatePageLabel") and returns whatever it yields, null included.
    /// </summary>
    string GetString(string key) {
      return _GetString(Resourcefile, key);
    }
    /// <summary>
    /// Raised only through NotifyPropertyChanged; no getter raises it, since none of them stores a
    /// value.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Does nothing when there are no subscribers; the argument goes straight into
    /// PropertyChangedEventArgs.
    /// </summary>
    void NotifyPropertyChanged(String info) {
      if (PropertyChanged != null) {
        PropertyChanged(this, new PropertyChangedEventArgs(info));
      }
    }
    /// <summary>
    /// Passing null instead of a property name tells WPF bindings that all properties changed, so
    /// one call refreshes every label rather than raising one event per getter.
    /// </summary>
    internal void NotifyAllPropertiesChanged() {
      NotifyPropertyChanged(null);
    }
    /// <summary>
    /// The key literal in each getter must stay identical to the property name: XAML binds by the
    /// property name, while the handler only sees the literal, so renaming one without the other
    /// makes a label show a different or missing entry.
    /// </summary>
    public string NavigatePageLabel {
      get { return GetString("NavigatePageLabel"); }
    }
    public string NavigateDocument {
      get { return GetString("NavigateDocument"); }
    }
    public string Effect3d {
      get { return GetString("Effect3d"); }
    }
    public string PageDisplay {
      get { return GetString("PageDisplay"); }
    }
    public string RunPageCommands {
      get { return GetString("RunPageCommands"); }
    }
    public string HighlightSearch {
      get { return GetString("HighlightSearch"); }
    }
    public string ShowSplashScreen {
      get { return GetString("ShowSplashScreen"); }
    }
    public string HighlightKeywords {
      get { return GetString("HighlightKeywords"); }
    }
    /// <summary>
    /// Short keys such as Show, Position and Size go to the handler as they stand, so the resource
    /// file needs entries under exactly these names.
    /// </summary>
    public string Show {
      get { return GetString("Show"); }
    }
    public string Position {
      get { return GetString("Position"); }
    }
    public string Size {
      get { return GetString("Size"); }
    }
    public string MaxSize {
      get { return GetString("MaxSize"); }
    }
    public string MinSize {
      get { return GetString("MinSize"); }
    }
    public string FullScreen {
      get { return GetString("FullScreen"); }
    }
    public string FullView {
      get { return GetString("FullView"); }
    }
    public string NavigationPaneVisible {
      get { return GetString("NavigationPaneVisible"); }
    }
    public string NavigationPaneLock {
      get { return GetString("NavigationPaneLock"); }
    }
    public string NavigationPaneSize {
      get { return GetString("NavigationPaneSize"); }
    }
    public string NavigationPaneAutoHide {
      get { return GetString("NavigationPaneAutoHide"); }
    }
    public string MarkupWindowVisible {
      get { return GetString("MarkupWindowVisible"); }
    }
    public string CommentWindowVisible {
      get { return GetString("CommentWindowVisible"); }
    }
    public string SetBarVisible {
      get { return GetString("SetBarVisible"); }
    }
    public string Mute {
      get { return GetString("Mute"); }
    }
    public string SoundVolume {
      get { return GetString("SoundVolume"); }
    }
    public string PlaySound {
      get { return GetString("PlaySound"); }
    }
    public string OpenUrl {
      get { return GetString("OpenUrl"); }
    }
    public string Index {
      get { return GetString("Index"); }
    }
    public string Search {
      get { return GetString("Search"); }
    }
    public string SkinClientLocation {
      get { return GetString("SkinClientLocation"); }
    }
    public string SkinClientSize {
      get { return GetString("SkinClientSize"); }
    }
    public string SkinClientVisible {
      get { return GetString("SkinClientVisible"); }
    }
    public string SkinFile {
      get { return GetString("SkinFile"); }
    }
    public string SkinDesignSize {
      get { return GetString("SkinDesignSize"); }
    }
    public string FrameVisible {
      get { return GetString("FrameVisible"); }
    }
    #region SE Engine Commands
    /// <summary>
    /// The getters in this region use the same names as SEEngineCommand members, for example
    /// SetRootContentsBook, even where SECreatorCommands exposes that command under another
    /// property name (SetBookAsRootContents), so label and command bindings can use different paths
    /// for the same command.
    /// </summary>
    public string ShowNewProjectWindow {
      get { return GetString("ShowNewProjectWindow"); }
    }
    public string ShowOpenProjectWindow {
      get { return GetString("ShowOpenProjectWindow"); }
    }
    public string OpenProjectFolder {
      get { return GetString("OpenProjectFolder"); }
    }
    public string ShowAddExistingBookWindow {
      get { return GetString("ShowAddExistingBookWindow"); }
    }
    public string ReloadBook {
      get { return GetString("ReloadBook"); }
    }
    public string LocateFile {
      get { return GetString("LocateFile"); }
    }
    public string ShowAboutTelsadexEbookCreatorWindow {
      get { return GetString("ShowAboutTelsadexEbookCreatorWindow"); }
    }
    public string ShowProjectExplorer {
      get { return GetString("ShowProjectExplorer"); }
    }
    public string EditFile {
      get { return GetString("EditFile"); }
    }
    public string NavigateStartPage {
      get { return GetString("NavigateStartPage"); }
    }
    public string RunProject {
      get { return GetString("RunProject"); }
    }
    public string ShowRecursivePropertiesWindow {
      get { return GetString("ShowRecursivePropertiesWindow"); }
    }
    public string SaveProject {
      get { return GetString("SaveProject"); }
    }
    public string CloseProject {
      get { return GetString("CloseProject"); }
    }
    public string Cancel {
      get { return GetString("Cancel"); }
    }
    public string MoveToLastChild {
      get { return GetString("MoveToLastChild"); }
    }
    public string CopyToLastChild {
      get { return GetString("CopyToLastChild"); }
    }
    public string CopyToNextSibling {
      get { return GetString("CopyToNextSibling"); }
    }
    public string CopyToPreviousSibling {
      get { return GetString("CopyToPreviousSibling"); }
    }
    public string ShowBuildMediaWindow {
      get { return GetString("ShowBuildMediaWindow"); }
    }
    public string BuildMedia {
      get { return GetString("BuildMedia"); }
    }
    public string ShowBuildIndexWindow {
      get { return GetString("ShowBuildIndexWindow"); }
    }
    public string SortChildren {
      get { return GetString("SortChildren"); }
    }
    public string SortChildrenDescending {
      get { return GetString("SortChildrenDescending"); }
    }
    public string SortChildrenRecursive {
      get { return GetString("SortChildrenRecursive"); }
    }
    public string SortChildrenDescendingRecursive {
      get { return GetString("SortChildrenDescendingRecursive"); }
    }
    public string ShowProjectPropertiesWindow {
      get { return GetString("ShowProjectPropertiesWindow"); }
    }
    public string NewSubTopic {
      get { return GetString("NewSubTopic"); }
    }
    public string NewTopic {
      get { return GetString("NewTopic"); }
    }
    public string NewSubTopicFromFile {
      get { return GetString("NewSubTopicFromFile"); }
    }
    public string NewTopicFromFile {
      get { return GetString("NewTopicFromFile"); }
    }
    public string NewSubTopicFromFolder {
      get { return GetString("NewSubTopicFromFolder"); }
    }
    public string OpenMediaFolder {
      get { return GetString("OpenMediaFolder"); }
    }
    public string SetPageTitleFromSelection {
      get { return GetString("SetPageTitleFromSelection"); }
    }
    public string ShowAddNewBookWindow {
      get { return GetString("ShowAddNewBookWindow"); }
    }
    public string NewSubTopicFromBook {
      get { return GetString("NewSubTopicFromBook"); }
    }
    public string ShowSortChildrenWindow {
      get { return GetString("ShowSortChildrenWindow"); }
    }
    public string NewTopicFromCurrentPage {
      get { return GetString("NewTopicFromCurrentPage"); }
    }
    public string NewSubTopicFromCurrentPage {
      get { return GetString("NewSubTopicFromCurrentPage"); }
    }
    public string StartTelsadexQuizCreator {
      get { return GetString("StartTelsadexQuizCreator"); }
    }
    public string AddFile {
      get { return GetString("AddFile"); }
    }
    public string AddFolder {
      get { return GetString("AddFolder"); }
    }
    public string ShowSortChildrenDescendingWindow {
      get { return GetString("ShowSortChildrenDescendingWindow"); }
    }
    public string SetHomePageFromSelection {
      get { return GetString("SetHomePageFromSelection"); }
    }
    public string OpenTelsadexEbookCreatorHelp {
      get { return GetString("OpenTelsadexEbookCreatorHelp"); }
    }
    public string ShowShiftPageNumberWindow {
      get { return GetString("ShowShiftPageNumberWindow"); }
    }
    public string ShowCommandBuilderWindow {
      get { return GetString("ShowCommandBuilderWindow"); }
    }
    public string SetRootContentsBook {
      get { return GetString("SetRootContentsBook"); }
    }
    public string RepairProject {
      get { return GetString("RepairProject"); }
    }
    public string ToggleBarVisible {
      get { return GetString("ToggleBarVisible"); }
    }
    public string ShowNewProjectWizardWindow {
      get { return GetString("ShowNewProjectWizardWindow"); }
    }
    /// <summary>
    /// AutoSave through IsShortcutMenuEnabled have no matching property in SECreatorCommands; the
    /// getters here return text for any key and do not depend on a command existing.
    /// </summary>
    public string AutoSave {
      get { return GetString("AutoSave"); }
    }
    public string OpenLastProjectOnStartup {
      get { return GetString("OpenLastProjectOnStartup"); }
    }
    public string WorkspaceFolder {
      get { return GetString("WorkspaceFolder"); }
    }
    public string IsShortcutMenuEnabled {
      get { return GetString("IsShortcutMenuEnabled"); }
    }
    public string StartTelsadexSkinCreator {
      get { return GetString("StartTelsadexSkinCreator"); }
    }
    public string AutoCheckUpdate {
      get { return GetString("AutoCheckUpdate"); }
    }
    public string ShowAdvancedPropertiesWindow {
      get { return GetString("ShowAdvancedPropertiesWindow"); }
    }
    /// <summary>
    /// Adding another label means adding one more getter of this shape; bound copies pick up its
    /// text on the next NotifyAllPropertiesChanged like every other property.
    /// </summary>
    public string RemoveTopicLink {
      get { return GetString("RemoveTopicLink"); }
    }
    #endregion
  }
}
