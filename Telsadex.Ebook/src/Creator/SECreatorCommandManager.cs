/*
 * Extends the base command wiring: a Selector tagged with the RecentProjectsList command lists the
 * creator app's recent projects and opens whichever one the user selects.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Telsadex.Ebook.Creator {
  public class SECreatorCommandManager : SECommandManager {
    SECreatorApp CreatorApp {
      get {
        // Throws InvalidCastException when seApp is not an SECreatorApp.
        return (SECreatorApp)seApp;
      }
    }
    internal SECreatorCommandManager()
      : base() {
    }
    internal override void UpdateElementByCommand(FrameworkElement element, SEEngineCommand elementCommand) {
      base.UpdateElementByCommand(element, elementCommand);
      switch (elementCommand) {
        case SEEngineCommand.RecentProjectsList:
          if (element is Selector) {
            Selector selector = (Selector)element;
            selector.SelectionChanged += RecentProjectsSelector_SelectionChanged;
            // An ItemsSource already set on the element wins; only an empty selector gets the
            // one-way binding to RecentProjects.
            if (selector.ItemsSource == null) {
              Binding binding = new Binding("RecentProjects");
              binding.Source = CreatorApp;
              binding.Mode = BindingMode.OneWay;
              selector.SetBinding(Selector.ItemsSourceProperty, binding);
            }
          }
          break;
        default:
          break;
      }
    }
    void RecentProjectsSelector_SelectionChanged(object sender, SelectionChangedEventArgs e) {
      // Only the first newly selected item counts, and items that are not SECreatorRecentProject
      // are ignored.
      if (e.AddedItems.Count > 0) {
        SECreatorRecentProject recentProject = e.AddedItems[0] as SECreatorRecentProject;
        if (recentProject != null) {
          CreatorApp.OpenProject(recentProject.Location);
        }
      }
    }
  }
}
