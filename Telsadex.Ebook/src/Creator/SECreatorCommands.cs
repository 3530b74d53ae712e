/*
 * Gives XAML one object whose read-only properties each return an ICommand for a single
 * SEEngineCommand value. Every getter asks seApp.Commands.GetCommand afresh on each read; this
 * class keeps no commands of its own and raises no change notifications, so a binding holds
 * whatever GetCommand returned when the binding was evaluated. The app passed to the internal
 * constructor must be set before any property is read.
 */
using System.Windows.Input;

namespace Telsadex.Ebook.Creator {
  /// <summary>
  /// Property names repeat the SEEngineCommand member they fetch, which keeps them aligned with the
  /// label keys in SECreatorCommandResources; SetBookAsRootContents is the one property here whose
  /// name differs from its command.
  /// </summary>
  public class SECreatorCommands {
    /// <summary>
    /// Only source of commands for every getter; a null app makes the first property read throw
    /// NullReferenceException.
    /// </summary>
    SEApp seApp;
    #region SE Engine Commands
    /// <summary>
    /// No caching: reading ShowBuildMediaWindow twice calls
    /// GetCommand(SEEngineCommand.ShowBuildMediaWindow) twice, so whether both reads give the same
    /// instance is up to GetCommand.
    /// </summary>
    public ICommand ShowBuildMediaWindow {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.ShowBuildMediaWindow);
      }
    }
    public ICommand ShowBuildIndexWindow {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.ShowBuildIndexWindow);
      }
    }
    public ICommand ShowNewProjectWindow {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.ShowNewProjectWindow);
      }
    }
    public ICommand ShowOpenProjectWindow {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.ShowOpenProjectWindow);
      }
    }
    /// <summary>
    /// ShowPropertiesWindow has no matching label getter in SECreatorCommandResources, unlike most
    /// commands in this region.
    /// </summary>
    public ICommand ShowPropertiesWindow {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.ShowPropertiesWindow);
      }
    }
    public ICommand ShowRecursivePropertiesWindow {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.ShowRecursivePropertiesWindow);
      }
    }
    public ICommand ShowProjectPropertiesWindow {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.ShowProjectPropertiesWindow);
      }
    }
    public ICommand ShowAddNewBookWindow {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.ShowAddNewBookWindow);
      }
    }
    public ICommand ShowAddExistingBookWindow {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.ShowAddExistingBookWindow);
      }
    }
    public ICommand ShowProjectExplorer {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.ShowProjectExplorer);
      }
    }
    public ICommand ShowAboutTelsadexEbookCreatorWindow {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.ShowAboutTelsadexEbookCreatorWindow);
      }
    }
    public ICommand ShowSortChildrenWindow {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.ShowSortChildrenWindow);
      }
    }
    public ICommand ShowSortChildrenDescendingWindow {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.ShowSortChildrenDescendingWindow);
      }
    }
    public ICommand ShowShiftPageNumberWindow {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.ShowShiftPageNumberWindow);
      }
    }
    public ICommand ShowCommandBuilderWindow {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.ShowCommandBuilderWindow);
      }
    }
    /// <summary>
    /// ToggleCommonTaskPaneVisible likewise has no same-named label key in
    /// SECreatorCommandResources.
    /// </summary>
    public ICommand ToggleCommonTaskPaneVisible {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.ToggleCommonTaskPaneVisible);
      }
    }
    public ICommand OpenTelsadexEbookCreatorHelp {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.OpenTelsadexEbookCreatorHelp);
      }
    }
    /// <summary>
    /// SaveProject and CloseProject only return the command object; reading them never runs it,
    /// since executing is left to whatever invokes the ICommand.
    /// </summary>
    public ICommand SaveProject {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.SaveProject);
      }
    }
    public ICommand CloseProject {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.CloseProject);
      }
    }
    public ICommand LocateFile {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.LocateFile);
      }
    }
    public ICommand EditFile {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.EditFile);
      }
    }
    /// <summary>
    /// The NewTopic and NewSubTopic families each fetch a separate enum member; adding a new
    /// variant needs its own SEEngineCommand value and its own getter here.
    /// </summary>
    public ICommand NewTopic {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.NewTopic);
      }
    }
    public ICommand NewTopicFromFile {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.NewTopicFromFile);
      }
    }
    public ICommand NewTopicFromCurrentPage {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.NewTopicFromCurrentPage);
      }
    }
    public ICommand NewSubTopic {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.NewSubTopic);
      }
    }
    public ICommand NewSubTopicFromFile {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.NewSubTopicFromFile);
      }
    }
    public ICommand NewSubTopicFromBook {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.NewSubTopicFromBook);
      }
    }
    public ICommand NewSubTopicFromFolder {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.NewSubTopicFromFolder);
      }
    }
    public ICommand NewSubTopicFromCurrentPage {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.NewSubTopicFromCurrentPage);
      }
    }
    public ICommand ReloadBook {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.ReloadBook);
      }
    }
    public ICommand RunProject {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.RunProject);
      }
    }
    public ICommand NavigateStartPage {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.NavigateStartPage);
      }
    }
    public ICommand OpenProjectFolder {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.OpenProjectFolder);
      }
    }
    public ICommand OpenMediaFolder {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.OpenMediaFolder);
      }
    }
    /// <summary>
    /// The four sort getters differ only in the SEEngineCommand member they pass.
    /// </summary>
    public ICommand SortChildren {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.SortChildren);
      }
    }
    public ICommand SortChildrenRecursive {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.SortChildrenRecursive);
      }
    }
    public ICommand SortChildrenDescending {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.SortChildrenDescending);
      }
    }
    public ICommand SortChildrenDescendingRecursive {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.SortChildrenDescendingRecursive);
      }
    }
    public ICommand SetPageTitleFromSelection {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.SetPageTitleFromSelection);
      }
    }
    public ICommand SetHomePageFromSelection {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.SetHomePageFromSelection);
      }
    }
    public ICommand StartTelsadexQuizCreator {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.StartTelsadexQuizCreator);
      }
    }
    public ICommand StartTelsadexSkinCreator {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.StartTelsadexSkinCreator);
      }
    }
    public ICommand AddFile {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.AddFile);
      }
    }
    public ICommand AddFolder {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.AddFolder);
      }
    }
    /// <summary>
    /// Property name and command name differ here: the binding path is SetBookAsRootContents, but
    /// the command fetched, and the label key in SECreatorCommandResources, is SetRootContentsBook.
    /// </summary>
    public ICommand SetBookAsRootContents {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.SetRootContentsBook);
      }
    }
    public ICommand BuildMedia {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.BuildMedia);
      }
    }
    /// <summary>
    /// From here the properties-window commands come in pairs, plain and Recursive, each its own
    /// enum member; of these six only ShowAdvancedPropertiesWindow has a same-named label key in
    /// SECreatorCommandResources.
    /// </summary>
    public ICommand ShowAdvancedPropertiesWindow {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.ShowAdvancedPropertiesWindow);
      }
    }
    public ICommand ShowAdvancedPropertiesWindowRecursive {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.ShowAdvancedPropertiesWindowRecursive);
      }
    }
    public ICommand ShowEffectsPropertiesWindow {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.ShowEffectsPropertiesWindow);
      }
    }
    public ICommand ShowEffectsPropertiesWindowRecursive {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.ShowEffectsPropertiesWindowRecursive);
      }
    }
    public ICommand ShowSoundPropertiesWindow {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.ShowSoundPropertiesWindow);
      }
    }
    public ICommand ShowSoundPropertiesWindowRecursive {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.ShowSoundPropertiesWindowRecursive);
      }
    }
    /// <summary>
    /// Last command in the region; a new one is added as another getter of this shape and, for a
    /// label, a matching getter in SECreatorCommandResources.
    /// </summary>
    public ICommand RemoveTopicLink {
      get {
        return seApp.Commands.GetCommand(SEEngineCommand.RemoveTopicLink);
      }
    }
    #endregion

    /// <summary>
    /// Stores the app without a null check; failures surface only when a getter is read.
    /// </summary>
    internal SECreatorCommands(SEApp seApp) {
      this.seApp = seApp;
    }
  }
}
